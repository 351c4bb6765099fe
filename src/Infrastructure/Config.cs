/*
 * Stores string settings as a flat JSON object. Every getter reads the whole file again and every
 * setter rewrites it, so a value written in one place is seen at once everywhere in the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace PelroNia.WinClient.Infrastructure
{
    /// <summary>
    /// Settings kept between runs, in a JSON file in the user's application data folder.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Guards the read-modify-write in Set. Read takes it again inside Set, which works because
        /// lock is re-entrant on the same thread. It does not cover other processes.
        /// </summary>
        private static readonly object Lock = new object();

        private static readonly string FilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PelroNia", "config.json");

        public static string Email { get => Get(nameof(Email)); set => Set(nameof(Email), value); }
        public static string Password { get => Get(nameof(Password)); set => Set(nameof(Password), value); }
        public static string DeviceId { get => Get(nameof(DeviceId)); set => Set(nameof(DeviceId), value); }
        public static string CameraId { get => Get(nameof(CameraId)); set => Set(nameof(CameraId), value); }

        private static string Get(string key)
        {
            // A missing file or a missing key gives null.
            return Read().TryGetValue(key, out var value) ? value : null;
        }

        private static void Set(string key, string value)
        {
            lock (Lock)
            {
                var values = Read();
                values[key] = value;
                // Creates the folder on the first save; Read does not need it, since it checks
                // that the file exists first.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
            }
        }

        private static Dictionary<string, string> Read()
        {
            lock (Lock)
            {
                return File.Exists(FilePath)
                    ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, string>();
            }
        }
    }
}

/*
 * Produces a stable identifier for this machine. Fetch reuses the value stored in Config.DeviceId
 * when one exists. Otherwise it builds one from processor details, hashes it with ToMd5 and saves
 * it back so later runs get the same value. If processor lookup fails or yields nothing, the
 * machine name is used instead.
 */
using System;
using System.Management;
using PelroNia.WinClient.Extensions;

namespace PelroNia.WinClient.Infrastructure
{
    public static class Device
    {
        /// <summary>
        /// Volatile, so a value written by Fetch on one thread is seen by readers on other threads.
        /// </summary>
        public static volatile string Id;
            
        public static void Fetch()
        {
            Id = Config.DeviceId;
            if (!string.IsNullOrEmpty(Id))
            {
                return;
            }

            Id = GetCpuId();
            Config.DeviceId = Id;
        }

        private static string GetCpuId()
        {
            try
            {
                var mc = new ManagementClass("Win32_Processor");
                var moc = mc.GetInstances();
                // The first processor whose combined properties are non-empty decides the result;
                // properties that are missing add nothing to the string.
                foreach (var mo in moc)
                {
                    var deviceId = string.Empty;
                    deviceId += mo["UniqueId"]?.ToString();
                    deviceId += mo["ProcessorId"]?.ToString();
                    deviceId += mo["Name"]?.ToString();
                    deviceId += mo["Manufacturer"]?.ToString();
                    deviceId += mo["MaxClockSpeed"]?.ToString();

                    if (!string.IsNullOrEmpty(deviceId))
                    {
                        return deviceId.ToMd5();
                    }
                }
            }
            catch { }

            return Environment.MachineName;
        }
    }
}

/*
 * Reports whether a newer version is published by comparing this build's product version with a
 * version string downloaded from the address in the VersionFile app setting.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Services.Update
{
    public class UpdateService : Singleton<UpdateService>
    {
        public bool CheckIfNewVersionPublished()
        {
            var currentVersion = GetVersion(Application.ProductVersion);
            var onlineVersion = GetVersion(GetOnlineVersionString());

            return onlineVersion > currentVersion;
        }

        private string GetOnlineVersionString()
        {
            string versionIniFilePath = ConfigurationManager.AppSettings["VersionFile"];

            using (var webClient = new WebClient())
            using (var stream = webClient.OpenRead(versionIniFilePath))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private int GetVersion(string versionString)
        {
            // Each dot-separated part, counted from the last, is weighted by a power of 100: 1.2.3
            // gives 3 + 200 + 10000 = 10203.
            return (int)versionString.Split('.').Reverse().Select((c, i) => int.Parse(c) * Math.Pow(100, i)).Sum();
        }
    }
}

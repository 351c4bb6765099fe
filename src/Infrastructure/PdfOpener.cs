/*
 * Opens a PDF or link in Chrome when Chrome's path is registered, and otherwise hands the file to
 * the shell. Open turns a file path into a file URI and passes it to OpenLink. If OpenLink throws,
 * for example because Chrome is not found, Open starts the file itself with its default program.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Web;

namespace PelroNia.WinClient.Infrastructure
{
    public static class PdfOpener
    {
        private const string ChromeAppKey = @"\Software\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe";

        public static string GetAbsoluteUri(string filePath)
        {
            return HttpUtility.UrlDecode(new Uri(filePath).AbsoluteUri).Replace("///", "//");
        }

        public static void Open(string filePath)
        {
            try
            {
                OpenLink(GetAbsoluteUri(filePath));
            }
            catch
            {
                Process.Start(filePath);
            }
        }

        /// <summary>
        /// Reads the default value of Chrome's App Paths key, looking under the local machine first
        /// and then under the current user; it is null when neither key exists.
        /// </summary>
        private static string ChromeAppFileName => (string)(
            Registry.GetValue($@"HKEY_LOCAL_MACHINE{ChromeAppKey}", "", null) ??
            Registry.GetValue($@"HKEY_CURRENT_USER{ChromeAppKey}", "", null)
        );

        public static void OpenLink(string url)
        {
            var chromeFileName = ChromeAppFileName;

            if (string.IsNullOrEmpty(chromeFileName))
            {
                throw new Exception("Chrome bulunamadi.Lutfen makinaniza chrome yukleyiniz");
            }
            
            // The URL is wrapped in quotes so a space does not split it, and embedded quotes are
            // encoded as %22 so they cannot end the argument early.
            Process.Start(chromeFileName, "\"" + url?.Replace("\"", "%22") + "\"");
        }
    }
}

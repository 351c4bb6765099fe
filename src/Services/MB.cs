/*
 * Shows localized message boxes: each caption and message key is looked up in a name-to-value
 * table built once from the localization service, and a key with no entry is shown as written.
 * Show turns a Result into no dialog on success, a logged generic error on a system error, or a
 * warning otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Serilog;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services.Localization;

namespace PelroNia.WinClient.Services
{
    public static class MB
    {
        #region Fields

        private static readonly Dictionary<string, string> StringResources;

        #endregion

        #region Constructors

        static MB()
        {
            // Runs on first use of MB; duplicate names make ToDictionary throw, which fails the
            // type initializer and every later MB call.
            StringResources = Singleton<LocalizationService>.Instance.GetList().ToDictionary(x => x.Name, x => x.Value);
        }

        #endregion

        public static DialogResult Error(Exception exception)
        {
            // The exception text is shown as it is, not looked up as a key.
            return MessageBox.Show(exception.Message, GetValue("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult Error(string message)
        {
            return MessageBox.Show(GetValue(message), GetValue("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult Show(Result result)
        {
            if (result.SystemError)
            {
                // The raw message goes only to the log; the user sees the generic
                // UnexpectedSystemError text instead.
                Log.Error(result.Message ?? string.Empty, "");
                return MessageBox.Show(GetValue("UnexpectedSystemError"), GetValue("Error"),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (result.SystemError || result.IsSuccess)
            {
                return DialogResult.OK;
            }

            return Warn(result.Message ?? string.Empty);
        }

        public static DialogResult Info(string message)
        {
            return MessageBox.Show(GetValue(message), GetValue("Information"), MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        public static DialogResult Warn(string message, params string[] args)
        {
            // The lookup happens before formatting, so the localized text carries the
            // placeholders: a value "{0} left" with args ["3"] shows "3 left".
            return MessageBox.Show(string.Format(GetValue(message), args), GetValue("Warning"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        public static DialogResult Warn(string message)
        {
            return MessageBox.Show(GetValue(message), GetValue("Warning"), MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        public static DialogResult Question(string message)
        {
            return MessageBox.Show(GetValue(message), GetValue("Confirmation"), MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        public static string GetValue(string key)
        {
            // Falling back to the key lets callers pass plain text that has no resource entry.
            return !StringResources.TryGetValue(key, out var value) ? key : value;
        }
    }
}

using System;
using System.Windows.Forms;

namespace PelroNia.WinClient.Infrastructure
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs the action on the control's thread and waits for it, so values it sets can be read
        /// right after the call.
        /// </summary>
        public static void InvokeIfRequired<T>(this T control, Action<T> action) where T : Control
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action, control);
            }
            else
            {
                action(control);
            }
        }
    }
}

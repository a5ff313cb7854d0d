using System;
using System.Windows.Forms;

namespace WSBuilder
{
    static class WindowsExtensions
    {
        /// <summary>
        /// Queues the action on the thread that owns the control.
        /// </summary>
        public static void BeginInvoke(Control control, Action action)
        {
            control.BeginInvoke(action);
        }
    }
}

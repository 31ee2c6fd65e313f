/*
 * Closes a MetroWindow with a dialog result from any thread by re-entering itself on the window's
 * dispatcher.
 */
using MahApps.Metro.Controls;
using System;
using System.Windows;

namespace CALRITRA.Compagnons.VALMETOR.Utilities
{
    internal static class AsyncHelper
    {
        #region Methods (public)

        public static void CloseWindow(this MetroWindow window, Boolean dialogResult)
        {
            if (!window.Dispatcher.CheckAccess())
            {
                // Invoke is synchronous, so the calling thread waits until the window has closed.
                window.Dispatcher.Invoke(new Action(() => AsyncHelper.CloseWindow(window, dialogResult)));
                return;
            }
            window.DialogResult = dialogResult;
            window.Close();
        }

        #endregion
    }
}

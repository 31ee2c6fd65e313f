using System;
using System.ComponentModel;
using System.IO;
using System.Windows;

namespace CALRITRA.Compagnons.Framework.Behaviours
{
    /// <summary>
    /// Restores a window's placement when its source is initialized and saves it when the window
    /// closes, under the identifier set on the window (UIPersistenceBehavior.Identifier="..."),
    /// through the two delegates the application sets.
    /// </summary>
    public static class UIPersistenceBehavior
    {
        #region Delegates

        /// <summary>
        /// Returns the data saved under an identifier, or null.
        /// </summary>
        public static Func<string, byte[]> LoadPersistenceData { get; set; }

        /// <summary>
        /// Saves the data under an identifier.
        /// </summary>
        public static Action<string, byte[]> SavePersistenceData { get; set; }

        #endregion

        #region Identifier attached property

        public static readonly DependencyProperty IdentifierProperty =
            DependencyProperty.RegisterAttached("Identifier", typeof(string), typeof(UIPersistenceBehavior), new PropertyMetadata(null, OnIdentifierChanged));

        public static string GetIdentifier(DependencyObject element)
        {
            return (string)element.GetValue(IdentifierProperty);
        }

        public static void SetIdentifier(DependencyObject element, string value)
        {
            element.SetValue(IdentifierProperty, value);
        }

        private static void OnIdentifierChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Window window = d as Window;
            if (window == null)
                return;

            window.SourceInitialized -= Window_SourceInitialized;
            window.Closing -= Window_Closing;
            if (!string.IsNullOrEmpty((string)e.NewValue))
            {
                window.SourceInitialized += Window_SourceInitialized;
                window.Closing += Window_Closing;
            }
        }

        #endregion

        #region Event handlers

        private static void Window_SourceInitialized(object sender, EventArgs e)
        {
            Window window = (Window)sender;
            byte[] data = LoadPersistenceData?.Invoke(GetIdentifier(window));
            if (data == null)
                return;

            using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
            {
                window.Left = reader.ReadDouble();
                window.Top = reader.ReadDouble();
                window.Width = reader.ReadDouble();
                window.Height = reader.ReadDouble();
                // A window closed minimized comes back in its normal state.
                WindowState state = (WindowState)reader.ReadInt32();
                window.WindowState = state == WindowState.Minimized ? WindowState.Normal : state;
            }
        }

        private static void Window_Closing(object sender, CancelEventArgs e)
        {
            Window window = (Window)sender;
            if (SavePersistenceData == null)
                return;

            // RestoreBounds keeps the normal placement of a maximized window.
            Rect bounds = window.WindowState == WindowState.Normal ? new Rect(window.Left, window.Top, window.ActualWidth, window.ActualHeight) : window.RestoreBounds;
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(bounds.Left);
                    writer.Write(bounds.Top);
                    writer.Write(bounds.Width);
                    writer.Write(bounds.Height);
                    writer.Write((int)window.WindowState);
                }
                SavePersistenceData(GetIdentifier(window), stream.ToArray());
            }
        }

        #endregion
    }
}

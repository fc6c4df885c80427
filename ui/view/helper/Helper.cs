/*
 * Static UI helpers: a message that a function is unavailable, and a nested Window class whose
 * name hides System.Windows.Window, hence the qualified parameter type.
 */
using System.Windows;

namespace pl.com.lanvilia.merp.ui.view.helper
{
    public static class Helper
    {
        public static void NotImplemented()
        {
            MessageBox.Show("Funkcja niedostępna.", "Informacja", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static class Window
        {
            public static void CloseWindow(System.Windows.Window window)
            {
                window.Close();
            }
        }
    }
}

/*
 * Login window. The constructor builds a chain from the REST service through the REST helper and
 * auth helper to a LogowanieController, and makes that controller the window's DataContext.
 * Clicking the login button sends the password to the controller's zaloguj. The result colours
 * both input borders. On success, a Menu opens with the same debug flag and this window closes.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Globalization;
using System.IO;
using pl.com.lanvilia.merp.ui.controller.auth;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.auth;
using pl.com.lanvilia.merp.ui.view.interfaces.windows;
using pl.com.lanvilia.merp.ui.view.helper;

namespace pl.com.lanvilia.merp.ui.viwes.boot
{
    /// <summary>
    /// Logika interakcji dla klasy Logowanie.xaml
    /// </summary>
    public partial class Logowanie : Window {
        private IRestHelper restHelper;
        private IRestService restService;
        private IAuthHelper authHelper;
        private Brush textBoxLayout;
        private LogowanieController logowanieController;
        private bool debugMode;

        /// <summary>
        /// debugMode is optional and defaults to false; it goes to NewRestHelper here and to the
        /// Menu opened after a successful login.
        /// </summary>
        public Logowanie([Optional]bool debugMode) {
            this.debugMode = debugMode;
            restService = new RestService();
            restHelper = new NewRestHelper(restService, debugMode);
            authHelper = new AuthRestHelper(restHelper);
            logowanieController = new LogowanieController(authHelper);
            // Set before InitializeComponent, so the controller is already in place when the XAML
            // elements are created.
            DataContext = logowanieController;
            InitializeComponent();
            // Saves the default border brush so validateTextBox can restore it after a failed
            // attempt turns the borders salmon; it must run after InitializeComponent, when
            // textBoxLogin exists.
            textBoxLayout = textBoxLogin.BorderBrush;
        }

        private void buttonZaloguj_Click(object sender, RoutedEventArgs e) {
            // The password is read from the PasswordBox's Password property at click time and
            // handed to the controller, whose boolean result drives both the colouring and the
            // navigation.
            if ( validateTextBox( logowanieController.zaloguj( textBoxHaslo.Password ) ) ) {
                var menu = new Menu(debugMode);
                menu.Show();
                Helper.Window.CloseWindow(this);
            }
        }

        /// <summary>
        /// Returns its argument unchanged so it can wrap the login result inside a condition: true
        /// restores the saved brush on both fields, false sets both to salmon.
        /// </summary>
        public bool validateTextBox(bool valid) {
            if (valid) {
                textBoxLogin.BorderBrush = textBoxLayout;
                textBoxHaslo.BorderBrush = textBoxLayout;
            } else {
                textBoxLogin.BorderBrush = Brushes.Salmon;
                textBoxHaslo.BorderBrush = Brushes.Salmon;
            }
            return valid;
        }

        /// <summary>
        /// Turns a System.Drawing.Bitmap into a WPF BitmapImage by saving it as BMP into a memory
        /// stream and loading that stream as the image source; a value that is not a Bitmap fails
        /// the cast and throws.
        /// </summary>
        public class BitmapToImageSourceConverter : IValueConverter {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
                MemoryStream memory = new MemoryStream();
                ((System.Drawing.Bitmap)value).Save(memory, ImageFormat.Bmp);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                // Save leaves the stream position at its end, so it must be rewound or the image
                // would find no data to read.
                memory.Seek(0, SeekOrigin.Begin);
                image.StreamSource = memory;
                image.EndInit();
                return image;
            }

            /// <summary>
            /// One-way converter: converting an image back always throws.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
                throw new System.NotSupportedException();
            }
        }
    }
}

/*
 * Changes the logged-in user's password through a PasswordController: the old password must
 * match the one of the session's user, then the new one is sent to the server.
 */
using System.Windows;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.controller.auth;
using pl.com.lanvilia.merp.ui.rest.auth;

namespace pl.com.lanvilia.merp.ui.view.crm
{
    /// <summary>
    /// Logika interakcji dla klasy ZmianaHasla.xaml
    /// </summary>
    public partial class ZmianaHasla : Window
    {
        private PasswordController passwordController;

        public ZmianaHasla(IAuthHelper authHelper, CoreUser coreUser)
        {
            passwordController = new PasswordController(authHelper, coreUser);
            InitializeComponent();
        }

        private void buttonZmien_Click(object sender, RoutedEventArgs e)
        {
            if (passwordController.changePassword(passwordBoxStare.Password, passwordBoxNowe.Password))
            {
                MessageBox.Show("Hasło zostało zmienione.");
                Close();
            }
            else
                MessageBox.Show("Nie zmieniono hasła. Sprawdź stare hasło.");
        }
    }
}

/*
 * Adds, edits, shows one user or edits the logged-in user's profile in a window bound to a
 * UserController, which receives the window type and the id of the user's roles (AuthUserRoles).
 * The password is typed only for a new user; later it is changed in ZmianaHasla.
 */
using System.Windows;
using pl.com.lanvilia.merp.ui.controller.auth;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.auth;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;

namespace pl.com.lanvilia.merp.ui.view.crm
{
    /// <summary>
    /// Logika interakcji dla klasy Uzytkownik.xaml
    /// </summary>
    public partial class Uzytkownik : Window
    {
        private IRestService restService;
        private IRestHelper restHelper;
        private IAuthHelper authHelper;
        private UserController userController;
        private WindowTypes windowType;

        public Uzytkownik(WindowTypes windowType, long? id)
        {
            this.windowType = windowType;
            restService = new RestService();
            restHelper = new NewRestHelper(restService);
            authHelper = new AuthRestHelper(restHelper);
            userController = new UserController(authHelper, restHelper, windowType, id);
            // poza trybem CREATE kontroler sam wczytuje listę ról
            if (windowType == WindowTypes.CREATE)
                userController.createUserRoles();
            DataContext = userController;
            InitializeComponent();
            passwordBoxHaslo.IsEnabled = windowType == WindowTypes.CREATE;
            buttonZapisz.IsEnabled = windowType != WindowTypes.PREVIEW;
        }

        private void buttonZapisz_Click(object sender, RoutedEventArgs e)
        {
            if (windowType == WindowTypes.CREATE)
                userController.AuthUserRoles.user.password = passwordBoxHaslo.Password;
            if (userController.UserControllerDo())
                Close();
        }
    }
}

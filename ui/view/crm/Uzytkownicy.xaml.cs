/*
 * Administration panel: lists users (with their person and roles) in a grid bound to a
 * UsersController. Add, edit and show open a Uzytkownik window for the selected user; "Mój profil"
 * opens it for the logged-in user, "Zmień hasło" opens ZmianaHasla. Closing any of those windows
 * reloads the list.
 */
using System;
using System.Windows;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.cache;
using pl.com.lanvilia.merp.ui.controller.auth;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.auth;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;

namespace pl.com.lanvilia.merp.ui.view.crm
{
    /// <summary>
    /// Logika interakcji dla klasy Uzytkownicy.xaml
    /// </summary>
    public partial class Uzytkownicy : Window
    {
        private IRestService restService;
        private IRestHelper restHelper;
        private IAuthHelper authHelper;
        private UsersController usersController;

        public Uzytkownicy()
        {
            restService = new RestService();
            restHelper = new NewRestHelper(restService);
            authHelper = new AuthRestHelper(restHelper);
            usersController = new UsersController(authHelper);
            DataContext = usersController;
            InitializeComponent();
            RefreshDataGrid();
        }

        private void buttonNew_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(new Uzytkownik(WindowTypes.CREATE, null));
        }

        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            OpenSelected(WindowTypes.EDIT);
        }

        private void buttonShow_Click(object sender, RoutedEventArgs e)
        {
            OpenSelected(WindowTypes.PREVIEW);
        }

        private void buttonProfile_Click(object sender, RoutedEventArgs e)
        {
            // role zalogowanego użytkownika wskazuje id użytkownika z sesji
            object user;
            if (Cache.SessionCache.TryGetValue("user", out user))
                OpenWindow(new Uzytkownik(WindowTypes.PROFILE, ((CoreUser)user).id));
        }

        private void buttonPassword_Click(object sender, RoutedEventArgs e)
        {
            object user;
            if (Cache.SessionCache.TryGetValue("user", out user))
                OpenWindow(new ZmianaHasla(authHelper, (CoreUser)user));
        }

        // id wybranego wiersza to id ról użytkownika (AuthUserRoles)
        private void OpenSelected(WindowTypes windowType)
        {
            if (usersController.SelectedUserModel != null)
                OpenWindow(new Uzytkownik(windowType, usersController.SelectedUserModel.Id));
        }

        private void OpenWindow(Window window)
        {
            window.Closed += okno_Closed;
            window.Show();
        }

        private void okno_Closed(object sender, EventArgs e)
        {
            RefreshDataGrid();
        }

        private void RefreshDataGrid()
        {
            if (usersController.GetUsers())
                usersController.RefreshDataGrid(dataGrid1);
        }
    }
}

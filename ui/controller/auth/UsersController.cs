/*
 * Loads every user through authHelper with an empty filter, maps each record to a UserModelView
 * and exposes the result for a DataGrid. GetUsers must succeed before either refresh method, since
 * both only bind UsersModelList, which stays null until then. SelectedUserModel both holds the
 * selection and supplies the ToUserModelView mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.rest.auth;
using pl.com.lanvilia.merp.ui.view.model.crm;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.controller.auth
{
    public class UsersController
    {
        #region atrybuty
        private IAuthHelper authHelper;

        /// <summary>
        /// Non-null from the start because GetUsers calls ToUserModelView on it; it must stay
        /// non-null for the next GetUsers.
        /// </summary>
        private UserModelView selecteUserModelView = new UserModelView();

        public UsersController(IAuthHelper authHelper)
        {
            this.authHelper = authHelper;
        }
        #endregion

        #region properties
        public List<UserModelView> UsersModelList{ get; private set; }

        public UserModelView SelectedUserModel
        {
            get { return selecteUserModelView; }
            set { selecteUserModelView = value; }
        }
        #endregion

        #region methods


        // potrzebne do odswieżania danych
        public void RefreshDataGrid(System.Windows.Controls.DataGrid dataGrid){
            dataGrid.ItemsSource = UsersModelList;
        }

        /// <summary>
        /// A list result replaces UsersModelList, and any other result is read as a CoreFailure
        /// whose message is shown. Returns false on failure or exception; an exception, including a
        /// failed cast, shows the connection error instead.
        /// </summary>
        public Boolean GetUsers()
        {
            try
            {
                // co wyjdzie to zostanie tutaj wpakowane
                    var result = authHelper.GetBlAuthHandleUsers(new AuthUserRoles { });

                    // sprawdzenie typu
                    if (result is List<AuthUserRoles>)
                    {
                        UsersModelList = ((List<AuthUserRoles>)result).Select(u => selecteUserModelView.ToUserModelView(u)).ToList();
                    }
                    else
                    {
                        MessageBox.Show(((CoreFailure)result).message + "\n");
                        return false;
                    }
            }
            catch (Exception e)
            {
                MessageBox.Show("Błąd połączenia.");
                Console.WriteLine(e);
  
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Same binding as RefreshDataGrid.
        /// </summary>
        public void refreshDataGrid(DataGrid dataGrid)
        {
            dataGrid.ItemsSource = UsersModelList;
        }
    }
}

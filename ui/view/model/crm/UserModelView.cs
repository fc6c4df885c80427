/*
 * Builds a user view model from an AuthUserRoles record, filling in more fields the more of the
 * record is present. ToUserModelView reads nothing from the instance it is called on and returns a
 * new view.
 */
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using System.Collections.Generic;

namespace pl.com.lanvilia.merp.ui.view.model.crm
{
    public class UserModelView
    {
        private long? id;

        public long? Id
        {
            get { return id; }
            set { id = value; }
        }

        private string login;

        public string Login
        {
            get { return login; }
            set { login = value; }
        }

        /// <summary>
        /// Holds whatever password value the user record carries, which ToUserModelView copies
        /// unchanged.
        /// </summary>
        private string password;

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        private List<AuthRole> roles;

        public List<AuthRole> Roles
        {
            get { return roles; }
            set { roles = value; }
        }

        private string nazwisko;

        public string Nazwisko
        {
            get { return nazwisko; }
            set { nazwisko = value; }
        }

        private string imie;

        public string Imie
        {
            get { return imie; }
            set { imie = value; }
        }

        private string stanowisko;

        public string Stanowisko
        {
            get { return stanowisko; }
            set { stanowisko = value; }
        }

        /// <summary>
        /// There are three cases. With no user, only Id and Roles are set; with a user but no
        /// person, Login and Password are added; with a person as well, the name fields follow. A
        /// null authUser throws NullReferenceException at the first check.
        /// </summary>
        public UserModelView ToUserModelView(AuthUserRoles authUser)
        {
            UserModelView userModelView;
            if (authUser.user == null)
            {
                userModelView = new UserModelView()
                {
                    Id = authUser.id,
                    Roles = authUser.roles                    
                };
            }
            else if (authUser.user.person == null)
            {
                userModelView = new UserModelView()
                {
                    Id = authUser.id,
                    Login = authUser.user.login,
                    Password = authUser.user.password,
                    Roles = authUser.roles
                };
            }
            else
            {
                // Stanowisko is taken from the person's socialNo. In every branch the Roles list
                // is shared with authUser, not copied.
                userModelView = new UserModelView()
                {
                    Id = authUser.id,
                    Login = authUser.user.login,
                    Password = authUser.user.password,
                    Nazwisko = authUser.user.person.lastName,
                    Imie = authUser.user.person.firstName,
                    Stanowisko = authUser.user.person.socialNo,
                    Roles = authUser.roles
                };
            }
            
            return userModelView;
        }
    }
}

/*
 * Logs a user in against the auth service and, on success, stores the session and the user record
 * in the shared session cache. The view fills CoreUser.login before calling zaloguj, which hashes
 * the password, asks IAuthHelper for a session and reports any failure in a message box.
 */
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.controller.audit;
using pl.com.lanvilia.merp.ui.rest.auth;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.controller.auth
{
    public class LogowanieController
    {
        SessionController sessionController;
        private CoreUser coreUser = new CoreUser();

        public LogowanieController(IAuthHelper authHelper)
        {
            this.authHelper = authHelper;
        }
        IAuthHelper authHelper
        {
            get;
            set;
        }
        public CoreUser CoreUser
        {
            get { return coreUser; }
            set { coreUser = value; }
        }
        /// <summary>
        /// Returns true only when the service answers with an AuthSession. A failure object or any
        /// exception yields false after a message box is shown.
        /// </summary>
        public bool zaloguj(string password)
        {
            this.coreUser.password = password;
            try
            {
                CoreUser loginUser = new CoreUser()
                {
                    login = coreUser.login,
                    password = pl.com.lanvilia.merp.ui.helper.Helper.HashSHA512.GetSha512Hash(coreUser.password)
                };
                object authSession = authHelper.GetBlAuthHandleSession(loginUser);
                if (authSession is AuthSession)
                {
                    // AddOrUpdate replaces any earlier entry, so a new login overwrites the
                    // previous session under the same key.
                    cache.Cache.SessionCache.AddOrUpdate("session", authSession, (key, value) => authSession);
                    List<CoreUser> coreUsers = authHelper.GetUsers(new CoreUser() { login = coreUser.login }) as List<CoreUser>;
                    // If the lookup by login finds nobody, the login user with its hashed password
                    // is cached instead.
                    CoreUser cachedUser = coreUsers.Any() ? coreUsers[0] : loginUser;
                    cache.Cache.SessionCache.AddOrUpdate("user", cachedUser, (key, value) => cachedUser);

                    sessionController = new SessionController();
                    return true;
                }
                else
                {
                    // Any response that is not an AuthSession is cast to CoreFailure, whose
                    // message is shown.
                    MessageBox.Show(((CoreFailure)authSession).message+"\n");
                    return false;
                }

            }
            catch(Exception e)
            {
                MessageBox.Show("Błąd połączenia.");
                Console.WriteLine(e);
                return false;
            }

        }
    }
}

/*
 * Changes the current user's password only after the old password's SHA-512 hash matches the
 * stored one.
 */
using System;
using pl.com.lanvilia.merp.ui.rest.auth;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.controller.auth
{
    public class PasswordController
    {

        private IAuthHelper authHelper;
        private CoreUser coreUser;

        public PasswordController(IAuthHelper authHelper, CoreUser coreUser)
        {
            this.authHelper = authHelper;
            this.coreUser = coreUser;
        }

        /// <summary>
        /// Returns false if the old hash does not match or the edit does not return a CoreUser.
        /// </summary>
        public Boolean changePassword(String oldPassword, String newPassword)
        {
            if (coreUser.password == Helper.HashSHA512.GetSha512Hash(oldPassword))
            {
                // Only id and the new hash are set, so the edit sends just the changed password.
                CoreUser coreUserUpdated = new CoreUser()
                {
                    id = coreUser.id,
                    password = Helper.HashSHA512.GetSha512Hash(newPassword)
                };
                if (!(authHelper.EditCoreUser(coreUserUpdated) is CoreUser))
                    return false;
                // Keeps the held CoreUser in step, so a later change compares against the new
                // hash.
                coreUser.password = coreUserUpdated.password;
                return true;
            }
            return false;
        }
    }
}

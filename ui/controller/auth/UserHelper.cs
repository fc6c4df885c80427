/*
 * Returns the given role list unchanged, with no copying or conversion.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.view.model.warehouse;

namespace pl.com.lanvilia.merp.ui.controller.auth
{
    public class UserHelper
    {
        public List<AuthRole> DeserializeAuthRoless(List<AuthRole> roles)
        {
            return roles;
        }


    }
}

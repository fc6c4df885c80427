/*
 * Contract for authorization work on sessions, users, persons, roles, user-role links and
 * electronic addresses. Each call returns an untyped result the caller must check before use.
 */
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.ui.rest.auth
{
    public interface IAuthHelper
    {
        object GetBlAuthHandleSession(CoreUser coreUser);
        object AddBlAuthHandleUserRoles(AuthUserRoles authUserRoles);
        object AddBlAuthHandlePerson(CorePerson corePerson);
        object AddBlAuthHandleUser(CoreUser coreUser);
        object GetBlAuthHandleUsers(AuthUserRoles authUserRoles);
        object GetBlAuthHandleRoles(AuthRole authRole);
        object DeleteBlAuthRole(AuthUserRoles authUserRoles);
        object EditCoreUser(CoreUser coreUser);
        object EditAuthUserRoles(AuthUserRoles authUserRoles);
        object EditCorePerson(CorePerson corePerson);
        object EditCoreElectronicAddress(CoreAddress coreElectronicAddress);
        object GetUsers(CoreUser user);
    }
}

/*
 * Wraps the authentication and user-administration REST calls behind IAuthHelper. Every method
 * forwards one argument to the injected IRestHelper, along with an entity-type tag, an operation
 * tag and Helper.Server.Url. It passes the expected model type, or a list of it, as the generic
 * argument, and returns that call's result as a plain object. Sign-in goes through
 * GetWithoutSession. All other calls use GetWithSession, so they rely on whatever session state
 * IRestHelper holds.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;

namespace pl.com.lanvilia.merp.ui.rest.auth
{
    public class AuthRestHelper : IAuthHelper
    {
        /// <summary>
        /// The injected IRestHelper is the only state this class keeps; a null here is not checked
        /// and fails only at the first method call with a NullReferenceException.
        /// </summary>
        public AuthRestHelper(IRestHelper restHelper) { 
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        /// <summary>
        /// Unlike every other method here it uses GetWithoutSession, and it pairs the user entity
        /// tag with authOperation.logIn instead of a coreOperation.basic value; the trailing false
        /// is passed through unchanged.
        /// </summary>
        public object GetBlAuthHandleSession(CoreUser coreUser)
        {
            return restHelper.GetWithoutSession<AuthSession>(coreUser, coreEntityType.user, authOperation.logIn, Helper.Server.Url, false);
        }

        /// <summary>
        /// A user-to-role link is created under the userRoles tag rather than the user tag, so
        /// roles are sent as their own entity, separate from the user record.
        /// </summary>
        public object AddBlAuthHandleUserRoles(AuthUserRoles authUserRoles){
            return restHelper.GetWithSession<AuthUserRoles>(authUserRoles, authEntityType.userRoles, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object AddBlAuthHandlePerson(CorePerson corePerson){
            return restHelper.GetWithSession<CorePerson>(corePerson, coreEntityType.person, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object AddBlAuthHandleUser(CoreUser coreUser){
            return restHelper.GetWithSession<CoreUser>(coreUser, coreEntityType.user, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        /// <summary>
        /// Sends exactly the same request as EditCoreUser below, so the two are interchangeable.
        /// </summary>
        public object EditBlAuthHandleUser(CoreUser coreUser){
            return restHelper.GetWithSession<CoreUser>(coreUser, coreEntityType.user, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        /// <summary>
        /// Remove and fetch by id pass only the nullable id as the request entity; a null id is
        /// forwarded as is.
        /// </summary>
        public object RemoveBlAuthHandleUser(long? id){
            return restHelper.GetWithSession<CoreUser>(id, coreEntityType.user, coreOperation.basic.removeEntity, Helper.Server.Url);
        }

        public object GetBlAuthHandleUser(long? id){
            return restHelper.GetWithSession<CoreUser>(id, coreEntityType.user, coreOperation.basic.giveMeEntity, Helper.Server.Url);
        }

        /// <summary>
        /// The request asks for a List&lt;AuthUserRoles&gt; under the userRoles tag, with the given
        /// AuthUserRoles object as the request entity.
        /// </summary>
        public object GetBlAuthHandleUsers(AuthUserRoles authUserRoles){
            return restHelper.GetWithSession<List<AuthUserRoles>>(authUserRoles, authEntityType.userRoles, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        public object GetBlAuthHandleRoles(AuthRole authRole){
            return restHelper.GetWithSession<List<AuthRole>>(authRole, authEntityType.role, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        /// <summary>
        /// Sends the whole AuthUserRoles object with removeEntityValues, whereas
        /// RemoveBlAuthHandleUser sends only an id with removeEntity.
        /// </summary>
        public object DeleteBlAuthRole(AuthUserRoles authUserRoles){
            return restHelper.GetWithSession<AuthUserRoles>(authUserRoles, authEntityType.userRoles, coreOperation.basic.removeEntityValues, Helper.Server.Url);
        }

        public object EditCoreUser(CoreUser coreUser)
        {
            return restHelper.GetWithSession<CoreUser>(coreUser, coreEntityType.user, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        public object EditAuthUserRoles(AuthUserRoles authUserRoles)
        {
            return restHelper.GetWithSession<AuthUserRoles>(authUserRoles, authEntityType.userRoles, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        public object EditCorePerson(CorePerson corePerson)
        {
            return restHelper.GetWithSession<CorePerson>(corePerson, coreEntityType.person, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        /// <summary>
        /// The electronic address travels as a CoreAddress under the general address tag.
        /// </summary>
        public object EditCoreElectronicAddress(CoreAddress coreElectronicAddress)
        {
            return restHelper.GetWithSession<CoreAddress>(coreElectronicAddress, coreEntityType.address, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        public object GetUsers(CoreUser user)
        {
            return restHelper.GetWithSession<List<CoreUser>>(user, coreEntityType.user, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
    }
}

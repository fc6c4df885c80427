/*
 * Implements IPhoneHelper by forwarding phone records, typed as CoreAddress under the address
 * entity type, to IRestHelper.GetWithSession with one basic operation per method. Every call needs
 * a cached session. Each returns the helper's untyped result, to be tested with CheckRequest for
 * CoreAddress or its list form.
 */
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;
using System.Collections.Generic;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public class PhoneRestHelper : IPhoneHelper
    {
        public PhoneRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        IRestHelper restHelper { get; set; }

        public object AddPhone(CoreAddress phone)
        {
            return restHelper.GetWithSession<CoreAddress>(phone, coreEntityType.address, coreOperation.basic.createEntity, Helper.Server.Url);
        }
        public object ChangePhone(CoreAddress phone)
        {
            return restHelper.GetWithSession<CoreAddress>(phone, coreEntityType.address, coreOperation.basic.changeEntity, Helper.Server.Url);
        }
        public object GetPhone(long? id)
        {
            // The nullable id itself is the payload inside the basic-mode wrapper.
            return restHelper.GetWithSession<CoreAddress>(id, coreEntityType.address, coreOperation.basic.giveMeEntity, Helper.Server.Url);
        }
        public object GetPhones(CoreAddress phone)
        {
            return restHelper.GetWithSession<List<CoreAddress>>(phone, coreEntityType.address, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
        public object DeletePhone(long? id)
        {
            // With NewRestHelper, an entityRemoved reply comes back as a new, empty CoreAddress.
            return restHelper.GetWithSession<CoreAddress>(id, coreEntityType.address, coreOperation.basic.removeEntity, Helper.Server.Url);
        }
    }
}

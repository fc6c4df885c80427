/*
 * Reads locations through IRestHelper behind ILocationHelper, either one by id or a list, under
 * the location entity tag.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.core
{
    public class LocationRestHelper : ILocationHelper
    {
        public LocationRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        /// <summary>
        /// The nullable id itself is the request entity with giveMeEntity; GetLocations instead
        /// sends a CoreLocation with giveMeEntities.
        /// </summary>
        public object GetLocation(long? id)
        {
            return restHelper.GetWithSession<CoreLocation>(id, coreEntityType.location, coreOperation.basic.giveMeEntity, Helper.Server.Url);
        }

        public object GetLocations(CoreLocation location)
        {
            return restHelper.GetWithSession<List<CoreLocation>>(location, coreEntityType.location, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
    }
}

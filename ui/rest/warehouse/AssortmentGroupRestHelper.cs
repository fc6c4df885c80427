/*
 * Maps each assortment group action to one session call on the shared REST helper. Calls vary only
 * in the message, the type argument and the basic operation. All of them use the same entity type
 * and the configured server address.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public class AssortmentGroupRestHelper : IAssortmentGroupHelper
    {
        public AssortmentGroupRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        public object GetAssortmentGroup(long? id)
        {
            // Reads and removals pass the bare id as the message; adds and changes pass the group
            // object.
            return restHelper.GetWithSession<warehouseAssortmentGroup.AlgebraicProduct>(id, warehouseEntityType.assortmentGroup, coreOperation.basic.giveMeEntity, Helper.Server.Url);
        }

        public object GetAssortmentGroups(warehouseAssortmentGroup.AlgebraicProduct assortmentGroup)
        {
            // The list type argument marks the only multi-result call here.
            return restHelper.GetWithSession<List<warehouseAssortmentGroup.AlgebraicProduct>>(assortmentGroup, warehouseEntityType.assortmentGroup, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        public object AddAssortmentGroup(warehouseAssortmentGroup.AlgebraicProduct assortmentGroup)
        {
            return restHelper.GetWithSession<warehouseAssortmentGroup.AlgebraicProduct>(assortmentGroup, warehouseEntityType.assortmentGroup, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object ChangeAssortmentGroup(warehouseAssortmentGroup.AlgebraicProduct assortmentGroup)
        {
            return restHelper.GetWithSession<warehouseAssortmentGroup.AlgebraicProduct>(assortmentGroup, warehouseEntityType.assortmentGroup, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        public object DeleteAssortmentGroup(long? id)
        {
            // Removal still names the single group type as its type argument.
            return restHelper.GetWithSession<warehouseAssortmentGroup.AlgebraicProduct>(id, warehouseEntityType.assortmentGroup, coreOperation.basic.removeEntity, Helper.Server.Url);
        }
    }
}

/*
 * Contract for assortment groups: read one by id, list by a sample, add, change, and remove by id.
 */
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public interface IAssortmentGroupHelper
    {
        object GetAssortmentGroup(long? id);
        object GetAssortmentGroups(warehouseAssortmentGroup.AlgebraicProduct assortmentGroup);
        object AddAssortmentGroup(warehouseAssortmentGroup.AlgebraicProduct assortmentGroup);
        object ChangeAssortmentGroup(warehouseAssortmentGroup.AlgebraicProduct assortmentGroup);
        object DeleteAssortmentGroup(long? id);
    }
}

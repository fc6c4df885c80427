using System;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.controller.audit;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;

namespace pl.com.lanvilia.merp.ui.controller.warehouse
{
    /// <summary>
    ///     Dodawanie, edycja i usuwanie grupy towarów
    /// </summary>
    public class AssortmentGroupController
    {
        private IRestHelper restHelper;
        private IAssortmentGroupHelper assortmentGroupHelper;
        private Helper.Enum.WindowTypes windowType;
        private long? id;

        public AssortmentGroupController(IRestHelper restHelper, IAssortmentGroupHelper assortmentGroupHelper, Helper.Enum.WindowTypes windowType, long? id)
        {
            this.restHelper = restHelper;
            this.assortmentGroupHelper = assortmentGroupHelper;
            this.windowType = windowType;
            this.id = id;
            AssortmentGroup = new warehouseAssortmentGroup.AlgebraicProduct();
            try
            {
                if (windowType != Helper.Enum.WindowTypes.Add)
                {
                    var response = assortmentGroupHelper.GetAssortmentGroup(id);
                    if (restHelper.CheckRequest<warehouseAssortmentGroup.AlgebraicProduct>(response))
                        AssortmentGroup = (warehouseAssortmentGroup.AlgebraicProduct)response;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public warehouseAssortmentGroup.AlgebraicProduct AssortmentGroup { get; set; }

        public bool AssortmentGroupDo()
        {
            try
            {
                bool result = false;
                if (windowType == Helper.Enum.WindowTypes.Add)
                    result = restHelper.CheckRequest<warehouseAssortmentGroup.AlgebraicProduct>(assortmentGroupHelper.AddAssortmentGroup(AssortmentGroup));
                else if (windowType == Helper.Enum.WindowTypes.Edit)
                    result = restHelper.CheckRequest<warehouseAssortmentGroup.AlgebraicProduct>(assortmentGroupHelper.ChangeAssortmentGroup(AssortmentGroup));
                else if (windowType == Helper.Enum.WindowTypes.Delete)
                    result = restHelper.CheckRequest<warehouseAssortmentGroup.AlgebraicProduct>(assortmentGroupHelper.DeleteAssortmentGroup(id));
                // grupy w pamięci sesji (lista w oknie towaru)
                if (result)
                    new SessionController().UpdateAssortmentGroups();
                return result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }
    }
}

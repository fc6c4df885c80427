using System;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.registry;

namespace pl.com.lanvilia.merp.ui.view.model.registry
{
    public class RegistryInvoiceSpecificationWrapper
    {
        public RegistryInvoiceSpecificationWrapper(RegistryInvoiceSpecification specification)
        {
            Specification = specification;
        }

        public RegistryInvoiceSpecification Specification { get; set; }

        // ilość opakowań potrzebnych na ilość z pozycji faktury
        public string CalculatePackage()
        {
            var goods = Specification.warehouseDocumentSpecifications == null ? null
                : Specification.warehouseDocumentSpecifications.Select(s => s.goods).FirstOrDefault(g => g != null);
            if (goods == null || !(goods.quantityInPackage > 0) || Specification.amount == null)
                return "0";
            return Math.Ceiling(Specification.amount.Value / goods.quantityInPackage.Value).ToString();
        }
    }
}

/*
 * Wraps an invoice line for the invoice item table, exposing its name, amount and net price and
 * computing how many packages cover the amount.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Numerics;
using pl.com.lanvilia.merp.domain.model.registry;

namespace pl.com.lanvilia.merp.ui.view.model.registry
{
    public class RegistryInvoiceSpecificationWrapper
    {
        public RegistryInvoiceSpecificationWrapper(RegistryInvoiceSpecification specification)
        {
            Specification = specification;
        }

        [Browsable(false)]
        public RegistryInvoiceSpecification Specification { get; set; }

        // kolumny tabeli pozycji faktury
        public string Name { get { return Specification.name; } }

        /// <summary>
        /// Writes straight through to the wrapped specification, so edits in the table change the
        /// invoice line itself.
        /// </summary>
        public double? Amount { get { return Specification.amount; } set { Specification.amount = value; } }

        public BigInteger? NetPrice { get { return Specification.netPrice; } }

        // ilość opakowań potrzebnych na ilość z pozycji faktury
        public string CalculatePackage()
        {
            // Takes the goods of the first linked warehouse document line that has goods; a null
            // list gives null.
            var goods = Specification.warehouseDocumentSpecifications == null ? null
                : Specification.warehouseDocumentSpecifications.Select(s => s.goods).FirstOrDefault(g => g != null);
            // A null quantityInPackage fails the > 0 test like zero or a negative value, so all of
            // them give "0".
            if (goods == null || !(goods.quantityInPackage > 0) || Specification.amount == null)
                return "0";
            // Partial packages round up: amount 25 with 12 per package gives 2.08, shown as "3".
            return Math.Ceiling(Specification.amount.Value / goods.quantityInPackage.Value).ToString();
        }
    }
}

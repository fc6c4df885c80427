/*
 * Holds an injected IRestHelper in a private property; no operations are defined on this class.
 */
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.helper;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.rest.payments
{
    public class InvoiceHelper
    {
        IRestHelper restHelper { get; set; }
        public InvoiceHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }
    }
}

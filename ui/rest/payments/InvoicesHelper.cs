/*
 * Stores the injected IRestHelper in a private property; the class declares no other members or
 * operations.
 */
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.rest.payments
{
    public class InvoicesHelper
    {
        IRestHelper restHelper { get; set; }
        public InvoicesHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }
    }
}

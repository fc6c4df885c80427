/*
 * Keeps the injected IRestHelper in a private property and declares nothing else.
 */
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public class ContractorsHelper
    {
        public ContractorsHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        IRestHelper restHelper { get; set; }
    }
}

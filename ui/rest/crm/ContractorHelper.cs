/*
 * Stores an injected IRestHelper in a private property; the class defines no other members.
 */
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public class ContractorHelper
    {
        public ContractorHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        IRestHelper restHelper { get; set; }
    }
}

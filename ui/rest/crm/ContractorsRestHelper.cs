/*
 * Lists and removes contractors behind IContractorsHelper, one GetWithSession call each under the
 * contractor tag.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public class ContractorsRestHelper : IContractorsHelper
    {
        public ContractorsRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        /// <summary>
        /// The given CrmContractor is the request entity for a List&lt;CrmContractor&gt; result.
        /// </summary>
        public object GetBlCrmHandleContractors(CrmContractor crmContractor)
        {
            return restHelper.GetWithSession<List<CrmContractor>>(crmContractor, crmEntityType.contractor, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        /// <summary>
        /// Removal sends only the nullable id, with removeEntity, and returns the result uncast as
        /// object.
        /// </summary>
        public object DeleteBlCrmContractorRemoved(long? id)
        {
            return restHelper.GetWithSession<CrmContractor>(id, crmEntityType.contractor, coreOperation.basic.removeEntity, Helper.Server.Url);
        }
    }
}

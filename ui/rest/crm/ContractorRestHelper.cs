/*
 * Handles single contractor records behind IContractorHelper and also supplies the country and
 * voivodeship lookups used with them. Contractor methods send a CrmContractor or an id under the
 * contractor tag. The lookups send a null entity with giveMeEntities and cast the result to a
 * typed list.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.helper;
using CountryProduct = pl.com.lanvilia.merp.domain.model.core.coreCountry.AlgebraicProduct;
using VoivodeshipProduct = pl.com.lanvilia.merp.domain.model.core.coreVoivodeship.AlgebraicProduct;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public class ContractorRestHelper : IContractorHelper
    {
        public ContractorRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        /// <summary>
        /// Add and change differ only in createEntity versus changeEntity; GetBlCrmHandleContractor
        /// sends just the nullable id with giveMeEntity.
        /// </summary>
        public object AddBlCrmHandleContractor(CrmContractor crmContractor)
        {
            return restHelper.GetWithSession<CrmContractor>(crmContractor, crmEntityType.contractor, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object ChangeBlCrmHandleContractor(CrmContractor crmContractor)
        {
            return restHelper.GetWithSession<CrmContractor>(crmContractor, crmEntityType.contractor, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        public object GetBlCrmHandleContractor(long? id)
        {
            return restHelper.GetWithSession<CrmContractor>(id, crmEntityType.contractor, coreOperation.basic.giveMeEntity, Helper.Server.Url);
        }

        /// <summary>
        /// The null entity means the request carries no filter. The as-cast returns null instead of
        /// throwing when the result is not a List&lt;CountryProduct&gt;, so callers must check
        /// before iterating.
        /// </summary>
        public List<CountryProduct> GetBlCoreHandleCountries()
        {
            return restHelper.GetWithSession<List<CountryProduct>>(null, coreEntityType.country, coreOperation.basic.giveMeEntities, Helper.Server.Url) as List<CountryProduct>;
        }

        /// <summary>
        /// Same pattern as countries, under the voivodeship tag; a non-matching result likewise
        /// comes back as null.
        /// </summary>
        public List<VoivodeshipProduct> GetBlCoreGiveMeVoivodeships()
        {
            return restHelper.GetWithSession<List<VoivodeshipProduct>>(null, coreEntityType.voivodeship, coreOperation.basic.giveMeEntities, Helper.Server.Url) as List<VoivodeshipProduct>;
        }
    }
}

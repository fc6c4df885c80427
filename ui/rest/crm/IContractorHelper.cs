/*
 * Contract for one contractor: add, change and read by id, plus typed lists of countries and
 * voivodeships.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.crm;
using CountryProduct = pl.com.lanvilia.merp.domain.model.core.coreCountry.AlgebraicProduct;
using VoivodeshipProduct = pl.com.lanvilia.merp.domain.model.core.coreVoivodeship.AlgebraicProduct;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public interface IContractorHelper
    {
        object AddBlCrmHandleContractor(CrmContractor crmContractor);
        object ChangeBlCrmHandleContractor(CrmContractor crmContractor);
        object GetBlCrmHandleContractor(long? id);
        /// <summary>
        /// Unlike the rest of this contract, these two return typed lists.
        /// </summary>
        List<CountryProduct> GetBlCoreHandleCountries();
        List<VoivodeshipProduct> GetBlCoreGiveMeVoivodeships();
    }
}

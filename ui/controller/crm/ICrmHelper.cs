/*
 * Declares the CRM helper contract the invoice controller uses: address operations that map a list
 * of CoreAddress to another list, two of them taking an electronic or administration address type,
 * a contractor lookup by optional id through an IContractorHelper that returns a plain Object, and
 * conversion of CrmContractor records into ContractorModelView rows.
 */
using System;
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.view.model.crm;

namespace pl.com.lanvilia.merp.ui.controller.crm
{
    public interface ICrmHelper
    {
        List<CoreAddress> DeserializeCoreAddresses(List<CoreAddress> addresses);
        List<CoreAddress> ClearAdministrationAddress(List<CoreAddress> addresses);
        List<CoreAddress> ClearElectronicAddress(List<CoreAddress> addresses);
        List<CoreAddress> GetElectronicAddresses(List<CoreAddress> addresses, coreElectronicAddressType.AlgebraicSum typ);
        List<CoreAddress> GetAdministrationAddresses(List<CoreAddress> addresses, coreAdministrationAddressType.AlgebraicSum typ);
        Object returnCrmContractor(long? id, IContractorHelper contractorHelper);
        List<ContractorModelView> ConvertContractors(List<CrmContractor> crmContractors);
    }
}

/*
 * Contract for listing contractors by a sample and removing one by id.
 */
using pl.com.lanvilia.merp.domain.model.crm;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public interface IContractorsHelper
    {
        object GetBlCrmHandleContractors(CrmContractor crmContractor);
        object DeleteBlCrmContractorRemoved(long? id);
    }
}

/*
 * Contract for adding a phone held as a core address and deleting one by id.
 */
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public interface IPhoneHelper
    {
        object AddPhone(CoreAddress phone);
        object DeletePhone(long? id);
    }
}

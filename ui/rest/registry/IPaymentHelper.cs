/*
 * Contract for creating a registry payment.
 */
using pl.com.lanvilia.merp.domain.model.registry;

namespace pl.com.lanvilia.merp.ui.rest.registry
{
    public interface IPaymentHelper
    {
        object AddBlRegistryCreatePayment(RegistryPayment payment);
    }
}

/*
 * Creates payments by forwarding them to the shared REST helper with the payment entity type and
 * the basic create operation.
 */
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.registry
{
    public class PaymentRestHelper : IPaymentHelper
    {
        public PaymentRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        public object AddBlRegistryCreatePayment(RegistryPayment payment)
        {
            // The transaction, ssl and id arguments are omitted, so they arrive as their defaults.
            return restHelper.GetWithSession<RegistryPayment>(payment, registryEntityType.payment, coreOperation.basic.createEntity, Helper.Server.Url);
        }
    }
}

/*
 * Records one repayment against a single invoice through the REST helpers. stayToPay works out the
 * remaining balance for the window and also stores the entered amount. save then posts a payment
 * built from that stored amount, so stayToPay must run before save, or the payment carries zero.
 */
using System;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.registry;

namespace pl.com.lanvilia.merp.ui.controller.payments
{
    public class SettlementCommitmentController
    {
        #region Constructor
        public SettlementCommitmentController(RegistryInvoice registryInvoice)
        {
            // The controller builds its own REST service and helper chain instead of receiving
            // them, so each instance talks through a fresh NewRestHelper.
            restService = new RestService();
            restHelper = new NewRestHelper(restService, false);
            paymentHelper = new PaymentRestHelper(restHelper);

            this.registryInvoice = registryInvoice;
        }
        #endregion

        #region Fields

        private IRestService restService;
        private IRestHelper restHelper;
        private IPaymentHelper paymentHelper;

        //kwota spłaty wpisana w oknie
        private long amount;
        #endregion

        #region Parameters

        public RegistryInvoice registryInvoice { get; set; }

        #endregion

        #region Functions

        //Pozostanie do zapłaty po spłacie podanej kwoty
        public long? stayToPay(long amount)
        {
            // The amount is kept for save. For example, ToPay 1000 and amount 300 returns 700 and
            // leaves 300 to be posted.
            this.amount = amount;
            return Convert.ToInt64(registryInvoice.ToPay) - amount;
        }

        //Zapis spłaty faktury
        public bool save()
        {
            try
            {
                // Only the invoice id goes into the nested invoice, and the payment and operation
                // dates both take the local clock at the moment of saving.
                object response = paymentHelper.AddBlRegistryCreatePayment(new RegistryPayment
                {
                    amount = amount,
                    invoice = new RegistryInvoice { id = registryInvoice.id },
                    paymentForm = registryInvoice.paymentForm,
                    paymentDate = DateTime.Now,
                    operationDate = DateTime.Now
                });
                return restHelper.CheckRequest<RegistryPayment>(response);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }

        #endregion
    }
}

/*
 * Spreads one entered sum over a contractor's invoices and posts a payment for each invoice that
 * received a share. The constructor loads the invoices at once. divideMoney then fills each
 * invoice's value, isCheck and StayToPay in list order, and RefreshDataGrid rebinds the grid to
 * show them. save sends one payment per checked invoice, using the value divideMoney set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.payments;
using pl.com.lanvilia.merp.ui.rest.registry;
using pl.com.lanvilia.merp.ui.view.model.crm;

namespace pl.com.lanvilia.merp.ui.controller.payments
{
    public class SettlementsCollectivelyController
    {
        #region Constructor
        public SettlementsCollectivelyController(ContractorModelView contractorModelView)
        {
            restService = new RestService();
            restHelper = new NewRestHelper(restService, false);
            invoicesHelper = new InvoicesRestHelper(restHelper);
            paymentHelper = new PaymentRestHelper(restHelper);

            this.contractor = contractorModelView;
            // The fetch runs inside the constructor. If it fails, the list stays empty and
            // construction still succeeds.
            GetInvoices();
        }
        #endregion

        #region Fields

        private IRestService restService;
        private IRestHelper restHelper;
        private IInvoicesHelper invoicesHelper;
        private IPaymentHelper paymentHelper;

        private ContractorModelView contractor;
        private List<RegistryInvoice> invoices = new List<RegistryInvoice>();
        #endregion

        #region Parameters

        public ContractorModelView Contractor
        {
            get { return contractor; }
        }
        public List<RegistryInvoice> Invoices
        {
            get { return invoices; }
            set { invoices = value; }
        }

        #endregion

        #region Functions

        //Faktury kontrahenta
        public bool GetInvoices()
        {
            try
            {
                // The invoices are filtered by contractor id only.
                object response = invoicesHelper.GetBlRegistryGiveMeInvoices(new RegistryInvoice { contractor = new CrmContractor { id = contractor.Id } });
                if (restHelper.CheckRequest<List<RegistryInvoice>>(response))
                {
                    // This replaces the whole list, so any earlier divideMoney results are lost.
                    invoices = (List<RegistryInvoice>)response;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }

        //Podział kwoty na kolejne faktury, każda do wysokości tego, co zostało do zapłaty
        public void divideMoney(int amount)
        {
            // Invoices are filled in list order, so earlier ones are paid first. For example,
            // amount 500 with ToPay 300, 400 and 200 gives values 300, 200 and 0, and StayToPay 0,
            // 200 and 200; only the first two end up checked.
            foreach (RegistryInvoice invoice in invoices)
            {
                long toPay = Convert.ToInt64(invoice.ToPay);
                // The clamp at zero keeps a value from going negative once amount is used up or
                // when ToPay is negative.
                invoice.value = (int)Math.Max(0, Math.Min(amount, toPay));
                invoice.isCheck = invoice.value > 0;
                invoice.StayToPay = toPay - invoice.value;
                amount -= invoice.value;
            }
        }

        public void RefreshDataGrid(DataGrid dataGrid)
        {
            dataGrid.ItemsSource = invoices;
            // Items.Refresh repaints rows whose values changed in place, since handing the grid
            // the same list object again does not by itself.
            dataGrid.Items.Refresh();
        }

        //Zapis spłat zaznaczonych faktur
        public bool save()
        {
            try
            {
                // Payments go out one at a time, and the first rejected response returns false.
                // Payments already created earlier in the loop are not undone here.
                foreach (RegistryInvoice invoice in invoices.Where(i => i.isCheck))
                {
                    object response = paymentHelper.AddBlRegistryCreatePayment(new RegistryPayment
                    {
                        amount = invoice.value,
                        invoice = new RegistryInvoice { id = invoice.id },
                        paymentForm = invoice.paymentForm,
                        paymentDate = DateTime.Now,
                        operationDate = DateTime.Now
                    });
                    if (!restHelper.CheckRequest<RegistryPayment>(response))
                        return false;
                }
                return true;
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

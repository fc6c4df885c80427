/*
 * Lists contractors with their total receivables and commitments, and the invoices of a chosen
 * contractor. GetContractors fetches every invoice with an empty filter and groups them by
 * contractor. It sums each group's receivable and commitment strings into that contractor's view
 * model. getInvoicesContractor separately loads one contractor's invoices into Invoices.
 * RefreshDataGrid reloads contractors before binding, while RefreshInvoicesDataGrid only rebinds
 * what getInvoicesContractor last loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.controller.crm;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.payments;
using pl.com.lanvilia.merp.ui.view.model.crm;

namespace pl.com.lanvilia.merp.ui.controller.payments
{
    public class SettlementsController
    {
        #region Constructor
        public SettlementsController(IRestHelper restHelper, IInvoicesHelper invoicesHelper)
        {
            this.restHelper = restHelper;
            this.invoicesHelper = invoicesHelper;
        }
        #endregion

        #region Fields

        IRestHelper restHelper;
        IInvoicesHelper invoicesHelper;

        /// <summary>
        /// This CRM helper is created here rather than injected, and it turns domain contractors
        /// into view models.
        /// </summary>
        ICrmHelper crmHelper = new CrmHelper();

        List<ContractorModelView> contractorModelList = new List<ContractorModelView>();
        List<RegistryInvoice> invoices = new List<RegistryInvoice>();
        ContractorModelView _selectedXContractor;
        RegistryInvoice selectedInvoice;
        #endregion

        #region Parameters

        public List<ContractorModelView> ContractorModelList
        {
            get { return contractorModelList; }
            set { contractorModelList = value; }
        }
        public List<RegistryInvoice> Invoices
        {
            get { return invoices; }
            set { invoices = value; }
        }
        public ContractorModelView SelectedXContractor
        {
            get { return _selectedXContractor; }
            set { _selectedXContractor = value; }
        }
        public RegistryInvoice SelectedInvoice
        {
            get { return selectedInvoice; }
            set { selectedInvoice = value; }
        }

        #endregion

        #region Functions

        public void RefreshDataGrid(DataGrid dataGrid)
        {
            GetContractors();
            // The grid is bound even when GetContractors returned false, and then it shows the
            // previous list.
            dataGrid.ItemsSource = contractorModelList;
        }

        public void RefreshInvoicesDataGrid(DataGrid dataGrid)
        {
            dataGrid.ItemsSource = invoices;
        }

        //Kontrahenci z należnościami i zobowiązaniami z ich faktur
        public bool GetContractors()
        {
            try
            {
                // An empty example invoice asks for the invoices of all contractors.
                object response = invoicesHelper.GetBlRegistryGiveMeInvoices(new RegistryInvoice());
                if (restHelper.CheckRequest<List<RegistryInvoice>>(response))
                {
                    contractorModelList = ConvertContractors((List<RegistryInvoice>)response);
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

        public List<ContractorModelView> ConvertContractors(List<RegistryInvoice> registryInvoices)
        {
            // receivableOrCommitment runs on every invoice before grouping, ahead of the
            // receivable and commitment reads in SetTotals.
            registryInvoices.ForEach(i => i.receivableOrCommitment());

            // Invoices without a contractor are dropped. Each group's contractor data comes from
            // its first invoice, converted alone through the CRM helper, and contractors appear in
            // the order they first occur among the invoices.
            return (from i in registryInvoices
                    where i.contractor != null
                    group i by i.contractor.id into g
                    let contractor = crmHelper.ConvertContractors(new List<CrmContractor> { g.First().contractor })[0]
                    select SetTotals(contractor, g.ToList())).ToList();
        }

        private ContractorModelView SetTotals(ContractorModelView contractor, List<RegistryInvoice> contractorInvoices)
        {
            // Null strings count as zero; for example, receivables "100", null and "250" give
            // "350". A non-numeric string makes Convert.ToInt64 throw, which GetContractors
            // catches and reports as false.
            contractor.TotalReceivable = contractorInvoices.Sum(i => Convert.ToInt64(i.receivable ?? "0")).ToString();
            contractor.TotalCommitment = contractorInvoices.Sum(i => Convert.ToInt64(i.commitment ?? "0")).ToString();
            return contractor;
        }

        //Faktury wybranego kontrahenta
        public bool getInvoicesContractor(long? contractorId)
        {
            try
            {
                // This is the same call as the contractor list, narrowed to one contractor id. A
                // null id builds a contractor with no id.
                object response = invoicesHelper.GetBlRegistryGiveMeInvoices(new RegistryInvoice { contractor = new CrmContractor { id = contractorId } });
                if (restHelper.CheckRequest<List<RegistryInvoice>>(response))
                {
                    // This replaces Invoices, so RefreshInvoicesDataGrid must be called afterwards
                    // to show the new list.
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

        #endregion
    }
}

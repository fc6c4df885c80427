/*
 * Keeps the contractor search state for a WPF screen. FilterData reads FilterType to choose which
 * field of a probe CrmContractor receives the search text. GetContractors sends that probe through
 * the contractors helper and stores the list only when restHelper.CheckRequest accepts the
 * response. RefreshDataGrid then converts the stored list to view models and binds them to a grid.
 * FilterData uses the grid held in dataGridTmp, so SetDataGrid or DataGridTmp must be set before
 * it is called. SelectedXContractor holds the current row for ReturnContractorId.
 */
using Newtonsoft.Json;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.view.model.crm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.controller
{
    public class ContractorsController
    {
        #region Constructor
        public ContractorsController(IRestHelper restHelper, IContractorsHelper kontrahenciHelper)
        {
            // With "Nip" as the default, FilterData searches by nip until FilterType is changed.
            filterType = "Nip";

            this.restHelper = restHelper;
            this.kontrahenciHelper = kontrahenciHelper;
            
        }
        #endregion

        #region Fields

        IRestHelper restHelper;
        IContractorsHelper kontrahenciHelper;

        /// <summary>
        /// This helper is created here, not passed in, and is used only by RefreshDataGrid to turn
        /// CrmContractor entries into view models.
        /// </summary>
        crm.ICrmHelper crmHelper = new crm.CrmHelper();

        List<object> tmpObjects = new List<object>();
        List<ContractorModelView> contractorModelList = new List<ContractorModelView>();
        List<CrmContractor> contractorsList = new List<CrmContractor>();
        string filterType;
        string filter;
        ContractorModelView _selectedXContractor;
        DataGrid dataGridTmp;
        CrmContractor filterContractor = new CrmContractor();
        #endregion

        #region Parameters

        public List<object> TmpObjects
        {
            get { return tmpObjects; }
            set { tmpObjects = value; }
        }
        public List<ContractorModelView> ContractorModelList
        {
            get { return contractorModelList; }
            set { contractorModelList = value; }
        }
        public List<CrmContractor> ContractorsList
        {
            get { return contractorsList; }
            set { contractorsList = value; }
        }
        public string FilterType
        {
            get { return filterType; }
            set { filterType = value; }
        }
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }
        /// <summary>
        /// With no selection this shows a message box and returns -1, so callers must treat -1 as
        /// "nothing chosen". Otherwise it returns the selected model's Id, which may itself be
        /// null.
        /// </summary>
        public long? ReturnContractorId()
        {
            if (_selectedXContractor == null)
            {
                MessageBox.Show("Wybierz Kontrahenta.");
                return -1;
            }
            else
                return _selectedXContractor.Id;
        }
        public ContractorModelView SelectedXContractor
        {
            get { return _selectedXContractor; }
            set { _selectedXContractor = value; }
        }
        public DataGrid DataGridTmp
        {
            get { return dataGridTmp; }
            set { dataGridTmp = value; }
        }

        #endregion

        #region Functions
        public void SetDataGrid(DataGrid dataGrid)
        {
            dataGridTmp = dataGrid;
        }

        /// <summary>
        /// This rebuilds the model list from whatever contractorsList currently holds and replaces
        /// the grid's ItemsSource. Any earlier model list is dropped.
        /// </summary>
        public void RefreshDataGrid(DataGrid dataGrid)
        {
            contractorModelList = crmHelper.ConvertContractors(contractorsList); 
            dataGrid.ItemsSource = contractorModelList;
        }

        public void DataGridSetValues(DataGrid dataGrid)
        {
        }

        /// <summary>
        /// FilterType must be non-null, because it is lowercased before the substring checks.
        /// Branches are tried in order and the first match wins. For example, FilterType "Nazwa
        /// pełna" with text "Abc" sends a probe with only name = "Abc". Any unmatched type fetches
        /// with an empty probe.
        /// </summary>
        public void FilterData(string text)
        {
            if (filterType.ToLower().Contains("nip"))
            {
                GetContractors(new CrmContractor { nip = text });
            }
            else if (filterType.ToLower().Contains("nazwa skrócona"))
            {
                GetContractors(new CrmContractor { shortcut = text });
            }
            else if (filterType.ToLower().Contains("nazwa pełna"))
            {
                GetContractors(new CrmContractor { name = text });
            }
            else
            {
                GetContractors();
            }
            // This runs even when the fetch returned false, in which case the grid shows the
            // previously fetched list again.
            RefreshDataGrid(dataGridTmp);
        }

        public bool GetContractors(CrmContractor _filter = null)
        {
            try
            {
                // A null filter becomes an empty CrmContractor, so the helper always receives a
                // probe object.
                if (_filter == null) _filter = new CrmContractor();

                object response = kontrahenciHelper.GetBlCrmHandleContractors(_filter);
                if (restHelper.CheckRequest<List<CrmContractor>>(response))
                {
                    // The list is replaced only on an accepted response. On rejection or an
                    // exception, ContractorsList keeps its earlier contents.
                    ContractorsList = response as List<CrmContractor>;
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

        public bool pobierzKontrahentów()
        {
            // This is the same as GetContractors with no filter.
            return GetContractors();
        }

        /// <summary>
        /// This returns whether CheckRequest accepts the delete response, and false on any
        /// exception. ContractorsList is not updated, so callers must fetch again to see the
        /// removal.
        /// </summary>
        public bool UsunKontrahenta(long? id)
        {
            try
            {
                if (restHelper.CheckRequest<CrmContractor>(kontrahenciHelper.DeleteBlCrmContractorRemoved(id)))
                {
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

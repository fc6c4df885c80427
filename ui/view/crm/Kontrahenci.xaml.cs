/*
 * User control listing contractors, bound to a ContractorsController whose SelectedXContractor
 * follows the grid. New, Edit and Show open a Kontrahent window and reload the list when it closes;
 * Delete removes the selected contractor and reloads. Hosted in a NoweOkno with an id, it works as
 * a pick list: a double-click records the row's id and closes the host window, and
 * ReturnSelectedRow then loads that contractor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.controller;
using pl.com.lanvilia.merp.ui.controller.crm;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.view.window.@interface;

namespace pl.com.lanvilia.merp.ui.view.crm
{
    /// <summary>
    /// Interaction logic for Kontrahenci.xaml
    /// </summary>
    public partial class Kontrahenci : UserControl, DynamicWindowInterface
    {
        private bool debugMode;
        private long? SelectedContractorId;
        private IRestService restService;
        private IRestHelper restHelper;
        private IContractorHelper contractorHelper;
        private IContractorsHelper contractorsHelper;
        private ICrmHelper crmHelper = new CrmHelper();
        private ContractorsController contractorsController;
        private Kontrahent ContractorShow;

        /// <summary>
        /// A non-null id, including -1, turns on choosing mode for double-clicks; with null they
        /// open the contractor in a view window.
        /// </summary>
        public Kontrahenci(long? contractorId = null, bool debugMode = false)
        {
            if (contractorId != null) SelectedContractorId = contractorId;
            restService = new RestService();
            restHelper = new NewRestHelper(restService, debugMode);
            contractorHelper = new ContractorRestHelper(restHelper);
            contractorsHelper = new ContractorsRestHelper(restHelper);
            contractorsController = new ContractorsController(restHelper, contractorsHelper);
            this.debugMode = debugMode;
            DataContext = contractorsController;
            InitializeComponent();

            contractorsController.SetDataGrid(dataGrid1);
            RefreshDataGrid();
        }

        /// <summary>
        /// Null when nothing was chosen (the id is null or negative) or the contractor could not be
        /// loaded; otherwise the chosen contractor, read again by its id.
        /// </summary>
        public object ReturnSelectedRow<T>()
        {
            if (SelectedContractorId == null || SelectedContractorId < 0) return null;
            return crmHelper.returnCrmContractor(SelectedContractorId, contractorHelper) as CrmContractor;
        }

        private void DataGridKontrahenci_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedContractorId != null)
            {
                // Closing the host window raises its Closed event, where the opener calls
                // ReturnSelectedRow.
                SelectedContractorId = contractorsController.ReturnContractorId();
                if (SelectedContractorId >= 0)
                    Window.GetWindow(this).Close();
            }
            else
                OpenWindow(ref ContractorShow, WindowTypes.Show, contractorsController.ReturnContractorId());
        }

        private void buttonNew_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref ContractorShow, WindowTypes.Add, -1);
        }

        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref ContractorShow, WindowTypes.Edit, contractorsController.ReturnContractorId());
        }

        private void buttonShow_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref ContractorShow, WindowTypes.Show, contractorsController.ReturnContractorId());
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            long? id = contractorsController.ReturnContractorId();
            if (id >= 0)
            {
                contractorsController.UsunKontrahenta(id);
                RefreshDataGrid();
            }
        }

        private void TextBoxFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            contractorsController.FilterData(TextBoxFilter.Text);
        }

        private void oknoKontrahent_Closed(object sender, EventArgs e)
        {
            RefreshDataGrid();
        }

        private void RefreshDataGrid()
        {
            contractorsController.GetContractors();
            contractorsController.RefreshDataGrid(dataGrid1);
        }

        /// <summary>
        /// Add opens with -1; Edit and Show need a selected row (ReturnContractorId asks for one and
        /// gives -1). The Closed handler reloads the list so added or edited contractors appear.
        /// </summary>
        private void OpenWindow(ref Kontrahent window, WindowTypes action, long? id)
        {
            if (action != WindowTypes.Add && id < 0) return;
            window = new Kontrahent(action, id, debugMode);
            window.Closed += oknoKontrahent_Closed;
            window.Show();
        }
    }
}

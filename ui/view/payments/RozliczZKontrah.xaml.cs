/*
 * Screen for settling accounts with contractors. The constructor chains RestService into
 * NewRestHelper and then InvoicesRestHelper, and passes both helpers to a SettlementsController,
 * which becomes the DataContext. On load the controller fills the settlements grid. Selecting a
 * row shows the contractor's name and address, and double-clicking it loads that contractor's
 * invoices into the invoice grid. Two buttons open non-modal settlement windows, one for the
 * selected invoice and one for the selected contractor. When either window closes, the invoices
 * are fetched again.
 */
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.controller.payments;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.payments;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace pl.com.lanvilia.merp.ui.view.payments {
    public partial class RozliczZKontrah : UserControl
    {

        private IRestService restService;
        private IRestHelper restHelper;
        private IInvoicesHelper invoicesHelper;

        private SettlementsController settlementsController;

        /// <summary>
        /// Holds the most recently opened invoice settlement window; each click on the settle
        /// button replaces it.
        /// </summary>
        private RozliczZobowiazanie rozliczZobowiazanie;


        /// <summary>
        /// debugMode is [Optional], so callers that omit it pass false; it only reaches
        /// NewRestHelper. DataContext is set before InitializeComponent, so bindings created while
        /// the XAML loads already see the controller.
        /// </summary>
        public RozliczZKontrah([Optional] bool debugMode)
        {
            restService = new RestService();
            restHelper = new NewRestHelper(restService, debugMode);
            invoicesHelper = new InvoicesRestHelper(restHelper);

            settlementsController = new SettlementsController(restHelper, invoicesHelper);
            this.DataContext = settlementsController;
            InitializeComponent();


        }


        /// <summary>
        /// Runs after the XAML elements exist, so the controller can fill
        /// dataGridTabelaRozrahunkow.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            settlementsController.RefreshDataGrid(dataGridTabelaRozrahunkow);
        }

        private void comboBoxHistoria_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void comboBoxOkresy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {



        }

        /// <summary>
        /// Needs both a selected invoice and a non-null id on it; otherwise the click does nothing.
        /// </summary>
        private void buttonRozlicz_Click(object sender, RoutedEventArgs e)
        {
            if (settlementsController.SelectedInvoice != null && settlementsController.SelectedInvoice.id != null)
            {
                rozliczZobowiazanie = new RozliczZobowiazanie(settlementsController.SelectedInvoice);
                rozliczZobowiazanie.Closed += Rozliczenie_Closed;
                rozliczZobowiazanie.Show();
            }
        }

        /// <summary>
        /// Show is non-modal, so this returns at once and the refresh waits for the Closed event.
        /// </summary>
        private void buttonRozliczZbiorczo_Click(object sender, RoutedEventArgs e)
        {
            if (settlementsController.SelectedXContractor != null)
            {
                RozliczZbiorczo rz = new RozliczZbiorczo(settlementsController.SelectedXContractor);
                rz.Closed += Rozliczenie_Closed;
                rz.Show();
            }
        }

        //Po rozliczeniu faktury kontrahenta pobierane są ponownie
        private void Rozliczenie_Closed(object sender, System.EventArgs e)
        {
            // If no contractor is selected when a settlement window closes, nothing is reloaded.
            if (settlementsController.SelectedXContractor == null) return;
            settlementsController.getInvoicesContractor(settlementsController.SelectedXContractor.Id);
            settlementsController.RefreshInvoicesDataGrid(dataGridInvoices);
        }

        private void dataGridTabelaRozrahunkow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null-conditional access yields null for both fields when nothing is selected.
            TB_Nazwa.Text = settlementsController.SelectedXContractor?.FullName;
            TB_Adres.Text = settlementsController.SelectedXContractor?.Address;
        }

        private void dataGridTabelaRozrahunkow_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Uses the same fetch-then-refresh calls as Rozliczenie_Closed.
            if (settlementsController.SelectedXContractor == null) return;
            settlementsController.getInvoicesContractor(settlementsController.SelectedXContractor.Id);
            settlementsController.RefreshInvoicesDataGrid(dataGridInvoices);
        }
    }
}

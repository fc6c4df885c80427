/*
 * A WPF user control lists sales invoices for one invoice kind and transaction kind, and opens
 * windows to add, show, edit, correct, print or delete them. The constructor builds a REST helper
 * chain and an InvoicesController, which becomes the DataContext. Button handlers read the
 * controller's SelectedInvoice and open a FakturaVat or FakturaVatKorygujaca window. Closing any
 * such window reloads the grid. A combo box switches the list between fv and fk invoices, and the
 * print window is held in a field so that at most one is open at a time.
 */
using pl.com.lanvilia.merp.ui.controller.payments;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.rest.payments;
using pl.com.lanvilia.merp.ui.view.payments;
using pl.com.lanvilia.merp.domain.model.registry;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using System;
using System.Windows;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.payments
{
    /// <summary>
    /// Interaction logic for DokumentySprzedazy.xaml
    /// </summary>
    public partial class DokumentySprzedazy : UserControl
    {
        /// <summary>
        /// One RestService, wrapped by one NewRestHelper, is shared by the list controller and by
        /// every InvoiceController made for deletion.
        /// </summary>
        private IRestService restService;
        private IRestHelper restHelper;
        private IInvoicesHelper invoicesHelper;
        private IInvoiceHelper invoiceHelper;
        private IContractorHelper contractorHelper;

        private InvoicesController invoicesController;
        private InvoiceController invoiceController;

        /// <summary>
        /// Holds the print window while it is open; the Closing handler resets it to null so the
        /// next print click builds a new one.
        /// </summary>
        private Wydruk form1;

        private registryInvoiceKind.AlgebraicSum invoiceKind;
        private registryTransactionKind.AlgebraicSum transactionKind;
        /// <summary>
        /// Each of these holds only the window opened most recently through it, because every open
        /// replaces the reference.
        /// </summary>
        private FakturaVat InvoiceAdd;
        private FakturaVat InvoiceEdit;
        private FakturaVat InvoiceShow;
        private FakturaVatKorygujaca InvoiceFK;

        public DokumentySprzedazy(registryInvoiceKind.AlgebraicSum invoiceKind, registryTransactionKind.AlgebraicSum transactionKind, bool debugMode = false)
        {

            restService = new RestService();
            // Each helper below wraps the same restHelper, so all of them reach the server through
            // the single restService.
            restHelper = new NewRestHelper(restService);
            invoiceHelper = new InvoiceRestHelper(restHelper);
            invoicesHelper = new InvoicesRestHelper(restHelper);
            contractorHelper = new ContractorRestHelper(restHelper);

            this.invoiceKind = invoiceKind;
            this.transactionKind = transactionKind;

            invoicesController = new InvoicesController(restHelper, invoicesHelper, invoiceKind, transactionKind);

            // The DataContext is set before InitializeComponent, so XAML bindings find the
            // controller as soon as the controls are created.
            this.DataContext = invoicesController;
            InitializeComponent();
            // Index 1 is chosen for fk and 0 for any other kind. Changing SelectedIndex can raise
            // comboBoxInvoiceType_SelectionChanged, which loads the matching list.
            comboBoxInvoiceType.SelectedIndex = Equals(invoiceKind, registryInvoiceKind.fk) ? 1 : 0;
        }

        private void buttonNew_Click(object sender, RoutedEventArgs e)
        {
            // An id of -1 stands for a new invoice that has no server id yet.
            OpenWindow(ref InvoiceAdd, WindowTypes.Add, -1);
        }

        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (invoicesController.SelectedInvoice != null && invoicesController.SelectedInvoice.id != null)
            {
                //if faktura jest typu fa
                if (Equals(invoicesController.SelectedInvoice.invoiceType.invoiceKind, registryInvoiceKind.fv))
                    OpenWindow(ref InvoiceEdit, WindowTypes.Edit, invoicesController.SelectedInvoice.id);

                else
                    OpenWindowFK(ref InvoiceFK, WindowTypes.Edit, invoicesController.SelectedInvoice.id);

            }
        }

        private void buttonShow_Click(object sender, RoutedEventArgs e)
        {
            if (invoicesController.SelectedInvoice != null && invoicesController.SelectedInvoice.id != null)
            {
                    OpenWindow(ref InvoiceEdit, WindowTypes.Show, invoicesController.SelectedInvoice.id);
            }
        }

        private void oknoInvoice_Closed(object sender, EventArgs e)
        {
            // Every window opened through OpenWindow or OpenWindowFK subscribes here, so edits
            // made in it appear in the list once it closes.
            RefreshDataGrid();
        }

        private void RefreshDataGrid()
        {
            invoicesController.RefreshDataGrid(dataGrid1);
        }

        private void OpenWindow(ref FakturaVat window, WindowTypes action, long? id)
        {
            // The window is created with this control's invoiceKind and transactionKind and is
            // shown without modal blocking.
            window = new FakturaVat(action, id, invoiceKind, transactionKind);
            window.Show();
            window.Closed += new EventHandler(oknoInvoice_Closed);
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (invoicesController.SelectedInvoice != null && invoicesController.SelectedInvoice.id != null)
            {
                // A Delete-mode InvoiceController performs the deletion directly in InvoiceDo
                // without opening a window, and the grid is then reloaded.
                invoiceController = new InvoiceController(restHelper, invoiceHelper, contractorHelper, WindowTypes.Delete, invoicesController.SelectedInvoice.id, invoiceKind, transactionKind);
                invoiceController.InvoiceDo();
                RefreshDataGrid();
            }
        }

        private void OpenWindowFK(ref FakturaVatKorygujaca window, WindowTypes action, long? id)
        {
            // The kind is always fk here, whatever invoiceKind this control was built with.
            window = new FakturaVatKorygujaca(action, id, registryInvoiceKind.fk, transactionKind);
            window.Show();
            window.Closed += new EventHandler(oknoInvoice_Closed);
        }

        private void ButtonFakturaKorygujaca_Click(object sender, RoutedEventArgs e)
        {
            if (invoicesController.SelectedInvoice != null && invoicesController.SelectedInvoice.id != null)
                OpenWindowFK(ref InvoiceFK, WindowTypes.Edit, invoicesController.SelectedInvoice.id);  
        }

        private void buttonPrint_Click(object sender, RoutedEventArgs e)
        {
            // An open print window is reused and brought to the front by Show and Activate, not
            // duplicated.
            if (form1 == null)
            {
                // Wydruk receives the controller's Invoices as they are when the window is
                // created.
                form1 = new Wydruk(invoicesController.Invoices);
                form1.Closing += (s, ee) =>
                {
                    form1 = null; // unset it when the Print window closes
                };
            }

            form1.Show();
            form1.Activate();
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {

            if (form1 == null)
            {
                // Same single-instance print window as the print button, sharing the form1 field.
                form1 = new Wydruk(invoicesController.Invoices);
                form1.Closing += (s, ee) =>
                {
                    form1 = null; // unset it when the Print window closes
                };
            }

            form1.Show();
            form1.Activate();


        }

        private void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The edit button is disabled for fk rows and enabled for other kinds. With no
            // selection or a null id, it keeps its previous state.
            if (invoicesController.SelectedInvoice != null){
                if(invoicesController.SelectedInvoice.id != null){
                    if(Equals(invoicesController.SelectedInvoice.invoiceType.invoiceKind, registryInvoiceKind.fk)){
                        buttonEdit.IsEnabled = false;
                    }else
                        buttonEdit.IsEnabled = true;
                }
            }
        }
        private void comboBox3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The filtered result replaces the grid's ItemsSource instead of being bound through
            // the controller.
            dataGrid1.ItemsSource = invoicesController.FilterInvoices();
        }

        private void comboBoxInvoiceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This handler can run while the XAML is still loading, before dataGrid1 exists, so it
            // returns early in that case.
            if (dataGrid1 == null)
                return;
            // Index 0 maps to fv and any other index to fk; the list is fetched first, then the
            // grid is refreshed with the same kind.
            invoicesController.GetInvoices(comboBoxInvoiceType.SelectedIndex == 0 ? registryInvoiceKind.fv : registryInvoiceKind.fk, transactionKind);
            invoicesController.RefreshDataGrid(dataGrid1, comboBoxInvoiceType.SelectedIndex == 0 ? registryInvoiceKind.fv : registryInvoiceKind.fk, transactionKind);
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            // Sending is left entirely to the controller, which uses its own current invoice
            // state.
            invoicesController.SendEmailEdi();
        }
    }
}

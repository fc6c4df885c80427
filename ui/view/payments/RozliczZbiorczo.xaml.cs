/*
 * A window that hands a typed whole-number amount to a controller built from the given contractor
 * model, and shows the controller's results in a grid. The controller is also the DataContext, so
 * the XAML bindings read the same state that divideMoney and save change. Text is filtered as it
 * is typed, and each selection change in the amount box reruns divideMoney and refreshes the grid.
 * OK calls save before closing, while Cancel closes without saving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using pl.com.lanvilia.merp.ui.view.model.crm;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.controller.payments;

namespace pl.com.lanvilia.merp.ui.view.payments
{
    /// <summary>
    /// Interaction logic for RozliczZbiorczo.xaml
    /// </summary>
    public partial class RozliczZbiorczo : Window
    {
        private RegistryInvoice _registryInvoice;
        private SettlementsCollectivelyController settlementsCollectivelyController;

        public RozliczZbiorczo(ContractorModelView contractorModelView)
        {
            settlementsCollectivelyController = new SettlementsCollectivelyController(contractorModelView);

            InitializeComponent();
            // Set after InitializeComponent so that every binding in the loaded XAML resolves
            // against the controller.
            this.DataContext = settlementsCollectivelyController; 
        }
        
        public RegistryInvoice registryInvoice
        {
            get { return _registryInvoice; }
            set {
                    _registryInvoice = value;
                    }
        }

        private void buttonAnuluj_Click(object sender, RoutedEventArgs e)
        {
            Close();       
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            settlementsCollectivelyController.save();
            Close();
        }

        private void textBoxKwota_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // SelectionChanged also fires on caret moves, so this reruns even when the text is
            // unchanged. Text that does not parse, such as an empty box or a number above
            // int.MaxValue, is treated as 0, so the grid is still redistributed and refreshed.
            if (int.TryParse(textBoxKwota.Text, out int kwota))
            {
                settlementsCollectivelyController.divideMoney(kwota);
                settlementsCollectivelyController.RefreshDataGrid(dataGrid1);
            }
            else {
                    settlementsCollectivelyController.divideMoney(0);
                    settlementsCollectivelyController.RefreshDataGrid(dataGrid1);
                 }

          }
                    
        private void textBoxKwota_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            onlyNumeric(e);
        }

        /// <summary>
        /// Marking non-numeric input such as "-" or "," as handled stops WPF from inserting it into
        /// the text box.
        /// </summary>
        private void onlyNumeric(TextCompositionEventArgs e)
        {
            int i;
            if (!int.TryParse(e.Text, out i))
            {
                e.Handled = true;
            }
        }
    }
}

/*
 * A window for paying off one registry invoice through a controller built from that invoice and
 * used as DataContext. Each selection change in the payment box parses the typed amount as a long
 * and shows stayToPay's result in textBox2. Text that cannot be parsed counts as 0. Confirm saves
 * through the controller and closes, while Cancel only closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using pl.com.lanvilia.merp.ui.controller.payments;
using pl.com.lanvilia.merp.domain.model.registry;

namespace pl.com.lanvilia.merp.ui.view.payments
{
    /// <summary>
    /// Interaction logic for RozliczZobowiazanie.xaml
    /// </summary>
    public partial class RozliczZobowiazanie : Window
    {
        private SettlementCommitmentController settlementCommitmentController;

        public RozliczZobowiazanie(RegistryInvoice registryInvoice)
        {
            settlementCommitmentController = new SettlementCommitmentController(registryInvoice);
            
            InitializeComponent();                  
           
            this.DataContext = settlementCommitmentController;
        }

 

        private void buttonAnuluj_Click(object sender, RoutedEventArgs e)
        {            
            Close();
        }

        private void buttonPotwierdź_Click(object sender, RoutedEventArgs e)
        {
            settlementCommitmentController.save();
            Close();
        }

        private void textBoxKwotaSplaty_SelectionChanged(object sender, RoutedEventArgs e)
        {

            // Parsing as a long accepts larger payments than the int filter on single keystrokes
            // implies.
            if (long.TryParse(textBoxKwotaSplaty.Text, out long kwotaSplaty)) 
            {    
                textBox2.Text = settlementCommitmentController.stayToPay(kwotaSplaty).ToString();            
                // The payment turns red only when it exceeds the amount in textBoxKwota. With an
                // amount of 500, a payment of 600 is red and a payment of 500 stays black.
                if (Convert.ToInt32(textBoxKwota.Text) < kwotaSplaty)
                    textBoxKwotaSplaty.Foreground=Brushes.Red;
                else textBoxKwotaSplaty.Foreground = Brushes.Black;
            }    
            else textBox2.Text = settlementCommitmentController.stayToPay(0).ToString();
        }

        private void textBoxKwotaSplaty_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            onlyNumeric(e);
        }

        /// <summary>
        /// Each typed chunk must parse as an int, otherwise it is marked handled and discarded.
        /// </summary>
        private void onlyNumeric(TextCompositionEventArgs e)
        {
            int i;
            if (!int.TryParse(e.Text, out i))
            {
                e.Handled = true;
            }
        }

        private void datePicker1_Copy_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }
    }
}

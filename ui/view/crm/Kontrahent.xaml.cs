/*
 * Adds, edits or shows one contractor in a window bound to a ContractorController: names, numbers,
 * kind and type, price kind and terms, the three postal addresses, e-mail, www, phones and the bank
 * account. Phones and the bank account are entered in their own small windows and handed to the
 * controller, which sends them when the contractor is saved. Save runs KontrahentDo and closes the
 * window when it succeeds; ReturnSelectedRow then gives the saved contractor to whoever opened it.
 */
using System.Windows;
using pl.com.lanvilia.merp.ui.controller;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.view.window.@interface;

namespace pl.com.lanvilia.merp.ui.view.crm
{
    /// <summary>
    /// Interaction logic for Kontrahent.xaml
    /// </summary>
    public partial class Kontrahent : Window, DynamicWindowInterface
    {
        private bool debugMode;
        private IRestService restService;
        private IRestHelper restHelper;
        private ContractorController contractorController;
        private Telefon phoneWindow;
        private KontoBankowe bankAccountWindow;

        /// <summary>
        /// Add takes -1 as the id; Edit and Show load the contractor with that id. Show hides Save.
        /// </summary>
        public Kontrahent(WindowTypes windowType, long? id, bool debugMode = false)
        {
            restService = new RestService();
            restHelper = new NewRestHelper(restService, debugMode);
            contractorController = new ContractorController(windowType, id, restHelper, new ContractorRestHelper(restHelper), new ContractorsRestHelper(restHelper));
            this.debugMode = debugMode;
            DataContext = contractorController;
            InitializeComponent();
            if (Equals(windowType, WindowTypes.Show))
                buttonZapisz.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The contractor as the server returned it after the last successful save, null before that.
        /// The type argument is not used.
        /// </summary>
        public object ReturnSelectedRow<T>()
        {
            return contractorController.CrmContractorOnce;
        }

        private void buttonZapisz_Click(object sender, RoutedEventArgs e)
        {
            if (contractorController.KontrahentDo())
                Close();
        }

        private void buttonAnuluj_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void buttonAddPhone_Click(object sender, RoutedEventArgs e)
        {
            phoneWindow = new Telefon(WindowTypes.Add);
            phoneWindow.Owner = this;
            phoneWindow.ShowDialog();
            if (phoneWindow.PhoneOnce != null)
                contractorController.AddPhoneAddress(phoneWindow.PhoneOnce);
        }

        private void buttonRemovePhone_Click(object sender, RoutedEventArgs e)
        {
            if (contractorController.SelectedPhoneModelView != null)
                contractorController.RemovePhoneAddress(contractorController.SelectedPhoneModelView);
        }

        /// <summary>
        /// The new account is only handed to the contractor form here; it is created on the server
        /// when the contractor is saved.
        /// </summary>
        private void buttonBankAccount_Click(object sender, RoutedEventArgs e)
        {
            bankAccountWindow = new KontoBankowe(WindowTypes.Add, debugMode);
            bankAccountWindow.Owner = this;
            bankAccountWindow.ShowDialog();
            if (bankAccountWindow.BankAccountOnce != null)
                contractorController.AddBankAccount(bankAccountWindow.BankAccountOnce);
        }
    }
}

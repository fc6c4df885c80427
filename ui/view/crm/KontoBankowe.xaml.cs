/*
 * A small window for a contractor's bank account, bound to a BankAccountController. OK leaves the
 * account in BankAccountOnce for the contractor form, which checks the number and creates the
 * account together with the contractor; cancel leaves it null.
 */
using System.Windows;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.controller.crm;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.crm;

namespace pl.com.lanvilia.merp.ui.view.crm
{
    /// <summary>
    /// Interaction logic for KontoBankowe.xaml
    /// </summary>
    public partial class KontoBankowe : Window
    {
        private IRestService restService;
        private IRestHelper restHelper;
        private BankAccountController bankAccountController;

        public KontoBankowe(WindowTypes windowType, bool debugMode = false)
        {
            restService = new RestService();
            restHelper = new NewRestHelper(restService, debugMode);
            bankAccountController = new BankAccountController(windowType, restHelper, new BankAccountRestHelper(restHelper));
            DataContext = bankAccountController;
            InitializeComponent();
        }

        public CrmBankAccount BankAccountOnce
        {
            get { return bankAccountController.BankAccountOnce; }
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            // BankAccountDo is not run here: the contractor form saves the account itself.
            bankAccountController.BankAccountOnce = bankAccountController.BankAccount;
            Close();
        }
    }
}

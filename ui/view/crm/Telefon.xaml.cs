/*
 * A small window for one phone number of a contractor, bound to a PhoneController. OK builds the
 * phone's address and leaves the phone in PhoneOnce for the contractor form; cancel leaves it null.
 */
using System.Windows;
using pl.com.lanvilia.merp.ui.controller.crm;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.view.model.crm;

namespace pl.com.lanvilia.merp.ui.view.crm
{
    /// <summary>
    /// Interaction logic for Telefon.xaml
    /// </summary>
    public partial class Telefon : Window
    {
        private PhoneController phoneController;

        public Telefon(WindowTypes windowType)
        {
            phoneController = new PhoneController(windowType);
            DataContext = phoneController;
            InitializeComponent();
        }

        public PhoneModelView PhoneOnce
        {
            get { return phoneController.PhoneOnce; }
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            // The row takes its number and type label from the built address, and keeps the name
            // typed here.
            phoneController.CreateAdress();
            phoneController.PhoneOnce = new PhoneModelView(phoneController.Phone.PhoneAddress) { Name = phoneController.Name };
            Close();
        }
    }
}

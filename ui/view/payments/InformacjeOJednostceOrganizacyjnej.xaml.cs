/*
 * Code-behind for a WPF window; its constructor only loads the window's XAML layout.
 */
using System.Windows;

namespace pl.com.lanvilia.merp.ui.view.payments
{
    public partial class InformacjeOJednostceOrganizacyjnej : Window
    {
        public InformacjeOJednostceOrganizacyjnej()
        {
            InitializeComponent();
        }
    }
}

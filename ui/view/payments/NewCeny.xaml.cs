/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.payments
{
    public partial class NewCeny : UserControl
    {
        public NewCeny()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a user control whose only logic is loading its XAML in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.payments
{
    /// <summary>
    /// Interaction logic for SlownikJednostek.xaml
    /// </summary>
    public partial class SlownikJednostek : UserControl
    {
        public SlownikJednostek()
        {
            InitializeComponent();
        }
    }
}

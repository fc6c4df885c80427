/*
 * Shows the inter-warehouse stock transfer form defined in its markup; the code-behind only loads
 * the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Interaction logic for MMPrzesuniecieMiedzymagazynowe.xaml
    /// </summary>
    public partial class MMPrzesunięcieMiedzymagazynowe : Window
    {
        public MMPrzesunięcieMiedzymagazynowe()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the PW window. It only loads the XAML layout, and none of its buttons has a
 * Click handler attached.
 */
using System.Windows;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Interaction logic for PWPrzychodWewnetrzny.xaml
    /// </summary>
    public partial class PWPrzychódWewnętrzny : Window
    {
        public PWPrzychódWewnętrzny()
        {
            InitializeComponent();
        }
    }
}

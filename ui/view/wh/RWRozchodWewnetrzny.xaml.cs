/*
 * Code-behind for the RW window. It only loads the XAML layout, and none of its buttons has a
 * Click handler attached.
 */
using System.Windows;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Interaction logic for RWRozchodWewnetrzny.xaml
    /// </summary>
    public partial class RWRozchódWewnętrzny : Window
    {
        public RWRozchódWewnętrzny()
        {
            InitializeComponent();
        }
    }
}

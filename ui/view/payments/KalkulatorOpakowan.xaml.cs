/*
 * Code-behind for a window that only loads its XAML layout and has no logic of its own.
 */
namespace pl.com.lanvilia.merp.ui.view.payments
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for KalkulatorOpakowan.xaml
    /// </summary>
    public partial class KalkulatorOpakowan : Window
    {
        public KalkulatorOpakowan()
        {
            InitializeComponent();
        }
    }

}

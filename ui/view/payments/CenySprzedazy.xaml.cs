/*
 * Code-behind for a WPF window. The constructor only loads the window's layout from its XAML
 * through InitializeComponent and adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.payments
{
    /// <summary>
    /// Interaction logic for CenySprzedazy.xaml
    /// </summary>
    public partial class CenySprzedazy : Window
    {
        #region Public Constructors
        public CenySprzedazy()
        {
            InitializeComponent();
        }
        #endregion Public Constructors
    }
}

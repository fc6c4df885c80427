/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.payments
{
    public partial class RozliczZbiorczoRozrachunki : UserControl
    {
        public RozliczZbiorczoRozrachunki()
        {
            InitializeComponent();
        }
    }
}

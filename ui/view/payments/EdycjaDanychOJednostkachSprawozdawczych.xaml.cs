/*
 * Code-behind for a WPF window with no logic of its own. The constructor loads the XAML-defined
 * layout, and all content and behaviour come from that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.payments
{
    /// <summary>
    /// Interaction logic for EdycjaDanychOJednostkachSprawozdawczych.xaml
    /// </summary>
    public partial class EdycjaDanychOJednostkachSprawozdawczych : Window
    {
        #region Public Constructors
        public EdycjaDanychOJednostkachSprawozdawczych()
        {
            InitializeComponent();           
        }
        #endregion Public Constructors
    }
}

using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.interfaces.windows
{
    /// <summary>
    /// Widok opcji programu (Menu → Opcje).
    /// </summary>
    public class Opcje : UserControl
    {
    }
}

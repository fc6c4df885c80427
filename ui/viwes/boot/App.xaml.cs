/*
 * Exposes the project's string resource named style as a static property, so any code can read it
 * through App without an instance.
 */
using System.Windows;
using System.Windows.Markup;
using pl.com.lanvilia.merp.ui.viwes.boot.Properties;

namespace pl.com.lanvilia.merp.ui.viwes.boot {
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application {
        
        public static string style { get { return global::pl.com.lanvilia.merp.ui.viwes.boot.Properties.Resources.style; } }
    }
}

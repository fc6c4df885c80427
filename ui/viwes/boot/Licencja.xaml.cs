/*
 * A licence window with an empty layout; constructing it also loads log4net settings from the
 * application configuration through XmlConfigurator.
 */
using System.Windows;
using System.Windows.Controls;
using pl.com.lanvilia.merp.ui.view.helper;
using pl.com.lanvilia.merp.ui.view.interfaces.windows;

namespace pl.com.lanvilia.merp.ui.viwes.boot
{
    /// <summary>
    /// Logika interakcji dla klasy Licencja.xaml
    /// </summary>
    public partial class Licencja : Window
    {
        public Licencja() {
            InitializeComponent();
            log4net.Config.XmlConfigurator.Configure();
        }
    }
}

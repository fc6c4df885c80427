using System;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.viwes.map
{
    /// <summary>
    /// Trasa na mapie: z miejsca "from" (albo z punktu latitude/longitude, jeśli podany) do miejsca "to".
    /// </summary>
    public partial class Map : Window
    {
        private const string RouteUrl = "https://www.openstreetmap.org/directions?from={0}&to={1}";

        public Map(string from, string to, string latitude = null, string longitude = null)
        {
            InitializeComponent();
            if (!String.IsNullOrEmpty(latitude) && !String.IsNullOrEmpty(longitude))
                from = latitude.Replace(',', '.') + "," + longitude.Replace(',', '.');
            webBrowser.Navigate(new Uri(String.Format(RouteUrl, Uri.EscapeDataString(from ?? ""), Uri.EscapeDataString(to ?? ""))));
        }
    }
}

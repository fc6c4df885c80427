/*
 * Main application window shown after a successful login. Its menu items either put a newly
 * created user control into Grid1 through generateView, or open a separate window. The debugMode
 * flag received from the login window is passed to most views and windows. Every click builds a
 * fresh view, so the previous view and its state are dropped. Items that only clear Grid1 leave
 * the content area empty, and the licence item shows fixed text in a message box.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using pl.com.lanvilia.merp.ui.view.crm;
using pl.com.lanvilia.merp.ui.view.interfaces.windows;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.view.sale;
using pl.com.lanvilia.merp.ui.view.wh;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.view.payments;

namespace pl.com.lanvilia.merp.ui.viwes.boot
{
    /// <summary>
    /// Logika interakcji dla klasy Menu.xaml
    /// </summary>
    public partial class Menu : Window {
        /// <summary>
        /// Set once in the constructor and then passed to each view or window constructor that
        /// takes a debug flag.
        /// </summary>
        private bool debugMode;
        /// <summary>
        /// Holds the single open user administration window; it is reset to null when that window
        /// closes.
        /// </summary>
        private Uzytkownicy uzytkownicyOkno;

        public Menu([Optional]bool debugMode) {
            this.debugMode = debugMode;
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the window's entire content, including the menu bar and Grid1, with the given
        /// control.
        /// </summary>
        public void Navigate(UserControl nextPage) {
            this.Content = nextPage;
        }

        private void MenuItemPlatnosci_OnClick(object sender, RoutedEventArgs e) {
            // Fills Grid1 directly, without the minimum size that generateView sets.
            RozliczZKontrah rozliczZKontrah = new RozliczZKontrah(debugMode);
            Grid1.Children.Clear();
            Grid1.Children.Add(rozliczZKontrah);

        }

        private void MenuItemRozliczenia_OnClick(object sender, RoutedEventArgs e) {
            Grid1.Children.Clear();
        }

        private void MenuItemZakupFaktura_OnClick(object sender, RoutedEventArgs e) {
            // Uses the same view class as the sales invoice item; the buy transaction kind makes
            // it a purchase register, and both items pass invoice kind fv.
            DokumentySprzedazy dokumentySprzedazy = new DokumentySprzedazy(registryInvoiceKind.fv, registryTransactionKind.buy, debugMode);
            generateView(dokumentySprzedazy);
            
        }

        private void MenuItemFakturaKorygująca_OnClick(object sender, RoutedEventArgs e) {
            var dokumentySprzedazy = new DokumentySprzedazy(registryInvoiceKind.fk, registryTransactionKind.sale, debugMode);
            generateView(dokumentySprzedazy);
        }

        private void MenuItemNotaKorygująca_OnClick(object sender, RoutedEventArgs e) {
            Grid1.Children.Clear();
        }

        private void MenuItemParagon_OnClick(object sender, RoutedEventArgs e) {
            Grid1.Children.Clear();
        }

        private void MenuItemZamówienieOdKlientów_OnClick(object sender, RoutedEventArgs e) {
            // Builds the same contractor list view as MenuItemKontrahenci_OnClick.
            Kontrahenci kontrahenci = new Kontrahenci(debugMode: debugMode);
            generateView(kontrahenci);
        }

        private void MenuItemSprzedazFaktura_OnClick(object sender, RoutedEventArgs e) {
            var dokumentySprzedazy = new DokumentySprzedazy(registryInvoiceKind.fv, registryTransactionKind.sale, debugMode);
            generateView(dokumentySprzedazy);
        }

        private void MenuItemZakupFakturaKorygująca_OnClick(object sender, RoutedEventArgs e) {
            var dokumentySprzedazy = new DokumentySprzedazy(registryInvoiceKind.fk, registryTransactionKind.buy, debugMode);
            generateView(dokumentySprzedazy);
        }

        private void MenuItemZakupNotaKorygująca_OnClick(object sender, RoutedEventArgs e) {
            Grid1.Children.Clear();
        }

        private void MenuItemPZ_OnClick(object sender, RoutedEventArgs e) {
            // Opens a separate window in add mode for a PZ document with a null third argument;
            // each click opens another window, unlike the single-instance administration window.
            PzPrzyjecieMagazynow pzPrzyjecie = new PzPrzyjecieMagazynow(Helper.Enum.WarehouseDocument.Pz, Helper.Enum.WindowTypes.Add, null, debugMode);
            pzPrzyjecie.Show();
        }

        private void MenuItemWZ_OnClick(object sender, RoutedEventArgs e) {
            // Same window class as the PZ item, switched to a WZ document by its first argument.
            PzPrzyjecieMagazynow pzPrzyjecie = new PzPrzyjecieMagazynow(Helper.Enum.WarehouseDocument.Wz, Helper.Enum.WindowTypes.Add, null, debugMode);
            pzPrzyjecie.Show();
        }

        private void MenuItemKontakt_OnClick(object sender, RoutedEventArgs e) {
            Grid1.Children.Clear();
        }

        private void MenuItemOpcje_OnClick(object sender, RoutedEventArgs e) {
            // Opcje takes no debug flag and is placed in Grid1 directly, without generateView.
            Opcje opcje = new Opcje();
            Grid1.Children.Clear();
            Grid1.Children.Add(opcje);
        }

        private void MenuItemKontrahenci_OnClick(object sender, RoutedEventArgs e) {
            Kontrahenci kontrahenci = new Kontrahenci(debugMode: debugMode);
            generateView(kontrahenci);
        }

        private void MenuItemTowary_OnClick(object sender, RoutedEventArgs e) {
            // TowaryIUslugi, TowaryWMagazynie and Magazyny each take null as their first argument
            // plus the debug flag.
            TowaryIUslugi towaryIUslugi = new TowaryIUslugi(null, debugMode);
            generateView(towaryIUslugi);
        }

        private void MenuItemTowaryWMagazynie_OnClick(object sender, RoutedEventArgs e) {
            TowaryWMagazynie towaryWMagazynie = new TowaryWMagazynie(null, debugMode);
            generateView(towaryWMagazynie);
        }

        private void MenuItemMagazyny_OnClick(object sender, RoutedEventArgs e) {
            Magazyny magazyny = new Magazyny(null, debugMode);
            generateView(magazyny);
        }

        private void MenuItemDokumentyMagazynowe_OnClick(object sender, RoutedEventArgs e) {
            DokumentyMagazynowe dokumentyMagazynowe = new DokumentyMagazynowe(debugMode);
            generateView(dokumentyMagazynowe);
        }

        private void MenuItemZamowieniaDoDostawcow_OnClick(object sender, RoutedEventArgs e) {
            // The two order views take no constructor arguments, so they do not receive debugMode.
            ZamowieniaDoDostawcow zamowieniaDoDostawcow = new ZamowieniaDoDostawcow();
            generateView(zamowieniaDoDostawcow);
        }

        private void MenuItemZamowieniaDoKlientow_OnClick(object sender, RoutedEventArgs e) {
            ZamowieniaDoKlientow zamowieniaDoKlientow = new ZamowieniaDoKlientow();
            generateView(zamowieniaDoKlientow);
        }

        private void MenuItemGrupyTowarow_OnClick(object sender, RoutedEventArgs e) {
            GrupyTowarow grupyTowarow = new GrupyTowarow(debugMode);
            generateView(grupyTowarow);
        }

        private void MenuItemRozliczZbiorczoRozrachunki_OnClick(object sender, RoutedEventArgs e) {

        }

        private void MenuItemRozrachunkiWgKontrachentow_OnClick(object sender, RoutedEventArgs e) {
            // Shows the same RozliczZKontrah view as MenuItemPlatnosci_OnClick, but goes through
            // generateView, which also sets the minimum window size.
            RozliczZKontrah rozliczZKontrah = new RozliczZKontrah(debugMode);
            generateView(rozliczZKontrah);
        }

        private void MenuItemRozliczZobowiązanie_OnClick(object sender, RoutedEventArgs e) {

        }
        private void MenuItem_OnClick(object sender, RoutedEventArgs e) {
            RozliczZbiorczoRozrachunki rozliczZbiorczoRozrachunki = new RozliczZbiorczoRozrachunki();
            generateView(rozliczZbiorczoRozrachunki);
        }

        private void MenuItemPanelAdministracyjny_OnClick(object sender, RoutedEventArgs e) {
            // Reuses the open window if there is one, otherwise creates it. Clearing the field on
            // Closing means a closed window, which WPF cannot show again, is never reused.
            if (uzytkownicyOkno == null) {
                uzytkownicyOkno = new Uzytkownicy();
                uzytkownicyOkno.Closing += (s, ee) => {
                    uzytkownicyOkno = null;
                };
            }
            uzytkownicyOkno.Show();
            uzytkownicyOkno.Activate();
        }

        private void MenuItemLicencja_OnClick(object sender, RoutedEventArgs e) {
            // The licence details are fixed text in this call; nothing is read from the Licencja
            // window, a file or a server.
            MessageBox.Show("\r\n            Informacje licencyjne:\r\n            Licencja udzielona dla: Przykładowy Klient Sp. z o.o.\r\n            Termin licencji: nieoznaczony\r\n            Obszar eksploatacji: nieograniczony\r\n            Producent: Lanvilia Sp. z o.o.\r\n            ");
        }

        /// <summary>
        /// Sets a minimum window size of 950 wide by 270 high before swapping views. The window
        /// opens at 1000 by 600, so this only stops it being shrunk below that size, and the limit
        /// stays in place for all later views.
        /// </summary>
        private void generateView(UserControl newView) {
            this.MinHeight = 270d;
            this.MinWidth = 950d;
            // Clearing first keeps at most one view in Grid1; the old view is dropped with
            // whatever it held.
            Grid1.Children.Clear();
            Grid1.Children.Add(newView);
        }
    }
}

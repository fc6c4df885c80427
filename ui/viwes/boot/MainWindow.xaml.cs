/*
 * Developer start window that opens other windows. The constructor configures log4net, logs
 * start-up, opens a Logowanie window with debug off and closes itself, so the application ends with
 * its last window. Each handler keeps at most one instance of its window in a field. It creates the
 * window when the field is null, clears the field when that window starts closing, and otherwise
 * shows and activates the existing one. The Logowanie button passes the debug check box state,
 * which is read only when a new login window is created.
 */
using System.Windows;
using System.Windows.Controls;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.view.helper;
using pl.com.lanvilia.merp.ui.view.payments;
using pl.com.lanvilia.merp.ui.view.wh;
using pl.com.lanvilia.merp.ui.view.interfaces.windows;
using pl.com.lanvilia.merp.ui.viwes.map;
using pl.com.lanvilia.merp.ui.view.crm;
using log4net;
namespace pl.com.lanvilia.merp.ui.viwes.boot
{
    /// <summary>
    /// Logika interakcji dla klasy MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
        private Map _mapWindow;
        private Kontrahent kontrahentOkno;
        private Ceny cenyOkno;
        private DokumentySprzedazy dokumentySprzedazyOkno;
        private FakturaVat fakturaVatOkno;
        private GrupyTowarow grupyTowarowOkno;
        private Magazyn magazynOkno;
        private PzPrzyjecieMagazynow pzPrzyjecieMagazynowOkno;
        private Towar towarOkno;
        private TowaryIUslugi towaryIUslugiOkno;
        private Logowanie logowanieOkno;
        private Uzytkownicy uzytkownicyOkno;
        /// <summary>
        /// Logger named after MainWindow, found through reflection on the declaring type of the
        /// method running the static initializer.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        public MainWindow() {
            InitializeComponent();
            // Runs before the first log call, so the Debug message below goes to the configured
            // appenders.
            log4net.Config.XmlConfigurator.Configure();
            log.Debug("Application Startup...");
            // In a fresh instance the field is always null, so the constructor always creates a
            // new login window, with debug off regardless of the check box.
            if (logowanieOkno == null) {
                logowanieOkno = new Logowanie(false);
                // Clearing the field on Closing makes the next click create a new window rather
                // than call Show on a closed one, which WPF rejects with an exception.
                logowanieOkno.Closing += (s, ee) => {
                    logowanieOkno = null;
                };
            }
            logowanieOkno.Show();
            logowanieOkno.Activate();
            this.Close();
        }

        private void buttonKontrahenci_Click(object sender, RoutedEventArgs e) {
            // Opens a Map window with two fixed city names and two null arguments, reusing it
            // while it stays open.
            if (_mapWindow == null) {
                _mapWindow = new Map("łódź", "warszawa", null, null);
                _mapWindow.Closing += (s, ee) => {
                    _mapWindow = null;
                };
            }
            _mapWindow.Show();
            _mapWindow.Activate();
        }

        private void buttonKontrahent_Click(object sender, RoutedEventArgs e) {
            // Shares cenyOkno with buttonDokumentySprzedazy_Click, so either button brings up the
            // same single Ceny window.
            if (cenyOkno == null) {
                cenyOkno = new Ceny();
                cenyOkno.Closing += (s, ee) => {
                    cenyOkno = null;
                };
            }
            cenyOkno.Show();
            cenyOkno.Activate();
        }

        private void buttonDokumentySprzedazy_Click(object sender, RoutedEventArgs e) {
            if (cenyOkno == null) {
                cenyOkno = new Ceny();
                cenyOkno.Closing += (s, ee) => {
                    cenyOkno = null;
                };
            }
            cenyOkno.Show();
            cenyOkno.Activate();
        }

        private void buttonFakturaVat_Click(object sender, RoutedEventArgs e) {
            // Same single-instance pattern as the other handlers, applied to the FakturaVat
            // window.
            if (fakturaVatOkno == null) {
                fakturaVatOkno = new FakturaVat();
                fakturaVatOkno.Closing += (s, ee) => {
                    fakturaVatOkno = null;
                };
            }
            fakturaVatOkno.Show();
            fakturaVatOkno.Activate();
        }

        private void buttonGrupyTowarowe_Click(object sender, RoutedEventArgs e) {

        }

        private void buttonMagazyn_Click(object sender, RoutedEventArgs e) {
            // Same single-instance pattern as the other handlers, applied to the Magazyn window.
            if (magazynOkno == null) {
                magazynOkno = new Magazyn();
                magazynOkno.Closing += (s, ee) => {
                    magazynOkno = null;
                };
            }
            magazynOkno.Show();
            magazynOkno.Activate();
        }

        private void buttonPzPrzyjecieMagazynowe_Click(object sender, RoutedEventArgs e) {

        }

        private void buttonWzWydanieMagazynowe_Click(object sender, RoutedEventArgs e) {

        }

        private void buttonTowar_Click(object sender, RoutedEventArgs e) {
            // Same single-instance pattern as the other handlers, applied to the Towar window.
            if (towarOkno == null) {
                towarOkno = new Towar();
                towarOkno.Closing += (s, ee) => {
                    towarOkno = null;
                };
            }
            towarOkno.Show();
            towarOkno.Activate();
        }

        private void buttonTowaryIUslugi_Click(object sender, RoutedEventArgs e) {

        }

        private void buttonLogowanie_Click(object sender, RoutedEventArgs e) {
            log.Debug("Application Startup...");
            // If a login window is already open, changing the check box has no effect on it,
            // because the flag is read only when the window is created.
            if (logowanieOkno == null) {
                // IsChecked is a nullable bool; the indeterminate state of the check box counts as
                // debug off.
                logowanieOkno = new Logowanie(debugMode: checkBoxDebugMode.IsChecked ?? false);
                logowanieOkno.Closing += (s, ee) => {
                    logowanieOkno = null;
                };
            }
            logowanieOkno.Show();
            logowanieOkno.Activate();
        }

        private void buttonMenu_Click(object sender, RoutedEventArgs e) {
            // Opens a single Uzytkownicy window, using the same create, reuse and clear-on-close
            // pattern as the other buttons.
            if (uzytkownicyOkno == null) {
                uzytkownicyOkno = new Uzytkownicy();
                uzytkownicyOkno.Closing += (s, ee) => {
                    uzytkownicyOkno = null;
                };
            }
            uzytkownicyOkno.Show();
            uzytkownicyOkno.Activate();
        }
    }
}

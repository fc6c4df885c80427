/*
 * Preview window that shows a list in dataGrid1 and prints the grid. Each public constructor sets
 * a title and the rows through the protected constructor, then adds its own text columns. Printing
 * starts by itself on the first activation and again on every click of the print button. Derived
 * windows such as WydrukStock reuse it the same way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.view
{
    /// <summary>
    /// Podgląd wydruku listy (siatka z wierszami) i wydruk przez okno drukowania.
    /// Okno drukuje przy pierwszym uaktywnieniu, a podgląd zostaje otwarty do zamknięcia.
    /// </summary>
    public partial class Wydruk : Window
    {
        /// <summary>
        /// Set on the first activation so the automatic print runs once per window.
        /// </summary>
        private bool printed;

        /// <summary>
        /// The rows are bound before any column exists; the columns come from the calling
        /// constructor, which runs after this one.
        /// </summary>
        protected Wydruk(string title, IEnumerable rows)
        {
            InitializeComponent();
            // The title is also the description of the print job in Drukuj.
            Title = title;
            dataGrid1.ItemsSource = rows;
            // Activated is raised every time the window regains focus, including after the print
            // dialog closes, which is why the handler checks printed.
            Activated += Wydruk_Activated;
        }

        public Wydruk(List<WarehouseGoods> goodses)
            : this("Towary i usługi", goodses)
        {
            AddColumn("Symbol", "symbol");
            AddColumn("Nazwa", "name");
            AddColumn("J.m.", "unitOfMeasure");
            AddColumn("Cena netto", "Price");
            AddColumn("Cena brutto", "PriceBrutto");
        }

        public Wydruk(List<RegistryInvoice> invoices)
            : this("Faktury", invoices)
        {
            AddColumn("Numer", "number");
            AddColumn("Data", "Date");
            AddColumn("Kontrahent", "Contractor");
            AddColumn("Netto", "NetPriceSum");
            AddColumn("Brutto", "NetPriceSumGross");
        }

        /// <summary>
        /// invoice.number is read before the base constructor runs, so invoice must not be null;
        /// the rows are the invoice's specifications.
        /// </summary>
        public Wydruk(RegistryInvoice invoice)
            : this("Faktura " + invoice.number, invoice.invoiceSpecifications)
        {
            AddColumn("Nazwa", "name");
            AddColumn("Ilość", "amount");
            AddColumn("J.m.", "unitOfMeasure");
            AddColumn("Cena netto", "netPrice");
            AddColumn("Wartość brutto", "grossValue");
        }

        protected void AddColumn(string header, string path)
        {
            // Each path is resolved against the row object, so it must match a property name on
            // that row type, including its case.
            dataGrid1.Columns.Add(new DataGridTextColumn { Header = header, Binding = new Binding(path) });
        }

        private void Wydruk_Activated(object sender, EventArgs e)
        {
            // Without this check, closing the modal print dialog would activate the window again
            // and open the dialog in a loop.
            if (printed) return;
            printed = true;
            Drukuj();
        }

        private void buttonDrukuj_Click(object sender, RoutedEventArgs e)
        {
            Drukuj();
        }

        private void Drukuj()
        {
            PrintDialog printDialog = new PrintDialog();
            // ShowDialog returns true only when the user confirms; on cancel or close nothing is
            // printed.
            if (printDialog.ShowDialog() == true)
            {
                // Forces measure and arrange so the grid is laid out with its rows before it is
                // rendered for printing.
                UpdateLayout();
                printDialog.PrintVisual(dataGrid1, Title);
            }
        }
    }
}

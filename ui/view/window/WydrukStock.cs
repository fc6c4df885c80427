/*
 * Stock printout built on Wydruk. The base constructor runs InitializeComponent and hooks the
 * one-time print, then six columns bound to WarehouseStock properties are added before the window
 * is shown, so the first print already includes them.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.view.window
{
    /// <summary>
    /// Wydruk stanów magazynowych (podgląd i wydruk jak w oknie Wydruk).
    /// </summary>
    public class WydrukStock : Wydruk
    {
        public WydrukStock(List<WarehouseStock> stocks)
            : base("Towary w magazynie", stocks)
        {
            AddColumn("Symbol", "Symbol");
            AddColumn("Nazwa", "Name");
            AddColumn("J.m.", "UnitOfMeasure");
            AddColumn("Ilość", "Amount");
            AddColumn("Cena netto", "Price");
            AddColumn("Cena brutto", "PriceBrutto");
        }
    }
}

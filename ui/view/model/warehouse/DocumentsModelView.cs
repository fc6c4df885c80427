/*
 * Keeps a document line's figures as strings for display. The constructor formats amount, price
 * and their product, and updateNetValue recomputes the product after the Amount or Price text has
 * changed.
 */
using System;
using System.Numerics;

namespace pl.com.lanvilia.merp.ui.view.model.warehouse
{
    public class DocumentsModelView
    {
        public Nullable<long> Id;
        public String Symbol { get; set; }
        public String Name { get; set; }
        public String Amount { get; set; }
        public String Price { get; set; }
        public String NetValue { get; set; }
  
        public DocumentsModelView(Nullable<long> id, String name, String symbol, double amount, Nullable<BigInteger> price)
        {
            this.Id = id;
            this.Name = name;
            this.Symbol = symbol;
            this.Amount = amount.ToString();
            this.Price = price.ToString();
            // A null price makes the product null, so both Price and NetValue become empty
            // strings. For example, amount 2 and price 15 give "30".
            this.NetValue = (amount * (double?)price).ToString();
        }

         public void updateNetValue()
        {
            this.NetValue = (Convert.ToDouble(Amount) * Convert.ToDouble(Price)).ToString();
        }


    }
}

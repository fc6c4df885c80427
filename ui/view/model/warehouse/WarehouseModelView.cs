/*
 * Presents a warehouse record as a display row. Besides the fields mapped from the record, it has
 * fields for position, address, phone, email and region, which the mapping leaves for callers to
 * set.
 */
using pl.com.lanvilia.merp.domain.model.warehouse;
using System;

namespace pl.com.lanvilia.merp.ui.view.model.warehouse
{
    public class WarehouseModelView
    {
        public Nullable<long> Id { get; set; }
        public Nullable<long> Lp { get; set; }
        public String Name { get; set; }
        public String Symbol { get; set; }
        public String Address { get; set; }
        public String Phone { get; set; }
        public String Email { get; set; }
        public String Region { get; set; }

        /// <summary>
        /// Creates a new view and leaves this instance untouched. Only Id, Name and Symbol are
        /// filled from the record, and Lp, Address, Phone, Email and Region stay null.
        /// </summary>
        public WarehouseModelView ToWarehouseModelView(WarehouseWarehouse wareHouseWarehouse)
        {
            WarehouseModelView view = new WarehouseModelView();
            view.Id = wareHouseWarehouse.id;
            view.Name = wareHouseWarehouse.name;
            // Symbol takes its value from the record's code field.
            view.Symbol = wareHouseWarehouse.code;
            return view;
        }

        /// <summary>
        /// Lets controls that display items through ToString show the warehouse name. It returns
        /// null when Name is unset.
        /// </summary>
        public override String ToString()
        {
            return this.Name;
        }
    }
}

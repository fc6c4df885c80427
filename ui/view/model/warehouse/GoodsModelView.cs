/*
 * Adapts a warehouse goods record for display by copying its id, name and symbol into view
 * properties. It also keeps the record itself, so the same record can be handed back unchanged.
 */
using pl.com.lanvilia.merp.domain.model.warehouse;
using System;
using System.Numerics;

namespace pl.com.lanvilia.merp.ui.view.model.warehouse
{
    public class GoodsModelView
    {
        public Nullable<long> Id { get; set; }
        public String Name { get; set; }
        public String Symbol { get; set; }
        public Nullable<BigInteger> Price { get; set; }
        public WarehouseGoods WarehouseGoods { get; set; }
        public String Region { get; set; }

        /// <summary>
        /// Builds a new view and ignores this instance's state, so it can be called on any
        /// placeholder instance. Price and Region stay null.
        /// </summary>
        public GoodsModelView ToGoodsModelView(WarehouseGoods wareHouseGoods)
        {
            GoodsModelView view = new GoodsModelView();
            view.Id = wareHouseGoods.id;
            view.Name = wareHouseGoods.name;
            view.Symbol = wareHouseGoods.symbol;
            view.WarehouseGoods = wareHouseGoods;
            return view;
        }

        /// <summary>
        /// Returns the kept record rather than one rebuilt from the view properties, so edits to
        /// Name or Symbol here do not reach it. It is null unless the view came from
        /// ToGoodsModelView.
        /// </summary>
        public WarehouseGoods ToWarehouseGoods()
        {
            return WarehouseGoods;
        }
    }
}

/*
 * Exposes one warehouse controller and one goods controller as a single bindable object for a
 * stock-picking view. Warehouse and stock properties pass straight through to
 * WarehousesController, and choosing a stock row also sets the selected goods on
 * GoodsesController. GetStocks fills the rows either from real stock or from bare goods and stamps
 * them with the price kind. It remembers its arguments so RefreshDataGrid can repeat the same
 * query, which means GetStocks must run before the first refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.controller.warehouse
{
    /// <summary>
    ///     Łączy listę magazynów ze stanami i listę towarów w jeden kontekst danych widoku.
    ///     Wybór magazynu i wiersza stanu trafia do kontrolera magazynów, towar wybranego
    ///     wiersza do kontrolera towarów.
    /// </summary>
    public class Connector : INotifyPropertyChanged
    {
        private WarehousesController warehousesController;
        private GoodsesController goodsesController;
        private corePriceKind.AlgebraicProduct priceKind;
        private WarehouseStock filter;
        private bool byWarehouse;

        public Connector(ref WarehousesController warehousesController, ref GoodsesController goodsesController, WarehouseWarehouse warehouse = null, corePriceKind.AlgebraicProduct priceKind = null)
        {
            this.warehousesController = warehousesController;
            this.goodsesController = goodsesController;
            this.priceKind = priceKind;
            // A null warehouse clears any earlier selection on the shared controller.
            this.warehousesController.SelectedWarehouse = warehouse;
        }

        #region Properties

        public List<WarehouseWarehouse> Warehouses
        {
            get { return warehousesController.Warehouses; }
        }

        public WarehouseWarehouse SelectedWarehouse
        {
            get { return warehousesController.SelectedWarehouse; }
            set { warehousesController.SelectedWarehouse = value; }
        }

        public List<WarehouseStock> Stocks
        {
            get { return warehousesController.Stocks; }
        }

        public WarehouseStock SelectedStock
        {
            get { return warehousesController.SelectedStock; }
            set
            {
                warehousesController.SelectedStock = value;
                // Clearing the stock row also clears the selected goods.
                goodsesController.SelectedGoods = value?.goods;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        ///     byWarehouse: stany magazynu z filtra; inaczej towary z filtra (np. same usługi)
        ///     jako wiersze bez stanu. Ceny wierszy wg rodzaju ceny kontrahenta.
        /// </summary>
        public void GetStocks(WarehouseStock filter, bool byWarehouse)
        {
            this.filter = filter;
            this.byWarehouse = byWarehouse;
            // In the stock path, WarehousesController.GetStocks calls SetOnlyId on this filter,
            // which changes the same object kept here for RefreshDataGrid.
            if (byWarehouse)
                warehousesController.GetStocks(filter);
            else if (goodsesController.GetGoodses(filter.goods))
                warehousesController.Stocks = goodsesController.Goodses.Select(g => new WarehouseStock { goods = g }).ToList();
            // If the goods lookup fails, Stocks keeps its previous rows, and those rows still get
            // the price kind. Every row gets the same price kind, which may be null.
            foreach (var stock in warehousesController.Stocks)
                stock.PriceKind = priceKind;
            // Raising the change lets bindings on Stocks pick up the new list.
            OnPropertyChanged("Stocks");
        }

        public void RefreshDataGrid(DataGrid dataGrid)
        {
            GetStocks(filter, byWarehouse);
            // The grid is bound to the list GetStocks has just produced.
            dataGrid.ItemsSource = Stocks;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [Annotations.NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}

/*
 * Lists warehouse goods for a browsing window and filters them by a typed prefix. The constructor
 * loads the full list at once; each successful load replaces the displayed list and keeps a
 * separate copy that Search always filters from, so repeated searches never narrow an already
 * filtered result. The selected Find option decides whether the name or the symbol is matched.
 */
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.controller.warehouse
{
    public class GoodsesController
    {
        private IRestHelper restHelper;
        private IGoodsesHelper goodsesHelper;
        private long? id;
        WarehouseGoods selectedGoods = new WarehouseGoods();
        /// <summary>
        /// Options for the search field; Search compares SelectedFind against these exact strings,
        /// so renaming one disables its filter.
        /// </summary>
        private List<string> find = new List<string>() { "Symbol", "Nazwa" };
        private string selectedFind;
        /// <summary>
        /// Unfiltered copy of the last successful load; Search reads only this list.
        /// </summary>
        private List<WarehouseGoods> constantGoodses = new List<WarehouseGoods>();
        private List<WarehouseGoods> goodses = new List<WarehouseGoods>();
        public GoodsesController(IRestHelper restHelper,IGoodsesHelper goodsesHelper)
        {
            this.restHelper = restHelper;
            this.goodsesHelper = goodsesHelper;
            GetGoodses();
        }
        public WarehouseGoods SelectedGoods
        {
            get
            {
                return selectedGoods;
            }
            set
            {
                selectedGoods = value;
            }
        }
        public List<string> Find
        {
            get
            {
                return find;
            }
            set
            {
                find = value;
            }
        }
        public string SelectedFind
        {
            get
            {
                return selectedFind;
            }
            set
            {
                selectedFind = value;
            }
        }
        public List<WarehouseGoods> Goodses
        {
            get
            {
                return goodses;
            }
        }
        /// <summary>
        /// Sends the given item, or an empty one when none is passed, to the goods query; on
        /// failure both lists keep their previous contents.
        /// </summary>
        public Boolean GetGoodses(WarehouseGoods goods = null)
        {
            try
            {
                var response = goodsesHelper.GetBlWarehouseGiveMeGoodses(goods != null ? goods : new WarehouseGoods());
                if (restHelper.CheckRequest<List<WarehouseGoods>>(response))
                {
                    goodses = (List<WarehouseGoods>)response;
                    // A new list holding the same item references, so later reassignment of
                    // goodses leaves this copy intact.
                    constantGoodses = new List<WarehouseGoods>(goodses);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }
        /// <summary>
        /// Reloads and rebinds the grid; if the load fails the grid gets the previously loaded
        /// list.
        /// </summary>
        public void RefreshDataGrid(DataGrid dataGrid)
        {
            this.GetGoodses();
            dataGrid.ItemsSource = this.goodses;
        }
        /// <summary>
        /// Returns the unfiltered list when the filter is empty; with no recognised Find option
        /// selected, nothing matches and the result is empty.
        /// </summary>
        public List<WarehouseGoods> Search(String textFilter)
        {
            goodses = new List<WarehouseGoods>();
            if (String.IsNullOrEmpty(textFilter))
                return constantGoodses;
    
            foreach (WarehouseGoods goods in constantGoodses)
            {
                if (selectedFind == "Nazwa")
                {
                    // The length check keeps Substring from throwing when the filter is longer
                    // than the name.
                    if (textFilter.Length <= goods.name.Length)
                    {
                        // Case-insensitive prefix match: filter "ab" matches a name "Abc" but not
                        // "cab".
                        if (textFilter.ToLower() == goods.name.Substring(0, textFilter.Length).ToLower())
                        {
                            goodses.Add(goods);
                        }
                    }
                }
                else if (selectedFind == "Symbol")
                {
                    if (textFilter.Length <= goods.symbol.Length)
                    {
                        if (textFilter.ToLower() == goods.symbol.Substring(0, textFilter.Length).ToLower())
                        {
                            goodses.Add(goods);
                        }
                    }
                }
            }
            return goodses;

        }

    }
}

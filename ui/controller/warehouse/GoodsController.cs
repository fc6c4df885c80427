/*
 * Loads, edits and saves a single warehouse goods item together with its price list, for a window
 * whose mode (add, change, show, remove, help) is fixed at construction. The constructor fills the
 * choice lists from the session cache, sets default VAT rate and unit of measure, and for any mode
 * other than Add fetches the item by id and hands its prices to a PriceController. The price text
 * and the RecalculatePrice results are kept in fields, and the PriceController collection is
 * copied back into WarehouseGoods.prices before GoodsDo sends the item to the REST helper.
 * Failures are written to the console and reported as false rather than thrown.
 */
using pl.com.lanvilia.merp.domain.model.core;
using static pl.com.lanvilia.merp.domain.model.core.corePaymentForm;
using static pl.com.lanvilia.merp.domain.model.core.coreUnitOfMeasure;
using static pl.com.lanvilia.merp.domain.model.core.coreCurrency;
using static pl.com.lanvilia.merp.domain.model.core.coreVatRate;
using static pl.com.lanvilia.merp.domain.model.warehouse.warehouseAssortmentGroup;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.cache;
using pl.com.lanvilia.merp.ui.controller.core;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Numerics;
namespace pl.com.lanvilia.merp.ui.controller.warehouse
{
    public class GoodsController
    {
        private IRestHelper restHelper;
        private IGoodsHelper goodsHelper;
        private PriceController priceController;
        private IPriceHelper priceHelper;
        private long? id;
        private Helper.Enum.WindowTypes WindowType;
        /// <summary>
        /// Text forms of the two derived prices, set by RecalculatePrice from detPrice and
        /// hurtPrice.
        /// </summary>
        private String detPriceNetto;
        private String hurtPriceNetto;
        /// <summary>
        /// Price typed for the registration price; GoodsDo parses it as a BigInteger, so it must
        /// hold digits only.
        /// </summary>
        private String price;
        private long? detPrice;
        private long? hurtPrice;
        /// <summary>
        /// Derived sale price entries built by RecalculatePrice and passed to the PriceController.
        /// </summary>
        private CorePrice coreDetPrice;
        private CorePrice coreHurtPrice;
        public List<coreVatRate.AlgebraicProduct> EnumVatRates {get;set;} 
        public List<coreUnitOfMeasure.AlgebraicProduct> EnumUnitOfMeasures { get; set; }
        public List<coreCurrency.AlgebraicProduct> EnumCurrencies { get; set; } 
        public List<corePaymentForm.AlgebraicProduct> EnumPaymentForms { get; set; } 
        public List<warehouseAssortmentGroup.AlgebraicProduct> EnumAssortmentGroups {get;set;} 
        /// <summary>
        /// Reads and writes WarehouseGoods directly, so it works only after the constructor has
        /// assigned WarehouseGoods; if the item is replaced by a fetched one, this returns the
        /// fetched item's rate.
        /// </summary>
        public coreVatRate.AlgebraicProduct EnumSelectedVatRate {
            get
            {
                return this.WarehouseGoods.saleVatRate;
            }
            set
            {
                this.WarehouseGoods.saleVatRate = value;
            }
        }
        public coreUnitOfMeasure.AlgebraicProduct EnumSelectedUnitOfMeasure
        {
            get
            {
                return this.WarehouseGoods.unitOfMeasure;
            }
            set
            {
                this.WarehouseGoods.unitOfMeasure = value;
            }
        }
        public warehouseAssortmentGroup.AlgebraicProduct EnumSelectedUAssortmentGroup
        {
            get
            {
                return this.WarehouseGoods.assortmentGroup;
            }
            set
            {
                this.WarehouseGoods.assortmentGroup = value;
            }
        }
        public WarehouseGoods WarehouseGoods
        {
            get;set;
        }
        public PriceController PriceController {
            get
            {
                return this.priceController;
            }
            set
            {
                this.priceController = value;
            }
        }
        public string DetPriceNetto {
            get
            {
                return detPriceNetto;
            }
            set
            {
                detPriceNetto = value;
            }
        }
        public string HurtPriceNetto
        {
            get
            {
                return hurtPriceNetto;
            }
            set
            {
                hurtPriceNetto = value;
            }
        }
        public string Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }
        private bool recalculate = false;
     
        /// <summary>
        /// The PriceController is created before the goods item so that the later SetCollection
        /// call has a target; the outer catch means a failed constructor still yields an object,
        /// possibly with null choice lists.
        /// </summary>
        public GoodsController(IRestHelper restHelper,IGoodsHelper goodsHelper,Helper.Enum.WindowTypes WindowType, long? id = null)
        {
            try
            {
                this.id = id;
                this.restHelper = restHelper;
                this.goodsHelper = goodsHelper;
                this.WindowType = WindowType;
                priceHelper = new PriceRestHelper(restHelper);
                priceController = new PriceController(this.restHelper, this.priceHelper);
                
                    // Starts from an empty item so the default VAT rate and unit below have
                    // somewhere to go in Add mode.
                    this.WarehouseGoods = new WarehouseGoods
                    {
                        areGoods = false
                };
                 try
                { 
                    EnumVatRates = Cache.SessionCache["coreVatRate"] as List<coreVatRate.AlgebraicProduct>; 
                    EnumAssortmentGroups = Cache.SessionCache["warehouseAssortmentGroup"] as List<warehouseAssortmentGroup.AlgebraicProduct>; 
                    EnumCurrencies = Cache.SessionCache["coreCurrency"] as List<coreCurrency.AlgebraicProduct>; 
                    EnumPaymentForms = Cache.SessionCache["corePaymentForm"] as List<corePaymentForm.AlgebraicProduct>;
                    EnumUnitOfMeasures = Cache.SessionCache["coreUnitOfMeasure"] as List<coreUnitOfMeasure.AlgebraicProduct>; 
                    // Takes the first cached rate whose value equals 23; if none exists, indexing
                    // [0] throws, the inner catch logs it and the unit of measure below stays
                    // unset.
                    this.WarehouseGoods.saleVatRate = EnumVatRates.Where(v => v.value == 23).ToList()[0];
                    this.WarehouseGoods.unitOfMeasure = EnumUnitOfMeasures.Where(v => v.name == "szt").ToList()[0];
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
                // Every mode except Add loads the existing item, which replaces the defaults set
                // above.
                if (this.WindowType != Helper.Enum.WindowTypes.Add)
                {
                    var response = goodsHelper.GetBlWarehouseGiveMeGoods(id);
                    if (restHelper.CheckRequest<WarehouseGoods>(response))
                    {
                        this.WarehouseGoods = (WarehouseGoods)response;
                        // Shows the first registration-type price of the loaded item as the
                        // editable price text.
                        price = new CorePrice().ReturnPrice(this.WarehouseGoods.prices, corePriceType.registration)[0].price.ToString();
                    }
                    // Runs even when the response check fails, in which case the controller gets
                    // the prices of the empty default item.
                    priceController.SetCollection(this.WarehouseGoods.prices);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
        /// <summary>
        /// Runs the window's action and reports success; Show, Help and any other mode do nothing
        /// and return false, and a non-numeric price makes BigInteger.Parse throw, which the catch
        /// turns into false.
        /// </summary>
        public bool GoodsDo()
        {
            try
            {
                if (this.WindowType == Helper.Enum.WindowTypes.Add)
                {
                    // A price never entered in Add mode is saved as a zero registration price.
                    if (price == null)
                        price = "0";
                    CorePrice temp = new CorePrice
                    {
                        priceKind = priceController.GetPriceKind("spec"),
                        currency = null,
                        price = BigInteger.Parse(this.price),
                        priceType = corePriceType.registration
                    };
                    priceController.AddOrUpdatePrice(temp);
                    // The item's own list is emptied and then replaced by the controller's
                    // collection, so the request carries exactly what the PriceController holds.
                    WarehouseGoods.prices.Clear();
                    WarehouseGoods.prices = priceController.GetCollection();
                    return restHelper.CheckRequest<WarehouseGoods>(goodsHelper.AddBlWarehouseCreateGoods(WarehouseGoods));
                }
                else if (this.WindowType == Helper.Enum.WindowTypes.Change)
                {
                    // Change mode edits the item's first existing registration price in place
                    // rather than creating a new one; with no registration price, [0] throws and
                    // the method returns false.
                    CorePrice temp = new CorePrice().ReturnPrice(this.WarehouseGoods.prices, corePriceType.registration)[0];
                    temp.price = BigInteger.Parse(this.price);
                    priceController.AddOrUpdatePrice(temp);
                    WarehouseGoods.prices.Clear();
                    WarehouseGoods.prices = priceController.GetCollection();
                    return restHelper.CheckRequest<WarehouseGoods>(goodsHelper.ChangeBlWarehouseChangeGoods(WarehouseGoods));
                }
                else if (this.WindowType == Helper.Enum.WindowTypes.Show)
                {
                    return false;
                }
                else if (this.WindowType == Helper.Enum.WindowTypes.Remove)
                {
                    // Removal uses only the id passed to the constructor, not the edited item.
                    return restHelper.CheckRequest<WarehouseGoods>(goodsHelper.DeleteBlWarehouseRemoveGoods(this.id));
                }
                else if (this.WindowType == Helper.Enum.WindowTypes.Help)
                {
                    return false;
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
        /// Entries with an id are sent as changes and entries without one as new prices, one
        /// request per entry.
        /// </summary>
        public void SavePrices(List<CorePrice> prices)
        {
            foreach (CorePrice corePrice in prices)
            {
                if (corePrice.id != null)
                    priceHelper.ChangeBlWarehouseChangePrice(corePrice);
                else
                    priceHelper.AddBlWarehouseCreatePrice(corePrice);
            }
        }
        /// <summary>
        /// Entries without an id are skipped, since there is nothing to delete by id.
        /// </summary>
        public void RemovePrices(List<CorePrice> pricesRemoved)
        {
            foreach(var corePrice in pricesRemoved)
                if (corePrice.id != null)
                    priceHelper.DeleteBlWarehouseRemovePrice(corePrice.id);
        }
        /// <summary>
        /// Derives the two sale prices from a whole-number price text: the first adds 20 percent,
        /// the second takes 5 percent off the first, each with the fraction truncated by the cast
        /// to long. Example: "1000" gives 1000 + 200 = 1200 and 1200 − 60 = 1140; "7" gives 7 + 1 =
        /// 8 (1.4 truncated) and 8 − 0 = 8 (0.4 truncated).
        /// </summary>
        public void RecalculatePrice(string price = null)
        {
            if (!String.IsNullOrEmpty(price) && long.TryParse(price, out _))
            {
                long? nettoPriceSpec = Convert.ToInt64(price);
                if (!String.IsNullOrEmpty(price))
                    nettoPriceSpec = Convert.ToInt64(price);
                // Multiplying a long? by a double yields a double?, so the casts below are needed
                // to return to whole numbers.
                double? detPriceTemp = nettoPriceSpec * (0.2);

                detPrice = nettoPriceSpec + (long)detPriceTemp;

                double? hurtPriceTemp = detPrice * (0.05);

                hurtPrice = detPrice - (long)hurtPriceTemp;

                detPriceNetto = detPrice.ToString();

                hurtPriceNetto = hurtPrice.ToString();


                // Each entry reuses the id of the item's existing price of the same kind, so
                // AddOrUpdatePrice can update that price instead of adding a second one.
                coreDetPrice = new CorePrice
                {
                    priceKind = priceController.GetPriceKind("det"),
                    currency = null,
                    price = BigInteger.Parse(detPriceNetto),
                    priceType = corePriceType.sale,
                    id = priceController.GetPrice(WarehouseGoods.prices, "det").id,
                    PriceVat = (double?)this.EnumSelectedVatRate.value
                };

                coreHurtPrice = new CorePrice
                {
                    priceKind = priceController.GetPriceKind("hurt"),
                    currency = null,
                    price = BigInteger.Parse(hurtPriceNetto),
                    priceType = corePriceType.sale,
                    id = priceController.GetPrice(WarehouseGoods.prices, "hurt").id,
                    PriceVat = (double?)this.EnumSelectedVatRate.value
                };

                // The registration price keeps the entered value unchanged; all three entries
                // carry the selected VAT rate's value.
                CorePrice coreSpecPrice = new CorePrice
                {
                    priceKind = priceController.GetPriceKind("spec"),
                    currency = null,
                    price = BigInteger.Parse(price),
                    priceType = corePriceType.registration,
                    id = priceController.GetPrice(WarehouseGoods.prices, "spec").id,
                    PriceVat = (double?)this.EnumSelectedVatRate.value
                };

                // Overrides the id with that of the item's registration price; if several exist,
                // the last one in the list wins.
                foreach(var priceTemp in WarehouseGoods.prices)
                {
                    if (Object.Equals(priceTemp.priceType, corePriceType.registration))
                      coreSpecPrice.id = priceTemp.id;
                }

                recalculate = true;
                // The controller is cleared first so that, after the three adds, its collection
                // holds exactly these three prices, which then replace the item's list.
                this.priceController.CorePrices.Clear();
                this.priceController.AddOrUpdatePrice(coreSpecPrice,true);
                this.priceController.AddOrUpdatePrice(this.coreDetPrice,true);
                this.priceController.AddOrUpdatePrice(this.coreHurtPrice,true);
                WarehouseGoods.prices.Clear();
                WarehouseGoods.prices = priceController.GetCollection();
            }
            else
            {
                // An empty or non-integer price leaves all prices untouched and only shows a
                // message box.
                MessageBox.Show("Uzupełnij cenę towaru."); 
            }
        }
    }
}

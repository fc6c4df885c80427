/*
 * Keeps a bindable collection of prices for the UI and the list of price kinds loaded from the
 * server, and calls the price helper for server-side reads, creates and deletes. The constructor
 * loads the price kinds once. The other methods either replace the local collection with server
 * data or edit it locally, but the delete calls never change it. Change notifications come from
 * the ObservableCollection itself and from the CorePrices setter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using static pl.com.lanvilia.merp.domain.model.core.corePriceKind;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;


namespace pl.com.lanvilia.merp.ui.controller.core
{
    public class PriceController : INotifyPropertyChanged
    {
        List<AlgebraicProduct> priceKinds = new List<AlgebraicProduct>();

        ObservableCollection<CorePrice> corePrices = new ObservableCollection<CorePrice>();

        public PriceController(IRestHelper restHelper, IPriceHelper priceHelper)
        {
            // Any exception from the helpers is only written to the console, so the controller is
            // still built, possibly with no price kinds.
            try
            {
                this.restHelper = restHelper;
                this.priceHelper = priceHelper;
                SetCollection(new List<CorePrice>());
                GetPriceKindsFromServer();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        IRestHelper restHelper { get; set; }
        IPriceHelper priceHelper { get; set; }

        public ObservableCollection<CorePrice> CorePrices
        {
            get => corePrices;
            set
            {
                corePrices = value;
                OnPropertyChanged("CorePrices");
            }
        }

        /// <summary>
        /// Creates three fixed price kinds on the server, each with a zero margin. The local
        /// priceKinds list is not refreshed afterwards.
        /// </summary>
        public void OnceSetPriceKind()
        {
            var price = new AlgebraicProduct
                            {
                                code = "ewid",
                                name = "cena ewidencyjna",
                                basePriceCode = "ewidencyjna",
                                basePriceMargin = 0
                            };
            priceHelper.AddBlWarehouseCreatePriceKind(price);
            price = new AlgebraicProduct
                        {
                            code = "detal",
                            name = "cena detaliczna",
                            basePriceCode = "zakupu",
                            basePriceMargin = 0
                        };
            priceHelper.AddBlWarehouseCreatePriceKind(price);
            price = new AlgebraicProduct
                        {
                            code = "hurt",
                            name = "cena hurtowa",
                            basePriceCode = "zakupu2",
                            basePriceMargin = 0
                        };

            priceHelper.AddBlWarehouseCreatePriceKind(price);
        }

        public void GetPrices()
        {
            var request = priceHelper.GetBlWarehouseGiveMePrices(new CorePrice());
            // The response is cast only after CheckRequest accepts it as a price list. On failure,
            // the current collection is kept.
            if (restHelper.CheckRequest<List<CorePrice>>(request))
            {
                SetCollection((List<CorePrice>)request);
            }
        }

        public CorePrice GetPrice(List<CorePrice> prices, string type)
        {
            // Returns the first price whose kind equals the kind looked up by code. If there is no
            // match it returns a new empty CorePrice, never null.
            foreach (CorePrice price in prices.Where(price => Equals(price.priceKind, GetPriceKind(type))))
            {
                return price;
            }
            return new CorePrice();
        }

        public void RemoveAllPrices()
        {
            // Only the server is changed. The local collection still holds the deleted prices.
            foreach (var price in CorePrices)
            {
                priceHelper.DeleteBlWarehouseRemovePrice(price.id);
            }
        }

        public void AddOrUpdatePrice(CorePrice price, bool recalculate = false)
        {
            if (price != null)
            {
                // Recalculated prices and prices of any type other than registration are always
                // appended, so those can repeat.
                if (recalculate)
                {
                    corePrices.Add(price);
                    return;
                }
                if (!Equals(price.priceType, corePriceType.registration))
                {
                    corePrices.Add(price);
                    return;
                }
                // Registration is kept as a single entry: if one exists, each registration entry
                // is replaced by the new price carrying the old id. With several entries, the one
                // instance fills them all and keeps the last one's id.
                if (ContainsPrice(corePriceType.registration))
                {
                    for (var index = 0; index < corePrices.Count; index++)
                        if (Equals(corePrices[index].priceType, price.priceType))
                            corePrices[index] = ReplaceValue(corePrices[index], price);
                }
                else
                {
                    corePrices.Add(price);
                }
            }
        }

        public void RemovePrice(CorePrice price)
        {
            priceHelper.DeleteBlWarehouseRemovePrice(price.id);
        }

        public List<AlgebraicProduct> GetPriceKinds(string code)
        {
            return priceKinds.Where(priceKind => Equals(priceKind.code, code)).ToList();
        }

        public AlgebraicProduct GetPriceKind(string code)
        {
            // Returns null when no kind has the code.
            return priceKinds.Where(priceKind => Equals(priceKind.code, code)).ToList().FirstOrDefault();
        }

        void GetPriceKindsFromServer()
        {
            var request = priceHelper.GetBlWarehouseGiveMePriceKinds(new AlgebraicProduct());
            if (restHelper.CheckRequest<List<AlgebraicProduct>>(request))
                priceKinds = (List<AlgebraicProduct>)request;
        }

        public void SetCollection(List<CorePrice> prices)
        {
            corePrices.Clear();
            foreach (var price in prices)
                corePrices.Add(price);
        }

        public List<CorePrice> GetCollection()
        {
            return corePrices.ToList();
        }

        bool ContainsPrice(corePriceType.AlgebraicSum type)
        {
            return corePrices.Any(cPrice => Equals(cPrice.priceType, type));
        }

        bool ContainsPrice(long? id)
        {
            return corePrices.Any(cPrice => Equals(cPrice.id, id));
        }

        /// <summary>
        /// Changes the passed-in modified price in place, not a copy.
        /// </summary>
        CorePrice ReplaceValue(CorePrice priceOriginal, CorePrice priceModified)
        {
            priceModified.id = priceOriginal.id;
            return priceModified;
        }

        public void ChageVatRate(double? value)
        {
            // Setting PriceVat on the items does not raise CollectionChanged, so the items are
            // cleared and added back to notify bound views.
            var tempCollection = corePrices.ToList();
            foreach (var corePrice in tempCollection)
                corePrice.PriceVat = value;
            corePrices.Clear();
            foreach (var corePrice in tempCollection)
                corePrices.Add(corePrice);
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [Annotations.NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied first, so a subscriber removed after the null check cannot
            // cause a null call.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}

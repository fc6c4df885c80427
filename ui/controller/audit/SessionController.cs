/*
 * Keeps lookup lists for the session (units of measure, VAT rates, currencies, payment forms,
 * price kinds, assortment groups, warehouse document types, invoice types and warehouse types) in
 * the shared Cache.SessionCache, fetched over REST through one chain of helpers built in the
 * constructor. The constructor loads only the keys the cache does not already hold, so later
 * instances reuse what an earlier one loaded, and then calls RunOnce. Each Update method fetches a
 * list with a freshly constructed query object and writes it to its cache key only when
 * restHelper.CheckRequest accepts the response. Each Get method reads that key back as a typed
 * list, falls back to an empty list when the read fails, and some filter the result by kind.
 * LoadData replays JSON requests from a local file through the same rest helper, putting the
 * session's uuid into the last one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows;
using System.IO;
using pl.com.lanvilia.merp.ui.cache;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.auth;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.view.model.crm;
using pl.com.lanvilia.merp.ui.view.model.registry;
using pl.com.lanvilia.merp.ui.view.model.warehouse;
using registry = pl.com.lanvilia.merp.domain.model.registry;
using sale = pl.com.lanvilia.merp.domain.model.sale;
using auth = pl.com.lanvilia.merp.domain.model.auth;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Controls;
using System.Numerics;

namespace pl.com.lanvilia.merp.ui.controller.audit
{
    using core = pl.com.lanvilia.merp.domain.model.core;
    using warehouse = pl.com.lanvilia.merp.domain.model.warehouse;
    /// <summary>
    /// Instances share data only through Cache.SessionCache, and each one builds its own REST
    /// service and helpers, so several controllers can exist at once.
    /// </summary>
    public class SessionController
    {
        private IRestService restService;
        /// <summary>
        /// The single rest helper that the session, once and warehouse helpers all wrap; LoadData
        /// sends through it directly, and every Update method asks it to validate the fetched
        /// response.
        /// </summary>
        private IRestHelper restHelper;
        private ISessionHelper sessionHelper;
        private IOnceHelper onceHelper;
        private IWarehouseHelper warehouseHelper;


        /// <summary>
        /// Construction can do network work: each cache key that is missing triggers a REST fetch
        /// here, nine in all when the cache is empty, before RunOnce is called.
        /// </summary>
        public  SessionController()
        {
            restService = new RestService();
            // Built before the helpers below, because each of them is constructed around this
            // instance.
            restHelper = new NewRestHelper(restService, false);
            sessionHelper = new SessionRestHelper(restHelper);
            onceHelper = new OnceRestHelper(restHelper);
            warehouseHelper = new WarehouseRestHelper(restHelper);
                       
            // A key is fetched only when absent, so data cached by an earlier instance is not
            // refetched; calling the matching Update method is the way to refresh it. A fetch that
            // CheckRequest rejects leaves the key absent, so the next instance tries again.
            if (!Cache.SessionCache.ContainsKey("coreUnitOfMeasure"))
                UpdateUnitOfMeasures();
            if (!Cache.SessionCache.ContainsKey("warehouseAssortmentGroup"))
                UpdateAssortmentGroups();
            if (!Cache.SessionCache.ContainsKey("coreCurrency"))
                UpdateCurrencies();
            if (!Cache.SessionCache.ContainsKey("corePaymentForm"))
                UpdatePaymentForms();
            if (!Cache.SessionCache.ContainsKey("corePriceKind"))
                UpdatePriceKind();
            if (!Cache.SessionCache.ContainsKey("coreVatRate"))
                UpdateVatRates();
            if (!Cache.SessionCache.ContainsKey("warehouseWarehouseDocumentType"))
                UpdateWarehouseDocumentTypes();
            if (!Cache.SessionCache.ContainsKey("registryInvoiceType"))
                UpdateRegistryInvoiceType(); 
            if (!Cache.SessionCache.ContainsKey("warehouseWarehouseType"))
                UpdateWarehouseTypes();
            
            RunOnce();
        }

        /// <summary>
        /// Replays requests stored in a text file as JSON objects separated by ';'. For a file
        /// holding {"a":1};{"b":2,"uuid":"x"} two requests are built, and the second is sent with
        /// "uuid" replaced by the session's cached uuid, or by JSON null when the cache holds none.
        /// </summary>
        public void LoadData()
        {

            var requests = new List<JObject>();
            String s = "";
            // The relative name is resolved against the process's current working directory;
            // opening throws if the file is not there.
            using (TextReader tr = File.OpenText("load.txt"))
            {
                s = tr.ReadToEnd();
                string temp = "";
                // The text is split at every ';' character, including any inside a JSON string
                // value, so no stored object may contain one.
                for (int i = 0; i < s.Length; i++)
                {
                    if(s[i]== ';')
                    {
                        // Each completed segment must be a whole JSON object, otherwise
                        // JObject.Parse throws and the method stops before anything is sent.
                        var temp_obj = JObject.Parse(temp);
                        requests.Add(temp_obj);
                        temp = "";
                        continue;
                    }
                    temp = temp + s[i];
                }
                // The text after the last ';' is the final request; it must be a JSON object with
                // a "uuid" property, since that property's value is replaced below.
                var obj = JObject.Parse(temp);
                var last_jp = obj.Property("uuid");
                object value;
                Cache.SessionCache.TryGetValue("uuid", out value);
                // When no uuid is cached the property is set to an explicit JSON null rather than
                // removed, so the request still carries the key.
                last_jp.Value = value != null ? JToken.FromObject(value) : new JValue((object)null);
                requests.Add(obj);
            }

            // Sending starts only after the whole file has been parsed, so a malformed segment
            // stops the method before any request goes out; requests are sent one by one in file
            // order.
            foreach (var request in requests)
            {
                restHelper.SendDirectly(request);
            }
        }
        
        

        /// <summary>
        /// Called from the constructor on every new instance; it reads the logged-in user from the
        /// session cache.
        /// </summary>
        private void RunOnce()
        {
            var numberCode = "PZ";
            
            bool numberDefinitionRun = false;
            
            core.CoreUser currentLoggedUser = new core.CoreUser();
            object obj;
            Cache.SessionCache.TryGetValue("user", out obj);
            // A missing "user" entry yields null and the default CoreUser is kept; an entry of
            // another type makes this cast throw InvalidCastException out of the constructor.
            core.CoreUser temp_user = (core.CoreUser)obj;
            if (temp_user != null)
                currentLoggedUser = temp_user;

            if (numberDefinitionRun)
            {
                onceHelper.SetNumberDefinition(new core.coreNumberDefinition.AlgebraicProduct()
                {
                    code = "FV",
                    firstSeparator = "/",
                    secondSeparator = "/"
                });
                onceHelper.SetNumberDefinition(new core.coreNumberDefinition.AlgebraicProduct()
                {
                    code = "FK",
                    firstSeparator = "/",
                    secondSeparator = "/"
                });
                onceHelper.SetNumberDefinition(new core.coreNumberDefinition.AlgebraicProduct()
                {
                    code = "PZ",
                    firstSeparator = "/",
                    secondSeparator = "/"
                });
                onceHelper.SetNumberDefinition(new core.coreNumberDefinition.AlgebraicProduct()
                {
                    code = "WZ",
                    firstSeparator = "/",
                    secondSeparator = "/"
                });
            }
            // counters
           if(numberDefinitionRun)
            {
                onceHelper.SetCounter(new core.CoreCounter()
                {
                    code = "FV",
                    month = 1,
                    year = 2015
                });
                onceHelper.SetCounter(new core.CoreCounter()
                {
                    code = "FK",
                    month = 1,
                    year = 2015
                });
                onceHelper.SetCounter(new core.CoreCounter()
                {
                    code = "PZ",
                    month = 1,
                    year = 2015
                });
                onceHelper.SetCounter(new core.CoreCounter()
                {
                    code = "WZ",
                    month = 1,
                    year = 2015
                });
            } 

            if (numberDefinitionRun)
            {
                var warehouseDocumentTypeMM = new warehouse.WarehouseWarehouseDocumentType
                {
                    isInvoice = true,
                    isMinus = true,
                    multiplier = 0,
                    warehouseDocumentKind = warehouse.warehouseWarehouseDocumentKind.mm,
                    code = "mm",
                    numberDefinition = onceHelper.GetNumberDefinitions(new core.coreNumberDefinition.AlgebraicProduct() { code = numberCode })[0],
                };
                var warehouseDocumentTypeWZ = new warehouse.WarehouseWarehouseDocumentType
                {
                    isInvoice = true,
                    isMinus = true,
                    multiplier = -1,
                    warehouseDocumentKind = warehouse.warehouseWarehouseDocumentKind.wz,
                    code = "wz",
                    numberDefinition = onceHelper.GetNumberDefinitions(new core.coreNumberDefinition.AlgebraicProduct() { code = numberCode })[0],
                };
                var warehouseDocumentTypePZ = new warehouse.WarehouseWarehouseDocumentType
                {
                    isInvoice = true,
                    isMinus = true,
                    multiplier = 1,
                    warehouseDocumentKind = warehouse.warehouseWarehouseDocumentKind.pz,
                    code = "pz",
                    numberDefinition = onceHelper.GetNumberDefinitions(new core.coreNumberDefinition.AlgebraicProduct() { code = numberCode })[0],
                };
                onceHelper.SetWarehouseDocumentType(warehouseDocumentTypeMM);
                onceHelper.SetWarehouseDocumentType(warehouseDocumentTypeWZ);
                onceHelper.SetWarehouseDocumentType(warehouseDocumentTypePZ);
            }
           if(numberDefinitionRun)
            {
                var RITSale = new registry.RegistryInvoiceType
                {
                    invoiceKind = registry.registryInvoiceKind.fv,
                    numberDefinition = onceHelper.GetNumberDefinitions(new core.coreNumberDefinition.AlgebraicProduct() { code = numberCode })[0],
                    transactionKind = registry.registryTransactionKind.sale,
                };
                var RITBuy = new registry.RegistryInvoiceType
                {
                    invoiceKind = registry.registryInvoiceKind.fv,
                    numberDefinition = onceHelper.GetNumberDefinitions(new core.coreNumberDefinition.AlgebraicProduct() { code = numberCode })[0],
                    transactionKind = registry.registryTransactionKind.buy,
                };
                onceHelper.SetInvoiceType(RITBuy);
                onceHelper.SetInvoiceType(RITSale);
            }
            if(numberDefinitionRun)
            {
                var RITSale = new registry.RegistryInvoiceType
                {
                    invoiceKind = registry.registryInvoiceKind.fk,
                    numberDefinition = onceHelper.GetNumberDefinitions(new core.coreNumberDefinition.AlgebraicProduct() { code = numberCode })[0],
                    transactionKind = registry.registryTransactionKind.sale,
                };
                var RITBuy = new registry.RegistryInvoiceType
                {
                    invoiceKind = registry.registryInvoiceKind.fk,
                    numberDefinition = onceHelper.GetNumberDefinitions(new core.coreNumberDefinition.AlgebraicProduct() { code = numberCode })[0],
                    transactionKind = registry.registryTransactionKind.buy,
                };
                onceHelper.SetInvoiceType(RITBuy);
                onceHelper.SetInvoiceType(RITSale);
            }
            // warehousetype

            if(numberDefinitionRun)
            {
               

                var WTUSLUGI = new warehouse.warehouseWarehouseType.AlgebraicProduct()
                {
                    code = "items",
                    name = "Towary",
                };
                var WTUSLUGI2 = new warehouse.warehouseWarehouseType.AlgebraicProduct()
                {
                    code = "uslugi",
                    name = "Uslugi",
                };

                onceHelper.SetWarehouseType(WTUSLUGI);
                onceHelper.SetWarehouseType(WTUSLUGI2);
            }
        }

        /// <summary>
        /// The updater lambda ignores the old value, so AddOrUpdate stores the new list whether or
        /// not the key existed; when CheckRequest rejects the response the cache is left unchanged.
        /// </summary>
        public void UpdateUnitOfMeasures()
        {
            var unitOfMeasures = sessionHelper.GetUnitOfMeasures(new core.coreUnitOfMeasure.AlgebraicProduct());
            if (restHelper.CheckRequest(unitOfMeasures))
                Cache.SessionCache.AddOrUpdate("coreUnitOfMeasure", unitOfMeasures, (key, value) => unitOfMeasures);
        }

        /// <summary>
        /// Declared as object although it returns a list, so callers must cast. If the lookup or
        /// the cast throws, the exception is written to the console and an empty list is returned.
        /// </summary>
        public object GetUnitOfMeasures()
        {
            List<core.coreUnitOfMeasure.AlgebraicProduct> unitOfMeasures = new List<core.coreUnitOfMeasure.AlgebraicProduct>();
            try
            {
                // On success the cached list instance itself is returned, so a caller that changes
                // it changes what later readers of this key see.
                unitOfMeasures = (List<core.coreUnitOfMeasure.AlgebraicProduct>)Cache.SessionCache["coreUnitOfMeasure"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
           

            return unitOfMeasures;
 
        }

        /// <summary>
        /// Same fetch-and-store steps as UpdateUnitOfMeasures, with the result kept under
        /// "coreVatRate".
        /// </summary>
        public void UpdateVatRates()
        {
            var vatRates = sessionHelper.GetVatRates(new core.coreVatRate.AlgebraicProduct());
            if (restHelper.CheckRequest(vatRates))
                Cache.SessionCache.AddOrUpdate("coreVatRate", vatRates, (key, value) => vatRates);
        }

        /// <summary>
        /// Returns the cached VAT rate list, or an empty list when the read throws; like
        /// GetUnitOfMeasures it is typed as object.
        /// </summary>
        public object GetVatRates()
        {
            List<core.coreVatRate.AlgebraicProduct> vatRates = new List<core.coreVatRate.AlgebraicProduct>();
            try
            {
                vatRates = (List<core.coreVatRate.AlgebraicProduct>)Cache.SessionCache["coreVatRate"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            return vatRates;
 
        }

        /// <summary>
        /// Stores the fetched currencies under "coreCurrency" only when CheckRequest accepts them.
        /// </summary>
        public void UpdateCurrencies()
        {
            var currencies = sessionHelper.GetCurrencies(new core.coreCurrency.AlgebraicProduct());
            if (restHelper.CheckRequest(currencies))
                Cache.SessionCache.AddOrUpdate("coreCurrency", currencies, (key, value) => currencies);
        }

        /// <summary>
        /// Unlike the object-typed getters this one returns the list type directly, so callers need
        /// no cast.
        /// </summary>
        public List<core.coreCurrency.AlgebraicProduct> GetCurrencies()
        {
            List<core.coreCurrency.AlgebraicProduct> currencies = new List<core.coreCurrency.AlgebraicProduct>();
            try
            {
                currencies = (List<core.coreCurrency.AlgebraicProduct>)Cache.SessionCache["coreCurrency"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            return currencies;
        }

        /// <summary>
        /// Replaces "corePaymentForm" wholesale with the fetched list when the response passes
        /// CheckRequest.
        /// </summary>
        public void UpdatePaymentForms()
        {
            var paymentForms = sessionHelper.GetPaymentForms(new core.corePaymentForm.AlgebraicProduct());
            if (restHelper.CheckRequest(paymentForms))
                Cache.SessionCache.AddOrUpdate("corePaymentForm", paymentForms, (key, value) => paymentForms);
        }

        /// <summary>
        /// Returns the cached payment forms, or an empty list after logging the exception when the
        /// key is missing or holds another type.
        /// </summary>
        public List<core.corePaymentForm.AlgebraicProduct> GetPaymentForms()
        {
            List<core.corePaymentForm.AlgebraicProduct> p = new List<core.corePaymentForm.AlgebraicProduct>();
            try
            {
                p = (List<core.corePaymentForm.AlgebraicProduct>)Cache.SessionCache["corePaymentForm"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            return p;
 
        }

        /// <summary>
        /// The cache key is "corePriceKind", the same one the constructor checks before calling
        /// this method.
        /// </summary>
        public void UpdatePriceKind()
        {
            var pricekinds = sessionHelper.GetPriceKinds(new core.corePriceKind.AlgebraicProduct());
            if (restHelper.CheckRequest(pricekinds))
                Cache.SessionCache.AddOrUpdate("corePriceKind", pricekinds, (key, value) => pricekinds);
        }

        /// <summary>
        /// Returns the cached price kinds as a typed list, falling back to an empty list when the
        /// read throws.
        /// </summary>
        public List<core.corePriceKind.AlgebraicProduct> GetPriceKinds()
        {
            var p = new List<core.corePriceKind.AlgebraicProduct>();
            try
            {
                p = (List<core.corePriceKind.AlgebraicProduct>)Cache.SessionCache["corePriceKind"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            return p;
        }

        /// <summary>
        /// Fetches with a warehouse-model query object but is stored exactly like the core lists,
        /// under "warehouseAssortmentGroup".
        /// </summary>
        public void UpdateAssortmentGroups()
        {
            var assortmentGroups = sessionHelper.GetAssortmentGroups(new warehouse.warehouseAssortmentGroup.AlgebraicProduct());
            
            if (restHelper.CheckRequest(assortmentGroups))
                Cache.SessionCache.AddOrUpdate("warehouseAssortmentGroup", assortmentGroups, (key, value) => assortmentGroups);
        }

        /// <summary>
        /// Typed as object like GetUnitOfMeasures; an empty list stands in when the read fails.
        /// </summary>
        public object GetAssortmentGroups()
        {
            List<warehouse.warehouseAssortmentGroup.AlgebraicProduct> p = new List<warehouse.warehouseAssortmentGroup.AlgebraicProduct>();
            try
            {
                p = (List<warehouse.warehouseAssortmentGroup.AlgebraicProduct>)Cache.SessionCache["warehouseAssortmentGroup"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            return p;
        }

        /// <summary>
        /// The query object passed here is a new WarehouseWarehouseDocumentType rather than an
        /// AlgebraicProduct.
        /// </summary>
        public void UpdateWarehouseDocumentTypes()
        {
            var documentTypes = sessionHelper.GetWarehouseDocumentType(new warehouse.WarehouseWarehouseDocumentType());
            if (restHelper.CheckRequest(documentTypes))
                Cache.SessionCache.AddOrUpdate("warehouseWarehouseDocumentType", documentTypes, (key, value) => documentTypes);
        }

        /// <summary>
        /// With no kind every cached document type is returned; with a kind, only types whose
        /// warehouseDocumentKind equals it. For example, passing the wz kind to a cache holding mm,
        /// wz and pz types returns a one-element list.
        /// </summary>
        public object GetWarehouseDocumentTypes(warehouse.warehouseWarehouseDocumentKind.AlgebraicSum warehouseDocumentKind = null)
        {

            var tempList = new List<warehouse.WarehouseWarehouseDocumentType>();
            try
            {
                tempList = (List<warehouse.WarehouseWarehouseDocumentType>)Cache.SessionCache["warehouseWarehouseDocumentType"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            // The static Equals returns true when both are null and false when only one is, and
            // otherwise uses the kind type's own Equals. The unfiltered branch returns the cached
            // list itself, while the filtered branch builds a new list.
            return (warehouseDocumentKind == null) ? tempList : tempList.Where(w => Equals(w.warehouseDocumentKind, warehouseDocumentKind)).Select(w => w).ToList();
        }

        /// <summary>
        /// Invoice types are cached under "registryInvoiceType" and are read back by
        /// GetRegistryInvoiceType.
        /// </summary>
        public void UpdateRegistryInvoiceType()
        {
            var documentTypes = sessionHelper.GetRegistryInvoiceType(new registry.RegistryInvoiceType());
            if (restHelper.CheckRequest(documentTypes))
                Cache.SessionCache.AddOrUpdate("registryInvoiceType", documentTypes, (key, value) => documentTypes);
        }

        /// <summary>
        /// Either filter may be null, meaning it is not applied. For example, invoiceKind fk with
        /// transactionKind null returns the fk types for both sale and buy, while fk with sale
        /// returns only the sale one.
        /// </summary>
        public List<registry.RegistryInvoiceType> GetRegistryInvoiceType(registry.registryInvoiceKind.AlgebraicSum invoiceKind = null, registry.registryTransactionKind.AlgebraicSum transactionKind = null)
        {
            var p = new List<registry.RegistryInvoiceType>();
            try
            {
                p = (List<registry.RegistryInvoiceType>)Cache.SessionCache["registryInvoiceType"];
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            // When both filters are null the cached list instance itself is returned; every
            // filtered case builds a new list with ToList.
            return
                (invoiceKind == null && transactionKind == null) ? p :
                (invoiceKind == null && transactionKind != null) ? p.Where(i => Equals(i.transactionKind, transactionKind)).Select(i => i).ToList() :
                (invoiceKind != null && transactionKind == null) ? p.Where(i => Equals(i.invoiceKind, invoiceKind)).Select(i => i).ToList() :
                (invoiceKind != null && transactionKind != null) ? p.Where(i => Equals(i.transactionKind, transactionKind) && Equals(i.invoiceKind, invoiceKind)).Select(i => i).ToList() :
                p;
        }

        /// <summary>
        /// Replaces "warehouseWarehouseType" with the fetched list when CheckRequest accepts it.
        /// </summary>
        public void UpdateWarehouseTypes()
        {
            var warehouseTypes = sessionHelper.GetWarehouseTypes(new warehouse.warehouseWarehouseType.AlgebraicProduct());
            if (restHelper.CheckRequest(warehouseTypes))
                Cache.SessionCache.AddOrUpdate("warehouseWarehouseType", warehouseTypes, (key, value) => warehouseTypes);
        }

        /// <summary>
        /// Returns the cached warehouse type list as stored, or an empty list when the key is
        /// missing or holds another type.
        /// </summary>
        public List<warehouse.warehouseWarehouseType.AlgebraicProduct> GetWarehouseTypes(warehouse.warehouseWarehouseType.AlgebraicProduct warehouseType = null, registry.registryTransactionKind.AlgebraicSum transactionKind = null)
        {
            var p = new List<warehouse.warehouseWarehouseType.AlgebraicProduct>();
            try
            {
                p = (List<warehouse.warehouseWarehouseType.AlgebraicProduct>)Cache.SessionCache["warehouseWarehouseType"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            return p;
        }
    }
}

/*
 * Drives an invoice editing window. The constructor builds or loads a RegistryInvoice according to
 * the window type; the UI then sets positions, a contractor and a warehouse, and InvoiceDo
 * creates, changes or deletes the invoice through IInvoiceHelper. The invoice's position list and
 * the observable wrapper collection are kept in step, so every position change goes through
 * AddSpecification or RemoveSpecification. Loading an invoice that is not a correction while
 * asking for the FK kind turns it into a new correcting invoice, and AdjustedAmount then makes
 * warehouse quantities the difference against the corrected one. Saving a new invoice sends a WZ
 * or PZ warehouse document and the invoice in one transaction group, then renumbers both from
 * server counters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Numerics;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.@is.rest.domain.message;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.cache;
using pl.com.lanvilia.merp.ui.controller.audit;
using pl.com.lanvilia.merp.ui.controller.core;
using pl.com.lanvilia.merp.ui.controller.crm;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.auth;
using pl.com.lanvilia.merp.ui.rest.core;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.rest.payments;
using pl.com.lanvilia.merp.ui.view.model.crm;
using pl.com.lanvilia.merp.ui.view.model.registry;
using pl.com.lanvilia.merp.ui.viwes.map;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;

namespace pl.com.lanvilia.merp.ui.controller.payments
{
    public class InvoiceController
    {
        #region Data

        private IRestHelper restHelper;
        private IInvoiceHelper invoiceHelper;
        private IOnceHelper onceHelper;
        private ILocationHelper locationHelper;
        /// <summary>
        /// Created here rather than injected; it turns the invoice contractor into grid rows and
        /// picks the contractor's residence address.
        /// </summary>
        private ICrmHelper crmHelper = new CrmHelper();
        private SessionController sessionController;
        /// <summary>
        /// Optional grid showing contractorModelList; when it is null the constructor skips
        /// refreshing it.
        /// </summary>
        private DataGrid dataGridContractors;

        private WindowTypes windowType;
        /// <summary>
        /// Invoice id loaded in Edit mode and removed in Delete mode; not used for Add.
        /// </summary>
        private long? id;
        /// <summary>
        /// Chooses the warehouse document kind on save: a sale gives WZ, any other kind gives PZ.
        /// </summary>
        private registryTransactionKind.AlgebraicSum transactionKind;
        /// <summary>
        /// Counter code, FK for correcting invoices and FV otherwise, sent when asking the server
        /// for the last number used in a month.
        /// </summary>
        private string code;
        /// <summary>
        /// True for Add and also when an existing invoice is turned into a correction, so InvoiceDo
        /// then creates rather than changes.
        /// </summary>
        private bool isNew = false;
        /// <summary>
        /// Date of the loaded invoice, or the moment of construction; GenerateInvoiceNumber
        /// compares its month and year to decide whether the old sequence value can be kept.
        /// </summary>
        private DateTime startDate;
        /// <summary>
        /// Number of the loaded invoice, from which GenerateInvoiceNumber recovers the sequence
        /// part.
        /// </summary>
        private string oldNumber;
        /// <summary>
        /// Totals text shown under the positions; it stays "0" until ReturnCounter runs.
        /// </summary>
        private string counter = "0";

        private RegistryInvoice invoice;
        //faktura korygowana
        private RegistryInvoice adjustedInvoice;
        private List<ContractorModelView> contractorModelList = new List<ContractorModelView>();
        /// <summary>
        /// Mirrors invoice.invoiceSpecifications one to one for binding; both collections are
        /// always changed together.
        /// </summary>
        private ObservableCollection<RegistryInvoiceSpecificationWrapper> registryInvoiceSpecificationWrappers = new ObservableCollection<RegistryInvoiceSpecificationWrapper>();

        #endregion

        #region Constructor

        public InvoiceController(IRestHelper restHelper, IInvoiceHelper invoiceHelper, IContractorHelper contractorHelper, WindowTypes windowType, long? id,
            registryInvoiceKind.AlgebraicSum invoiceKind, registryTransactionKind.AlgebraicSum transactionKind, DataGrid dataGridContractors = null)
        {
            this.restHelper = restHelper;
            this.invoiceHelper = invoiceHelper;
            this.windowType = windowType;
            this.id = id;
            this.transactionKind = transactionKind;
            this.dataGridContractors = dataGridContractors;
            sessionController = new SessionController();
            onceHelper = new OnceRestHelper(restHelper);
            locationHelper = new LocationRestHelper(restHelper);

            startDate = DateTime.Now;
            // An empty invoice with a ready list, so Delete mode and a failed load still leave a
            // usable object.
            invoice = new RegistryInvoice { invoiceSpecifications = new List<RegistryInvoiceSpecification>() };

            if (windowType == WindowTypes.Add)
            {
                isNew = true;
                // Takes the first invoice type the session offers for this invoice kind and
                // transaction kind.
                invoice.invoiceType = sessionController.GetRegistryInvoiceType(invoiceKind, transactionKind)[0];
                invoice.DateTimeOfInvoice = startDate;
            }
            else if (windowType != WindowTypes.Delete)
            {
                // Every mode other than Add and Delete loads the invoice; if the check fails, the
                // empty invoice built above remains.
                var response = invoiceHelper.GetBlRegistryGiveMeInvoice(id);
                if (restHelper.CheckRequest<RegistryInvoice>(response))
                {
                    invoice = (RegistryInvoice)response;
                    if (invoice.invoiceSpecifications == null)
                        invoice.invoiceSpecifications = new List<RegistryInvoiceSpecification>();
                    // The warehouse comes from the source warehouse of the first linked warehouse
                    // document, if there is one.
                    var document = invoice.warehouseDocuments == null ? null : invoice.warehouseDocuments.FirstOrDefault();
                    if (document != null)
                        warehouse = document.sourceWarehouse;

                    //korekta wybranej faktury: nowa faktura korygująca z jej pozycjami
                    if (Equals(invoiceKind, registryInvoiceKind.fk) && !Equals(invoice.invoiceType.invoiceKind, registryInvoiceKind.fk))
                    {
                        // A correction is saved as a new invoice, and the loaded one is kept as
                        // the baseline for quantity differences.
                        isNew = true;
                        adjustedInvoice = invoice;
                        invoice = Correction(adjustedInvoice, sessionController.GetRegistryInvoiceType(invoiceKind, transactionKind)[0]);
                    }
                    else
                    {
                        oldNumber = invoice.number;
                        // Keeps the stored invoice date, so renumbering within the same month
                        // reuses the old sequence value.
                        startDate = invoice.DateTimeOfInvoice ?? startDate;
                    }
                    foreach (var specification in invoice.invoiceSpecifications)
                        registryInvoiceSpecificationWrappers.Add(new RegistryInvoiceSpecificationWrapper(specification));
                    if (invoice.contractor != null)
                    {
                        contractorModelList = crmHelper.ConvertContractors(new List<CrmContractor> { invoice.contractor });
                        if (dataGridContractors != null)
                            RefreshContractors();
                    }
                }
            }
            // Computed from the final invoice, so a correction gets FK; in Delete mode the type is
            // null and FV is used.
            code = invoice.invoiceType != null && Equals(invoice.invoiceType.invoiceKind, registryInvoiceKind.fk) ? "FK" : "FV";
        }

        #endregion

        #region Properties

        public RegistryInvoice Invoice { get { return invoice; } set { invoice = value; } }

        /// <summary>
        /// Source warehouse of the warehouse document on both save and change; set from the loaded
        /// document or by SetWarehouse.
        /// </summary>
        public WarehouseWarehouse warehouse { get; set; }

        public string Counter { get { return counter; } }

        public string Number { get { return invoice.number; } }

        public List<ContractorModelView> ContractorModelList { get { return contractorModelList; } }

        public ObservableCollection<RegistryInvoiceSpecificationWrapper> RegistryInvoiceSpecificationWrappers { get { return registryInvoiceSpecificationWrappers; } }

        public RegistryInvoiceSpecificationWrapper SelectedRegistryInvoiceSpecificationWrapper { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Dispatches on the mode: new invoices and corrections are saved, Edit changes, Delete
        /// removes by id. Any exception is written to the console and reported as false, as is an
        /// unknown mode.
        /// </summary>
        public bool InvoiceDo()
        {
            try
            {
                if (isNew)
                    return SaveInvoice();
                else if (windowType == WindowTypes.Edit)
                    return ChangeInvoice();
                else if (windowType == WindowTypes.Delete)
                    return restHelper.CheckRequest<RegistryInvoice>(invoiceHelper.DeleteBlRegistryRemoveInvoice(id));
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        public void AddContractor(CrmContractor contractor)
        {
            invoice.contractor = contractor;
            contractorModelList = crmHelper.ConvertContractors(new List<CrmContractor> { invoice.contractor });
            RefreshContractors();
        }

        public void SetWarehouse(WarehouseWarehouse warehouse)
        {
            this.warehouse = warehouse;
        }

        public void AddSpecification(WarehouseGoods goods, int amount, corePriceKind.AlgebraicProduct priceKind)
        {
            if (goods == null)
                return;
            // A price of the requested kind comes first, with goods.CorePrice as the fallback;
            // when neither exists, netPrice stays null.
            var price = new CorePrice().ReturnPrice(goods.prices, priceKind).FirstOrDefault() ?? goods.CorePrice;
            // The ordinal continues from the current count, e.g. with two positions the new one
            // gets 3; the single warehouse specification links the goods for the later WZ/PZ
            // document.
            var specification = new RegistryInvoiceSpecification
            {
                name = goods.name,
                amount = amount,
                netPrice = price == null ? null : price.price,
                unitOfMeasure = goods.unitOfMeasure,
                ordinal = invoice.invoiceSpecifications.Count + 1,
                warehouseDocumentSpecifications = new List<WarehouseWarehouseDocumentSpecification>
                {
                    new WarehouseWarehouseDocumentSpecification { goods = goods, unitOfMeasure = goods.unitOfMeasure }
                }
            };
            // Adding to both collections keeps the grid and the invoice in step, after which the
            // totals text is rebuilt.
            invoice.invoiceSpecifications.Add(specification);
            registryInvoiceSpecificationWrappers.Add(new RegistryInvoiceSpecificationWrapper(specification));
            ReturnCounter();
        }

        public void RemoveSpecification(RegistryInvoiceSpecificationWrapper specification)
        {
            if (specification == null)
                return;
            // For an existing invoice being edited, linked warehouse positions that are already
            // stored (those with an id) are deleted on the server at once, before InvoiceDo runs.
            if (!isNew && windowType == WindowTypes.Edit)
            {
                foreach (var item in specification.Specification.warehouseDocumentSpecifications.Where(s => s.id != null))
                    invoiceHelper.DeleteRegistrySpecification(item.id);
            }
            invoice.invoiceSpecifications.Remove(specification.Specification);
            registryInvoiceSpecificationWrappers.Remove(specification);
            ReturnCounter();
        }

        //Suma faktury pokazywana pod pozycjami
        public string ReturnCounter()
        {
            counter = "Netto: " + invoice.NetPriceSum + "  Brutto: " + invoice.NetPriceSumGross;
            return counter;
        }

        public void SetNumber(string number)
        {
            invoice.number = number;
        }

        /// <summary>
        /// When both a number and a date are given, the result is only formatted, e.g. 7 and a
        /// March date give 7/3/ followed by the year; months are not zero-padded.
        /// </summary>
        public string GenerateInvoiceNumber(DateTime? date, string number = null)
        {
            if (number != null && date != null)
                return number + "/" + date.Value.Month + "/" + date.Value.Year;
            if (date == null)
                date = DateTime.Now;

            // An existing invoice kept in its original month reuses its sequence: an old number of
            // 12/5/... yields 11 here and 12 after the increment.
            long? lastNumber = 0;
            if (!isNew && date.Value.Month == startDate.Month && date.Value.Year == startDate.Year)
                lastNumber = GetCounterFromNumber(oldNumber) - 1;
            else
            {
                // Otherwise the server counter for this code, month and year is read, and its
                // first entry holds the last value used, so a counter at 4 gives 5 and no counter
                // gives 1.
                var coreCounter = onceHelper.GetCounter(new CoreCounter
                {
                    code = code,
                    month = date.Value.Month,
                    year = date.Value.Year
                }, null, null) as List<CoreCounter>;
                if (coreCounter != null && coreCounter.Any())
                    lastNumber = coreCounter[0].number;
            }
            if (!lastNumber.HasValue) lastNumber = 0;

            return (lastNumber + 1) + "/" + date.Value.Month + "/" + date.Value.Year;
        }

        public long? GetCounterFromNumber(string number)
        {
            // Takes the text before the first slash, so 12/5/... gives 12. A null number, a
            // missing slash or a slash at the start gives 0, and a non-numeric prefix makes
            // Convert.ToInt64 throw FormatException.
            int indexOf = number == null ? -1 : number.IndexOf('/');
            return indexOf > 0 ? Convert.ToInt64(number.Substring(0, indexOf)) : 0;
        }

        //Adres kontrahenta do mapy
        public string ReturnAddress(bool withPostCode)
        {
            if (invoice.contractor == null)
                return String.Empty;
            // Uses the contractor's first residence address, whose extensionContent must be a
            // CoreAdministrationAddress. The result joins the optional post code, city, street and
            // house number with spaces.
            var address = (CoreAdministrationAddress)crmHelper.GetAdministrationAddresses(invoice.contractor.addresses, coreAdministrationAddressType.residence)[0].extensionContent;
            return (withPostCode ? address.postCode + " " : "") + address.city + " " + address.street + " " + address.houseNo;
        }

        //Ostatnie położenie zalogowanego użytkownika
        public CoreLocation ReturnLocation()
        {
            object user;
            // The logged-in user is read from the session cache; without a CoreUser there is no
            // location.
            Cache.SessionCache.TryGetValue("user", out user);
            if (!(user is CoreUser))
                return null;
            var locations = locationHelper.GetLocations(new CoreLocation { user = new CoreUser { id = ((CoreUser)user).id } }) as List<CoreLocation>;
            // Only points with both coordinates count, and the last one by Timestamp is the most
            // recent.
            return locations == null ? null : locations.Where(l => l.latitude != null && l.longitude != null).OrderBy(l => l.Timestamp).LastOrDefault();
        }

        public void OpenWebbrowser(string from, string to, string latitude, string longitude)
        {
            // Opens a separate Map window for the route and brings it to the front.
            var map = new Map(from, to, latitude, longitude);
            map.Show();
            map.Activate();
        }

        #endregion

        #region Private methods

        private void RefreshContractors()
        {
            // Resetting to null first makes the grid rebuild its rows from the new list.
            dataGridContractors.ItemsSource = null;
            dataGridContractors.ItemsSource = contractorModelList;
        }

        private RegistryInvoice Correction(RegistryInvoice adjusted, RegistryInvoiceType invoiceType)
        {
            // Builds the correcting invoice: header data and positions are copied, the date is the
            // construction time, and adjustedId links it to the corrected invoice. Warehouse
            // specifications keep only goods and unit, so they carry no ids and are created anew
            // on save.
            return new RegistryInvoice
            {
                invoiceType = invoiceType,
                adjustedId = adjusted.id,
                contractor = adjusted.contractor,
                paymentForm = adjusted.paymentForm,
                placeOfInvoice = adjusted.placeOfInvoice,
                DateTimeOfInvoice = startDate,
                invoiceSpecifications = adjusted.invoiceSpecifications.Select(s => new RegistryInvoiceSpecification
                {
                    name = s.name,
                    amount = s.amount,
                    netPrice = s.netPrice,
                    unitOfMeasure = s.unitOfMeasure,
                    ordinal = s.ordinal,
                    warehouseDocumentSpecifications = (s.warehouseDocumentSpecifications ?? new List<WarehouseWarehouseDocumentSpecification>())
                        .Select(w => new WarehouseWarehouseDocumentSpecification { goods = w.goods, unitOfMeasure = w.unitOfMeasure }).ToList()
                }).ToList()
            };
        }

        //ilość towaru na fakturze korygowanej
        private double AdjustedAmount(WarehouseGoods goods)
        {
            if (adjustedInvoice == null)
                return 0;
            // Sums the amounts of every corrected-invoice position whose warehouse specifications
            // mention the goods, e.g. positions of 3 and 2 give 5; without a corrected invoice the
            // result is 0.
            return adjustedInvoice.invoiceSpecifications
                .Where(s => s.warehouseDocumentSpecifications != null && s.warehouseDocumentSpecifications.Any(w => Equals(w.goods, goods)))
                .Sum(s => s.amount ?? 0);
        }

        //Pozycje dokumentu magazynowego (WZ/PZ) z pozycji faktury; przy korekcie zmiana ilości
        private List<WarehouseWarehouseDocumentSpecification> WarehouseSpecifications(RegistryInvoice registryInvoice)
        {
            var specifications = new List<WarehouseWarehouseDocumentSpecification>();
            // Only real goods are included (areGoods null or true); services produce no warehouse
            // line.
            foreach (var specification in registryInvoice.invoiceSpecifications)
            {
                foreach (var item in specification.warehouseDocumentSpecifications.Where(s => s.goods != null && s.goods.areGoods != false))
                {
                    // The quantity is the difference against the corrected invoice, e.g. 3 now
                    // against 5 before gives -2; for an ordinary invoice AdjustedAmount is 0 and
                    // the full amount is used. The cast truncates the double, and the items belong
                    // to the passed invoice and are changed in place.
                    item.amount = (BigInteger)((specification.amount ?? 0) - AdjustedAmount(item.goods));
                    // A single position carries the same amount, with a buy price of net price
                    // times amount.
                    item.warehouseDocumentPositions = new List<WarehouseWarehouseDocumentPosition>
                    {
                        new WarehouseWarehouseDocumentPosition { amount = item.amount, buyPrice = specification.netPrice * item.amount }
                    };
                    specifications.Add(item);
                }
            }
            if (adjustedInvoice != null)
            {
                //pozycje usunięte w korekcie wracają na magazyn
                foreach (var item in adjustedInvoice.invoiceSpecifications.SelectMany(s => s.warehouseDocumentSpecifications ?? new List<WarehouseWarehouseDocumentSpecification>()))
                {
                    // Goods that were on the corrected invoice but are on no new position are
                    // returned in full, e.g. 4 before becomes -4, and the goods are referenced by
                    // id only.
                    if (item.goods != null && item.goods.areGoods != false && !specifications.Any(s => Equals(s.goods, item.goods)))
                        specifications.Add(new WarehouseWarehouseDocumentSpecification { goods = new WarehouseGoods { id = item.goods.id }, amount = -(BigInteger)AdjustedAmount(item.goods) });
                }
            }
            return specifications;
        }

        private void SetValues(RegistryInvoice registryInvoice)
        {
            // Each position's gross value comes from a temporary one-position invoice of the same
            // type, which reuses the invoice's own gross rule; net and gross totals are then set
            // and VAT is their difference. BigInteger.Parse throws on non-integer text, and
            // InvoiceDo turns that into false.
            foreach (var specification in registryInvoice.invoiceSpecifications)
                specification.grossValue = BigInteger.Parse(new RegistryInvoice { invoiceType = registryInvoice.invoiceType, invoiceSpecifications = new List<RegistryInvoiceSpecification> { specification } }.NetPriceSumGross);
            registryInvoice.netValue = BigInteger.Parse(registryInvoice.NetPriceSum);
            registryInvoice.grossValue = BigInteger.Parse(registryInvoice.NetPriceSumGross);
            registryInvoice.vatValue = registryInvoice.grossValue - registryInvoice.netValue;
        }

        private static T Payload<T>(object isRestRoute)
        {
            // Unwraps a successful route: the body becomes an EsbRouteBasicMode, whose payload
            // JObject is converted to T; any other response type fails the cast.
            return ((JObject)((JObject)((IsRestRoute)isRestRoute).body).ToObject<EsbRouteBasicMode>().payload).ToObject<T>();
        }

        //Nowa faktura (albo korekta): dokument magazynowy WZ/PZ i faktura w jednej grupie transakcji
        private bool SaveInvoice()
        {
            // A contractor and at least one position are both required, and the user is told which
            // one is missing.
            if (invoice.contractor == null)
            {
                MessageBox.Show("Wybierz kontrahenta.");
                return false;
            }
            else if (!invoice.invoiceSpecifications.Any())
            {
                MessageBox.Show("Dodaj pozycje faktury.");
                return false;
            }
            // The registration date follows the invoice date, and a preliminary number is
            // generated on the edited invoice itself.
            invoice.DateTimeOfRegistration = invoice.DateTimeOfInvoice ?? DateTime.Now;
            invoice.number = GenerateInvoiceNumber(invoice.DateTimeOfInvoice);

            // Values and warehouse lines are derived on a clone, so the edited invoice's positions
            // stay unchanged for another attempt.
            var newInvoice = DeepCopy.Clone(invoice);
            SetValues(newInvoice);
            // WZ for a sale and PZ otherwise, using the first type the session offers; for a
            // correction, adjustedId points at the first warehouse document of the corrected
            // invoice.
            var document = new WarehouseWarehouseDocument
            {
                warehouseDocumentType = ((List<WarehouseWarehouseDocumentType>)sessionController.GetWarehouseDocumentTypes(
                    Equals(transactionKind, registryTransactionKind.sale) ? warehouseWarehouseDocumentKind.wz : warehouseWarehouseDocumentKind.pz))[0],
                contractor = newInvoice.contractor,
                sourceWarehouse = warehouse,
                date = newInvoice.dateOfInvoice,
                accountingMonth = newInvoice.accountingMonth,
                accountingYear = newInvoice.accountingYear,
                adjustedId = adjustedInvoice == null || adjustedInvoice.warehouseDocuments == null ? null : adjustedInvoice.warehouseDocuments.Select(d => d.id).FirstOrDefault(),
                warehouseDocumentSpecifications = WarehouseSpecifications(newInvoice)
            };
            document.SetOnlyId();
            newInvoice.SetOnlyId();

            var transactionController = new TransactionController(restHelper, new TransactionRestHelper(restHelper));
            // The document and the invoice share the transaction group, and each call passes the
            // previous transaction.
            transactionController.BeginTransaction();
            WarehouseWarehouseDocument createdDocument = null;
            // A warehouse document is sent only when some position holds goods; an invoice made
            // only of services has none.
            if (document.warehouseDocumentSpecifications.Any())
            {
                var response = transactionController.SendTransaction(invoiceHelper.AddBlWarehouseDocument(document, transactionController.TransactionGroup, transactionController.PreviousTransaction));
                if (!(response is IsRestRoute))
                    return false;
                // The copy of ids below relies on the stored document returning its specifications
                // in the same order and no fewer than were sent.
                createdDocument = Payload<WarehouseWarehouseDocument>(response);
                //pozycje faktury wskazują pozycje zapisanego dokumentu
                for (int i = 0; i < document.warehouseDocumentSpecifications.Count; i++)
                    document.warehouseDocumentSpecifications[i].id = createdDocument.warehouseDocumentSpecifications[i].id;
                // The invoice references the warehouse document by id only.
                newInvoice.warehouseDocuments = new List<WarehouseWarehouseDocument> { new WarehouseWarehouseDocument { id = createdDocument.id } };
            }
            var result = transactionController.SendTransaction(invoiceHelper.AddBlRegistryCreateInvoice(newInvoice, transactionController.TransactionGroup, transactionController.PreviousTransaction));
            if (!(result is IsRestRoute))
                return false;
            // A null body from EndTransaction counts as failure.
            if (transactionController.EndTransaction().body == null)
                return false;

            //numer z licznika nadanego przy zapisie
            var createdInvoice = Payload<RegistryInvoice>(result);
            // Final numbers are counterValue followed by /accountingMonth/accountingYear, e.g.
            // counter 8 in month 4 gives 8/4/ and the year; both renames are sent after the
            // transaction has ended.
            string period = "/" + newInvoice.accountingMonth + "/" + newInvoice.accountingYear;
            invoiceHelper.ChangeBlRegistryChangeInvoice(new RegistryInvoice { id = createdInvoice.id, number = createdInvoice.counterValue + period });
            if (createdDocument != null)
                invoiceHelper.ChangeBlRegistryChangeWarehouseDocument(new WarehouseWarehouseDocument { id = createdDocument.id, number = createdDocument.counterValue + period });
            return true;
        }

        //Zmiana faktury: pozycje dokumentu magazynowego, dokument i faktura
        private bool ChangeInvoice()
        {
            // Works on a clone as SaveInvoice does, and warehouse lines are derived before
            // SetOnlyId.
            var changedInvoice = DeepCopy.Clone(invoice);
            SetValues(changedInvoice);
            changedInvoice.DateTimeOfRegistration = changedInvoice.DateTimeOfInvoice ?? DateTime.Now;
            var specifications = WarehouseSpecifications(changedInvoice);
            changedInvoice.SetOnlyId();
            // Without a linked warehouse document, only the invoice itself is changed.
            var document = changedInvoice.warehouseDocuments == null ? null : changedInvoice.warehouseDocuments.FirstOrDefault();
            if (document != null)
            {
                foreach (var item in specifications)
                {
                    // Lines without an id are created and the others changed, and the returned id
                    // is stored so the document can list them. Each call is sent separately, so a
                    // false return leaves the calls already made in place.
                    var response = item.id == null ? invoiceHelper.AddBlRegistryCreateSpecification(item) : invoiceHelper.ChangeBlRegistrySpecification(item);
                    if (!restHelper.CheckRequest<WarehouseWarehouseDocumentSpecification>(response))
                        return false;
                    item.id = ((WarehouseWarehouseDocumentSpecification)response).id;
                }
                // The document is rebuilt with only its id, header data taken from the invoice,
                // and the ids of its lines.
                var changedDocument = new WarehouseWarehouseDocument
                {
                    id = document.id,
                    contractor = changedInvoice.contractor,
                    sourceWarehouse = warehouse,
                    date = changedInvoice.dateOfInvoice,
                    accountingMonth = changedInvoice.accountingMonth,
                    accountingYear = changedInvoice.accountingYear,
                    warehouseDocumentSpecifications = specifications.Select(s => new WarehouseWarehouseDocumentSpecification { id = s.id }).ToList()
                };
                changedDocument.SetOnlyId();
                if (!restHelper.CheckRequest<WarehouseWarehouseDocument>(invoiceHelper.ChangeBlRegistryChangeWarehouseDocument(changedDocument)))
                    return false;
                changedInvoice.warehouseDocuments = new List<WarehouseWarehouseDocument> { new WarehouseWarehouseDocument { id = document.id } };
            }
            return restHelper.CheckRequest<RegistryInvoice>(invoiceHelper.ChangeBlRegistryChangeInvoice(changedInvoice));
        }

        #endregion
    }
}

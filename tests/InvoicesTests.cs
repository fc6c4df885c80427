/*
 * Runs integration tests of invoice handling against the shared server fixture: listing and month
 * filtering, a sale saved with its warehouse document in one transaction group, change and delete,
 * correction numbering, the XML for e-mail, and client-side sums. Each test creates its own
 * contractor and invoices and reads them back through the helpers the screens use. Counter
 * assertions depend on no other test numbering invoices in the same month, since counters live on
 * the shared server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Xml;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.@is.rest.domain.message;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.cache;
using pl.com.lanvilia.merp.ui.controller.payments;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.core;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.rest.payments;
using pl.com.lanvilia.merp.ui.view.model.registry;
using Xunit;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;

namespace pl.com.lanvilia.merp.tests
{
    /// <summary>
    /// Test classes with the same collection name run one after another rather than in parallel and
    /// share the server, so data created by other classes is visible here.
    /// </summary>
    [Collection("server")]
    public class InvoicesTests
    {
        readonly StubServerFixture server;
        readonly TestRestHelper rest;

        /// <summary>
        /// xUnit builds a new instance for every test, so the session cache is loaded again before
        /// each one.
        /// </summary>
        public InvoicesTests(StubServerFixture server)
        {
            this.server = server;
            rest = new TestRestHelper(server);
            server.LoadSessionCache();
        }

        /// <summary>
        /// Invoice types are referred to by id only. The list test expects every sale FV invoice to
        /// carry id 40, and the correction test numbers type 42 from the FK counter.
        /// </summary>
        static readonly RegistryInvoiceType SaleFv = new RegistryInvoiceType { id = 40 }, BuyFv = new RegistryInvoiceType { id = 41 }, SaleFk = new RegistryInvoiceType { id = 42 };

        CrmContractor Contractor()
        {
            // Creates the contractor on the server with a residence address and an e-mail address
            // and returns the saved copy, whose id the invoices use. The list later shows the
            // residence as city, street and house number joined by spaces.
            return server.Send(new CrmContractor
            {
                name = "Hurtownia Testowa",
                addresses = new List<CoreAddress>
                {
                    new CoreAddress { extensionType = coreAddressExtensionType.administration, extensionContent = new CoreAdministrationAddress { tpe = coreAdministrationAddressType.residence, city = "Łódź", street = "Piotrkowska", houseNo = "10" } },
                    new CoreAddress { extensionType = coreAddressExtensionType.electronic, extensionContent = new CoreElectronicAddress { tpe = coreElectronicAddressType.email, number = "biuro@hurtownia.pl" } }
                }
            }, crmEntityType.contractor, coreOperation.basic.createEntity).ReturnMessage<CrmContractor>(server.RestHelper);
        }

        WarehouseGoods Goods()
        {
            // Goods with six per package and a sale VAT rate referenced only by id; the server's
            // copy supplies the id used by document lines.
            return server.Send(new WarehouseGoods { name = "Kawa", areGoods = true, quantityInPackage = 6, saleVatRate = new coreVatRate.AlgebraicProduct { id = 71 } },
                warehouseEntityType.goods, coreOperation.basic.createEntity).ReturnMessage<WarehouseGoods>(server.RestHelper);
        }

        // faktura zapisana bez dokumentu magazynowego, jak ją zapisuje InvoiceRestHelper
        RegistryInvoice Invoice(RegistryInvoiceType type, CrmContractor contractor, DateTime date, long? adjustedId = null)
        {
            // Only the contractor id is sent, and both dates are equal. Called without a
            // transaction group, the helper returns the saved invoice itself, which the cast
            // relies on.
            var invoice = new RegistryInvoice { invoiceType = type, contractor = new CrmContractor { id = contractor.id }, DateTimeOfInvoice = date, DateTimeOfRegistration = date, adjustedId = adjustedId };
            return (RegistryInvoice)new InvoiceRestHelper(rest).AddBlRegistryCreateInvoice(invoice);
        }

        static List<CoreCounter> Counter(IRestHelper rest, string code, int month, int year)
        {
            // Asks the counter helper for counters with this code, month and year; an empty list
            // means nothing has been numbered there yet.
            return (List<CoreCounter>)new ui.rest.auth.OnceRestHelper(rest).GetCounter(new CoreCounter { code = code, month = month, year = year }, null, null);
        }

        [Fact]
        public void ListsKeepTheirKindAndTheMonthFilterKeepsItToo()
        {
            var contractor = Contractor();
            // Midnight on the first day of the current month; the invoices below sit thirty
            // minutes after it or one day before it, on either side of the month boundary.
            var month = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            var firstNight = Invoice(SaleFv, contractor, month.AddMinutes(30));
            var lastMonth = Invoice(SaleFv, contractor, month.AddDays(-1));
            var bought = Invoice(BuyFv, contractor, month.AddMinutes(30));
            var corrected = Invoice(SaleFk, contractor, month.AddMinutes(30), firstNight.id);

            // Built for sale FV invoices, the controller loads them at once, so the purchase
            // invoice and the correction never appear, while last month's invoice does until a
            // time filter is chosen.
            var list = new InvoicesController(rest, new InvoicesRestHelper(rest), registryInvoiceKind.fv, registryTransactionKind.sale);
            Assert.All(list.Invoices, i => Assert.Equal(SaleFv.id, i.invoiceType.id));
            Assert.Equal("Łódź Piotrkowska 10", list.Invoices.Single(i => i.id == firstNight.id).Address);
            Assert.Contains(list.Invoices, i => i.id == lastMonth.id);

            // The period text must match the option string exactly. Filtering by the current month
            // then drops the previous month's invoice and still keeps out the other kinds.
            list.SelectedInvoiceTime = "Bierzący miesiąc";
            var ids = list.FilterInvoices().Select(i => i.id).ToList();
            Assert.Contains(firstNight.id, ids);
            Assert.DoesNotContain(lastMonth.id, ids);
            Assert.DoesNotContain(bought.id, ids);
            Assert.DoesNotContain(corrected.id, ids);
        }

        [Fact]
        public void NewSaleInvoiceSavesWzAndInvoiceInOneTransactionNumberedFromTheCounter()
        {
            var contractor = Contractor();
            var goods = Goods();
            var invoiceHelper = new InvoiceRestHelper(rest);
            // A fixed month away from the current one, so its FV counter starts empty unless
            // another test uses that month, as the next assertion checks.
            var date = new DateTime(2031, 3, 14);
            // Sent outside any transaction. The final stock check expects 10 - 4 = 6, so this
            // document supplies the ten units that the sale later takes four from.
            invoiceHelper.AddBlWarehouseDocument(new WarehouseWarehouseDocument
            {
                warehouseDocumentType = new WarehouseWarehouseDocumentType { id = 30 }, sourceWarehouse = new WarehouseWarehouse { id = 130 },
                warehouseDocumentSpecifications = new List<WarehouseWarehouseDocumentSpecification> { new WarehouseWarehouseDocumentSpecification { goods = new WarehouseGoods { id = goods.id }, amount = 10 } }
            });
            Assert.Empty(Counter(rest, "FV", 3, 2031));

            var transaction = new ui.controller.core.TransactionController(rest, new TransactionRestHelper(rest));
            // Opens the group. Each step below is sent with the group and the previous step's
            // transaction, and PreviousTransaction must move to the returned header before the
            // next step so the steps chain in order.
            transaction.BeginTransaction();
            var specification = new WarehouseWarehouseDocumentSpecification
            {
                goods = new WarehouseGoods { id = goods.id }, amount = 4,
                warehouseDocumentPositions = new List<WarehouseWarehouseDocumentPosition> { new WarehouseWarehouseDocumentPosition { amount = 4, buyPrice = 48 } }
            };
            var step = (IsRestRoute)invoiceHelper.AddBlWarehouseDocument(new WarehouseWarehouseDocument
            {
                warehouseDocumentType = new WarehouseWarehouseDocumentType { id = 31 }, contractor = new CrmContractor { id = contractor.id },
                sourceWarehouse = new WarehouseWarehouse { id = 130 }, date = Helper.NewDateTime.ToString(date), accountingMonth = 3, accountingYear = 2031,
                warehouseDocumentSpecifications = new List<WarehouseWarehouseDocumentSpecification> { specification }
            }, transaction.TransactionGroup, transaction.PreviousTransaction);
            transaction.PreviousTransaction = step.headers.transaction;
            // Inside a group the helper returns the raw route, so the saved document, and with it
            // the server-assigned specification id, is read from body.payload.
            var document = ((JObject)((JObject)step.body).ToObject<EsbRouteBasicMode>().payload).ToObject<WarehouseWarehouseDocument>();
            // The invoice line points at that same specification by id, linking the four invoiced
            // units to the issued ones.
            specification.id = document.warehouseDocumentSpecifications[0].id;
            var invoice = new RegistryInvoice
            {
                invoiceType = SaleFv, contractor = new CrmContractor { id = contractor.id }, number = "1/3/2031", DateTimeOfInvoice = date, DateTimeOfRegistration = date,
                warehouseDocuments = new List<WarehouseWarehouseDocument> { new WarehouseWarehouseDocument { id = document.id } },
                invoiceSpecifications = new List<RegistryInvoiceSpecification>
                {
                    new RegistryInvoiceSpecification { name = "Kawa", amount = 4, netPrice = 12, warehouseDocumentSpecifications = new List<WarehouseWarehouseDocumentSpecification> { specification } }
                }
            };
            step = (IsRestRoute)invoiceHelper.AddBlRegistryCreateInvoice(invoice, transaction.TransactionGroup, transaction.PreviousTransaction);
            transaction.PreviousTransaction = step.headers.transaction;
            // Two steps were chained, so ending the group returns two results.
            Assert.Equal(2, transaction.EndTransaction().body.Count);

            var id = ((JObject)((JObject)step.body).ToObject<EsbRouteBasicMode>().payload).ToObject<RegistryInvoice>().id;
            var saved = (RegistryInvoice)invoiceHelper.GetBlRegistryGiveMeInvoice(id);
            // The counter starts at 1 for that month, while the number stays the text given on the
            // invoice.
            Assert.Equal(1, saved.counterValue);
            Assert.Equal("1/3/2031", saved.number);
            Assert.Equal(warehouseWarehouseDocumentKind.wz, saved.warehouseDocuments[0].warehouseDocumentType.warehouseDocumentKind);
            // Only the goods id was sent; the read-back invoice carries the goods resolved with
            // its name.
            Assert.Equal("Kawa", saved.invoiceSpecifications[0].warehouseDocumentSpecifications[0].goods.name);
            Assert.Equal(1, Assert.Single(Counter(rest, "FV", 3, 2031)).number);
            var stock = server.Send(new WarehouseStock { warehouse = new WarehouseWarehouse { id = 130 }, goods = new WarehouseGoods { id = goods.id } },
                warehouseEntityType.stock, coreOperation.basic.giveMeEntities).ReturnMessage<List<WarehouseStock>>(server.RestHelper);
            // One stock row for this warehouse and goods: 10 received minus 4 issued gives 6.
            Assert.Equal(6, Assert.Single(stock).revenues - stock[0].expenditures);
        }

        [Fact]
        public void ShownInvoiceIsChangedAndDeleted()
        {
            var invoiceHelper = new InvoiceRestHelper(rest);
            var created = Invoice(SaleFv, Contractor(), DateTime.Now);

            var shown = (RegistryInvoice)invoiceHelper.GetBlRegistryGiveMeInvoice(created.id);
            Assert.Equal("Hurtownia Testowa", shown.contractor.name);
            // The change sends only the id and comments, and the number must survive such a
            // partial change, as the next assertions check.
            Assert.True(rest.CheckRequest<RegistryInvoice>(invoiceHelper.ChangeBlRegistryChangeInvoice(new RegistryInvoice { id = created.id, comments = "poprawiona" })));
            var changed = (RegistryInvoice)invoiceHelper.GetBlRegistryGiveMeInvoice(created.id);
            Assert.Equal("poprawiona", changed.comments);
            Assert.Equal(created.number, changed.number);

            Assert.True(rest.CheckRequest<RegistryInvoice>(invoiceHelper.DeleteBlRegistryRemoveInvoice(created.id)));
            // After removal, the read gives a CoreFailure instead of an invoice.
            Assert.IsType<CoreFailure>(invoiceHelper.GetBlRegistryGiveMeInvoice(created.id));
        }

        [Fact]
        public void CorrectionIsNumberedFromItsOwnCounter()
        {
            var contractor = Contractor();
            var date = new DateTime(2031, 4, 2);
            // Two FV invoices in the same month take counter values 1 and 2, so the one that gets
            // corrected is the second.
            Invoice(SaleFv, contractor, date);
            var adjusted = Invoice(SaleFv, contractor, date);
            // The correction takes 1 from its own FK counter, not 3 from the FV one. Its number
            // reads counter/month/year, so counter 1 in month 4 gives "1/4/" followed by the year.
            var correction = Invoice(SaleFk, contractor, date, adjusted.id);

            Assert.Equal(2, adjusted.counterValue);
            Assert.Equal(1, correction.counterValue);
            Assert.Equal("1/4/2031", correction.number);
            Assert.Equal(adjusted.id, correction.adjustedId);
            Assert.Equal(1, Assert.Single(Counter(rest, "FK", 4, 2031)).number);
        }

        [Fact]
        public void InvoiceXmlForTheEmailComesFromTheServer()
        {
            var created = Invoice(SaleFv, Contractor(), DateTime.Now);
            // The helper returns the XML as an object; here it is read as a string and searched
            // for the invoice number and the contractor name nodes.
            var xml = new InvoicesRestHelper(rest).GetInvoiceSll(created.id) as string;

            var document = new XmlDocument();
            document.LoadXml(xml);
            Assert.Equal(created.number, document.SelectSingleNode("/invoice/number").InnerText);
            Assert.Equal("Hurtownia Testowa", document.SelectSingleNode("/invoice/contractor/name").InnerText);
        }

        [Fact]
        public void SumsTakeFractionalAmountsAndTheVatOfTheSideAndPackagesRoundUp()
        {
            // Package size 12, sale VAT 8 and buy VAT 23; which rate applies depends on the
            // invoice's transaction kind.
            var goods = new WarehouseGoods { quantityInPackage = 12, saleVatRate = new coreVatRate.AlgebraicProduct { value = 8 }, buyVatRate = new coreVatRate.AlgebraicProduct { value = 23 } };
            var line = new RegistryInvoiceSpecification
            {
                amount = 2.5, netPrice = 10,
                warehouseDocumentSpecifications = new List<WarehouseWarehouseDocumentSpecification> { new WarehouseWarehouseDocumentSpecification { goods = goods } }
            };
            var sale = new RegistryInvoice { invoiceType = new RegistryInvoiceType { transactionKind = registryTransactionKind.sale }, invoiceSpecifications = new List<RegistryInvoiceSpecification> { line } };
            // The purchase invoice shares the very same line list, so only the transaction kind
            // differs between the two.
            var buy = new RegistryInvoice { invoiceType = new RegistryInvoiceType { transactionKind = registryTransactionKind.buy }, invoiceSpecifications = sale.invoiceSpecifications };

            // Net 2.5 × 10 = 25. Gross for a sale is 25 × 1.08 = 27, and for a purchase 25 × 1.23
            // = 30.75, shown as 31.
            Assert.Equal("25", sale.NetPriceSum);
            Assert.Equal("27", sale.NetPriceSumGross);
            Assert.Equal("31", buy.NetPriceSumGross);

            // 25 units in packages of 12 give 2.08, counted up to 3 packages; a line with no goods
            // gives 0.
            var wrapper = new RegistryInvoiceSpecificationWrapper(line) { Amount = 25 };
            Assert.Equal("3", wrapper.CalculatePackage());
            Assert.Equal("0", new RegistryInvoiceSpecificationWrapper(new RegistryInvoiceSpecification { amount = 5 }).CalculatePackage());
        }

        [Fact]
        public void RegistrationDateClearsAndAnInvoiceWithoutLinesKeepsOnlyIds()
        {
            var invoice = new RegistryInvoice { DateTimeOfRegistration = new DateTime(2031, 3, 14), contractor = new CrmContractor { id = 3, name = "X" } };
            // Clearing the registration date also clears the date text and the accounting year and
            // month derived from it.
            invoice.DateTimeOfRegistration = null;
            Assert.Equal(((string)null, (long?)null, (long?)null), (invoice.dateOfRegistration, invoice.accountingYear, invoice.accountingMonth));
            // SetOnlyId cuts the contractor down to its id, dropping the name.
            invoice.SetOnlyId();
            Assert.Equal((3L, (string)null), (invoice.contractor.id.Value, invoice.contractor.name));

            // exchange rates of a foreign-currency invoice keep their fractions
            var rate = JObject.Parse("{'rate':4.2512,'buyRate':4.2,'saleRate':4.3}").ToObject<CoreExchangeRate>();
            // A JSON round trip through CoreExchangeRate keeps the fractional digits of each rate.
            Assert.Equal("4.2512 4.2 4.3", string.Join(" ", new[] { "rate", "buyRate", "saleRate" }.Select(k => (string)JObject.FromObject(rate)[k])));
        }
    }
}

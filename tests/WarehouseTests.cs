/*
 * Covers the warehouse area against the shared server: goods with prices, assortment groups,
 * warehouses with addresses, stock levels and PZ/WZ documents. Each is driven through the
 * application's controllers and rest helpers over TestRestHelper. The helpers at the top build
 * state the way the windows would: AddGoods saves through GoodsController, AddWarehouse creates a
 * warehouse directly, AddDocument creates and then renumbers a document, and Stock reads one stock
 * row through Connector. Each test uses its own symbols and warehouse codes because the server
 * keeps data between tests. The last test checks model rules without the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.cache;
using pl.com.lanvilia.merp.ui.controller.crm;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.auth;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.rest.warehouse.documents;
using pl.com.lanvilia.merp.ui.view.model.warehouse;
using Xunit;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;

namespace pl.com.lanvilia.merp.tests
{
    // Magazyn: towary z cenami, grupy, magazyny, stany, PZ/WZ – kontrolery i rest helpery tego obszaru nad stubs/server
    [Collection("server")]
    public class WarehouseTests
    {
        readonly StubServerFixture server;
        readonly IRestHelper rest;
        readonly IGoodsHelper goodsHelper;
        readonly IWarehousesHelper warehousesHelper;
        readonly IDocumentsHelper documentsHelper;

        public WarehouseTests(StubServerFixture server)
        {
            this.server = server;
            rest = new TestRestHelper(server);
            goodsHelper = new GoodsRestHelper(rest);
            warehousesHelper = new WarehousesRestHelper(rest);
            documentsHelper = new DocumentsHelper(rest);
            // The session dictionaries are loaded again for each test; PriceKind and the
            // controllers read them from Cache.SessionCache.
            server.LoadSessionCache();
        }

        static corePriceKind.AlgebraicProduct PriceKind(string code)
        {
            // Single throws when the code is missing or appears twice among the cached price
            // kinds.
            return ((List<corePriceKind.AlgebraicProduct>)Cache.SessionCache["corePriceKind"]).Single(k => k.code == code);
        }

        // Towar (Add): GoodsController.GoodsDo with the prices RecalculatePrice leaves in the price controller
        WarehouseGoods AddGoods(string symbol, long price, bool areGoods = true)
        {
            // Add mode is given the id -1 because no goods exist yet.
            var controller = new GoodsController(rest, goodsHelper, WindowTypes.Add, -1);
            controller.WarehouseGoods.symbol = symbol;
            controller.WarehouseGoods.name = "Towar " + symbol;
            controller.WarehouseGoods.areGoods = areGoods;
            controller.WarehouseGoods.unitOfMeasure = new coreUnitOfMeasure.AlgebraicProduct { id = 60 };
            controller.WarehouseGoods.prices = new List<CorePrice>();
            // The det sale price is the price plus a fifth, using integer division: 100 gives 120,
            // 70 gives 84, 50 gives 60 and 10 gives 12. Stock later expects 120 for goods priced
            // at 100 under the det kind.
            controller.PriceController.AddOrUpdatePrice(new CorePrice { priceKind = controller.PriceController.GetPriceKind("det"), priceType = corePriceType.sale, price = price + price / 5 }, true);
            // Price takes the registration price as text. Together with the det sale price this
            // gives the two prices that GoodsWithPricesAddEditDelete counts.
            controller.Price = price.ToString();
            Assert.True(controller.GoodsDo());
            // The saved goods are found by symbol, so a symbol reused on the shared server would
            // make Single throw.
            return ((List<WarehouseGoods>)new GoodsesRestHelper(rest).GetBlWarehouseGiveMeGoodses(new WarehouseGoods { symbol = symbol })).Single();
        }

        WarehouseWarehouse AddWarehouse(string code)
        {
            return (WarehouseWarehouse)new WarehouseRestHelper(rest).AddBlWarehouseCreateWarehouse(new WarehouseWarehouse { code = code, name = "Magazyn " + code });
        }

        // Connector.GetStocks(filter with the warehouse, true), as TowaryWMagazynie and ListaTowarow ask it
        WarehouseStock Stock(WarehouseWarehouse warehouse, WarehouseGoods goods, corePriceKind.AlgebraicProduct priceKind = null)
        {
            var warehousesController = new WarehousesController(rest, warehousesHelper);
            var goodsesController = new GoodsesController(rest, new GoodsesRestHelper(rest));
            // Connector takes both controllers by ref so that it can set their selections.
            var connector = new Connector(ref warehousesController, ref goodsesController, warehouse, priceKind);
            connector.GetStocks(new WarehouseStock { warehouse = connector.SelectedWarehouse }, true);
            // SingleOrDefault gives null when the warehouse holds no stock of these goods, which
            // EditedPzChangesStock expects after deleting a line. Assert.Same then also expects
            // the goods controller's selection to be null.
            connector.SelectedStock = connector.Stocks.SingleOrDefault(s => s.goods.id == goods.id);
            Assert.Same(connector.SelectedStock?.goods, goodsesController.SelectedGoods);
            // The result is the stock the warehouses controller now holds as selected, so this
            // also checks that Connector passed the selection on.
            return warehousesController.SelectedStock;
        }

        // PzPrzyjecieMagazynow (Add): the controller numbers the new document; its lines and save as saveDocument builds them
        WarehouseWarehouseDocument AddDocument(WarehouseDocument kind, WarehouseWarehouse warehouse, WarehouseGoods goods, long amount)
        {
            var controller = new AdoptionWarehouseController(rest, goodsHelper, new ContractorRestHelper(rest), warehousesHelper, kind, WindowTypes.Add);
            var document = controller.WarehouseWarehouseDocument;
            // A controller in Add mode already proposes a number on construction, and it must
            // equal GenerateDocumentNumber for StartDate.
            Assert.Equal(controller.GenerateDocumentNumber(controller.StartDate), document.number);
            // The warehouse is taken from the controller's own list and matched by id, as a user
            // picking it would do.
            controller.SelectedWarehouse = controller.Warehouses.Single(w => w.id == warehouse.id);
            document.contractor = new CrmContractor { name = "Kontrahent" };
            // The goods are reloaded by id so the line has their stored prices. With PriceType
            // registration, NetValue is amount times the registration price; for example, 4 × 100
            // = 400.
            var line = new WarehouseWarehouseDocumentSpecification { goods = (WarehouseGoods)goodsHelper.GetBlWarehouseGiveMeGoods(goods.id), amount = amount, PriceType = corePriceType.registration };
            // One position per line carries the whole amount at the line's net value.
            line.warehouseDocumentPositions = new List<WarehouseWarehouseDocumentPosition> { new WarehouseWarehouseDocumentPosition { amount = line.amount, buyPrice = line.NetValue } };
            document.warehouseDocumentSpecifications.Add(line);
            document.accountingYear = controller.StartDate.Year;
            document.accountingMonth = controller.StartDate.Month;
            // Only the id of the chosen warehouse is sent as sourceWarehouse.
            document.sourceWarehouse = new WarehouseWarehouse { id = controller.SelectedWarehouse.id };
            document.date = Helper.NewDateTime.ToString(controller.StartDate);
            var response = (WarehouseWarehouseDocument)documentsHelper.AddBlRegistryCreateWarehouseDocument(document);
            // The counter the server assigns must equal the one parsed from the proposed number,
            // so the controller's proposal has to be the server's next counter.
            Assert.Equal(controller.GetCounterFromNumber(document.number), response.counterValue);
            // The document is then renamed from the server's counter; for example, counter 3 in
            // month 5 becomes "3/5/" followed by the year. The changed document is returned.
            return (WarehouseWarehouseDocument)documentsHelper.ChangeBlRegistryChangeWarehouseDocument(new WarehouseWarehouseDocument
            {
                id = response.id, number = response.counterValue + "/" + document.accountingMonth + "/" + document.accountingYear
            });
        }

        [Fact]
        public void GoodsWithPricesAddEditDelete()
        {
            var created = AddGoods("TW-1", 100);
            // There are two prices: the registration price set through Price and the det sale
            // price set through the price controller.
            Assert.Equal(2, created.prices.Count);
            Assert.Equal("100", created.Price);
            // The test expects 123 as the gross value of the 100 net price.
            Assert.Equal("123", created.PriceBrutto);
            Assert.Equal("spec", created.CorePrice.priceKind.code);

            // TowaryIUslugi: GoodsesController lists it; Towar (Edit) loads it with its registration price and saves a new one
            Assert.Contains(new GoodsesController(rest, new GoodsesRestHelper(rest)).Goodses, g => g.id == created.id);
            var edit = new GoodsController(rest, goodsHelper, WindowTypes.Edit, created.id);
            // Edit mode loads the registration price back into Price as "100".
            Assert.Equal("100", edit.Price);
            Assert.Equal(2, edit.PriceController.CorePrices.Count);
            edit.Price = "150";
            Assert.True(edit.GoodsDo());
            var changed = (WarehouseGoods)goodsHelper.GetBlWarehouseGiveMeGoods(created.id);
            Assert.Equal("150", changed.Price);
            // The price ids are the same before and after the edit, so saving updates the stored
            // prices instead of adding new ones.
            Assert.Equal(created.prices.Select(p => p.id).OrderBy(i => i), changed.prices.Select(p => p.id).OrderBy(i => i));

            // TowaryIUslugi → Usuń
            Assert.True(new GoodsController(rest, goodsHelper, WindowTypes.Delete, created.id).GoodsDo());
            // After deletion, asking for the goods returns a CoreFailure instead of the goods.
            Assert.IsType<CoreFailure>(goodsHelper.GetBlWarehouseGiveMeGoods(created.id));

            // TowaryIUslugi's filter after a list the server refused: no goods rather than a crash
            var session = Cache.SessionCache["session"];
            // With an unknown session, the list request made by the GoodsesController constructor
            // is refused. The finally block restores the real session even if construction throws.
            Cache.SessionCache["session"] = new pl.com.lanvilia.merp.domain.model.auth.AuthSession { uuid = "nieznana" };
            GoodsesController refused;
            try
            {
                refused = new GoodsesController(rest, new GoodsesRestHelper(rest));
            }
            finally
            {
                Cache.SessionCache["session"] = session;
            }
            refused.SelectedFind = "Nazwa";
            // Searching that controller's list by name then returns an empty result instead of
            // throwing.
            Assert.Empty(refused.Search("Tow"));
        }

        [Fact]
        public void AssortmentGroupsAddEditDelete()
        {
            IAssortmentGroupHelper helper = new AssortmentGroupRestHelper(rest);
            // This controller uses the ADD, MODIFY and DELETE window types rather than the Add,
            // Edit and Delete used for goods; -1 is the id in add mode.
            var add = new AssortmentGroupController(rest, helper, WindowTypes.ADD, -1);
            add.AssortmentGroup = new warehouseAssortmentGroup.AlgebraicProduct { code = "L", name = "Listwy", description = "Listwy" };
            Assert.True(add.AssortmentGroupDo());
            // The new group is found by name in a fresh list, so the name must be unique on the
            // shared server.
            var group = new AssortmentsGroupController(rest, helper).AssortmentGroups.Single(g => g.name == "Listwy");

            var edit = new AssortmentGroupController(rest, helper, WindowTypes.MODIFY, group.id);
            Assert.Equal("L", edit.AssortmentGroup.code);
            edit.AssortmentGroup.name = "Listwy drewniane";
            Assert.True(edit.AssortmentGroupDo());
            // Reloading by id shows that the rename was saved.
            Assert.Equal("Listwy drewniane", ((warehouseAssortmentGroup.AlgebraicProduct)helper.GetAssortmentGroup(group.id)).name);

            Assert.True(new AssortmentGroupController(rest, helper, WindowTypes.DELETE, group.id).AssortmentGroupDo());
            // After DELETE, a fresh list no longer contains the id.
            Assert.DoesNotContain(new AssortmentsGroupController(rest, helper).AssortmentGroups, g => g.id == group.id);
        }

        [Fact]
        public void WarehousesListWithAddressesAndLoadForEdit()
        {
            // WarehouseController.WarehouseDo (Insert) after UpdateAddresses
            var residence = new CoreAddress
            {
                extensionType = coreAddressExtensionType.administration,
                extensionContent = new CoreAdministrationAddress { tpe = coreAdministrationAddressType.residence, city = "Łódź", street = "Piotrkowska", houseNo = "1", country = new coreCountry.AlgebraicProduct { id = 100 } },
            };
            // The warehouse and its residence address are created in one request. Country id 100
            // and type id 50 refer to server dictionary entries whose names the last assertions
            // read back.
            var created = (WarehouseWarehouse)new WarehouseRestHelper(rest).AddBlWarehouseCreateWarehouse(
                new WarehouseWarehouse { code = "MA", name = "Magazyn A", isMain = true, warehouseType = new warehouseWarehouseType.AlgebraicProduct { id = 50 }, address = residence });

            // Magazyny: the list with its row number and address
            var warehouses = new WarehousesController(rest, warehousesHelper).Warehouses;
            var row = warehouses.Single(w => w.id == created.id);
            // The list row joins city, street and house number with spaces.
            Assert.Equal("Łódź Piotrkowska 1", row.Address);
            // Lp is the row's 1-based position in the list.
            Assert.Equal(warehouses.IndexOf(row) + 1, row.Lp);

            // Magazyn (Edit): the controller's WarehouseMock and residence address of the loaded warehouse
            var crmHelper = new CrmHelper();
            // WarehouseMock wraps the loaded warehouse. CrmHelper deserializes its addresses and
            // filters them to the residence kind, of which there must be exactly one.
            var mock = new WarehouseController.WarehouseMock((WarehouseWarehouse)new WarehouseRestHelper(rest).GetBlWarehouseGiveMeWarehouse(created.id));
            var address = (CoreAdministrationAddress)crmHelper.GetAdministrationAddresses(crmHelper.DeserializeCoreAddresses(mock.addresses), coreAdministrationAddressType.residence).Single().extensionContent;
            // The address and the warehouse type come back carrying the names of the referenced
            // dictionary entries, not only their ids.
            Assert.Equal("Polska", address.country.name);
            Assert.Equal("Towary", mock.warehouseType.name);
        }

        [Fact]
        public void PzRaisesStockWzLowersItAndDocumentsAreNumbered()
        {
            var warehouse = AddWarehouse("MS");
            var goods = AddGoods("TW-2", 100);

            // Two receipts, of 10 and 1 units, are created with the GoodsReceipt and Pz kinds.
            var pz = AddDocument(WarehouseDocument.GoodsReceipt, warehouse, goods, 10);
            var pz2 = AddDocument(WarehouseDocument.Pz, warehouse, goods, 1);
            // A third controller, of kind PZ, is built only to read numbers. The counters of pz,
            // pz2 and its own proposal must run consecutively, for example 1, 2 and 3, so these
            // receipt kinds share one sequence.
            var next = new AdoptionWarehouseController(rest, goodsHelper, new ContractorRestHelper(rest), warehousesHelper, WarehouseDocument.PZ, WindowTypes.Add);
            Assert.Equal(next.GetCounterFromNumber(pz.number) + 1, next.GetCounterFromNumber(pz2.number));
            Assert.Equal(next.GetCounterFromNumber(pz2.number) + 1, next.GetCounterFromNumber(next.WarehouseWarehouseDocument.number));
            var stock = Stock(warehouse, goods, PriceKind("det"));
            // Receiving 10 + 1 gives 11. The buy net price is the line's registration price of
            // 100, and under det the price is the 120 set by AddGoods.
            Assert.Equal("11", stock.Amount);
            Assert.Equal(100, stock.priceVersionStocks[0].buyNetPrice);
            Assert.Equal("120", stock.Price);

            var wz = AddDocument(WarehouseDocument.GoodsIssue, warehouse, goods, 4);
            // The renumbered WZ must end with the current month and year.
            Assert.EndsWith("/" + DateTime.Now.Month + "/" + DateTime.Now.Year, wz.number);
            stock = Stock(warehouse, goods);
            // Issuing 4 of the 11 leaves 7, and the stock counts those 4 as expenditures.
            Assert.Equal("7", stock.Amount);
            Assert.Equal(4, (long)stock.expenditures);

            // DokumentyMagazynowe: documents of the chosen warehouse, by kind; delete one
            var documents = new DocumentsWarehouseController(documentsHelper, warehousesHelper);
            documents.SelectedWarehouse = documents.Warehouses.Single(w => w.id == warehouse.id);
            documents.SelectedDocumentTime = "Bieżący miesiąc";
            // With this time filter, all three documents of this new warehouse show: two receipts
            // and one issue.
            Assert.Equal(3, documents.FilterDocuments().Count);
            documents.SelectedDocumentKind = "WZ";
            var issue = Assert.Single(documents.FilterDocuments());
            // The WZ line's position carries 4 × 100, so its sum is 400.
            Assert.Equal(400, issue.SumPrice);
            documents.deleteDocument(wz.id);
            // After the only WZ is deleted, the WZ filter is empty and the stock is back at 11.
            Assert.Empty(documents.FilterDocuments());
            Assert.Equal("11", Stock(warehouse, goods).Amount);
        }

        [Fact]
        public void EditedPzChangesStock()
        {
            var warehouse = AddWarehouse("ME");
            var goods = AddGoods("TW-3", 50);
            var second = AddGoods("TW-4", 10);
            var pz = AddDocument(WarehouseDocument.PZ, warehouse, goods, 5);
            // giveMeEntity, with the document id as the message, returns the whole document with
            // its lines.
            var document = (WarehouseWarehouseDocument)server.Send(pz.id, warehouseEntityType.warehouseDocument, coreOperation.basic.giveMeEntity).ReturnMessage<WarehouseWarehouseDocument>(server.RestHelper);

            // saveDocument (UPGRADE): changed amount, a new line, a new position per line; unchanged header fields left out
            var specification = document.warehouseDocumentSpecifications.Single();
            // Amount is set as text, and the new positions below read the numeric amount, so the
            // later stock of 7 depends on this setter updating it.
            specification.Amount = "7";
            specification.PriceType = corePriceType.registration;
            document.warehouseDocumentSpecifications.Add(new WarehouseWarehouseDocumentSpecification { goods = second, amount = 3, PriceType = corePriceType.registration });
            foreach (var s in document.warehouseDocumentSpecifications)
                s.warehouseDocumentPositions = new List<WarehouseWarehouseDocumentPosition> { new WarehouseWarehouseDocumentPosition { amount = s.amount, buyPrice = s.NetValue } };
            // Header fields sent as null are left unchanged on the server; the source warehouse is
            // still the original one afterwards.
            document.sourceWarehouse = null;
            document.date = null;
            document.contractor = null;
            documentsHelper.ChangeBlRegistryChangeWarehouseDocument(document);
            Assert.Equal("7", Stock(warehouse, goods).Amount);
            Assert.Equal("3", Stock(warehouse, second).Amount);
            var changed = (WarehouseWarehouseDocument)server.Send(pz.id, warehouseEntityType.warehouseDocument, coreOperation.basic.giveMeEntity).ReturnMessage<WarehouseWarehouseDocument>(server.RestHelper);
            // 350 + 30 gives 380 across both lines.
            Assert.Equal(380, changed.SumPrice);
            Assert.Equal(warehouse.id, changed.sourceWarehouse.id);

            // deleteDocument (UPGRADE): the line goes at once
            documentsHelper.DeleteRegistrySpecification(changed.warehouseDocumentSpecifications.Single(s => s.goods.id == second.id).id);
            Assert.Null(Stock(warehouse, second));
        }

        [Fact]
        public void ServicesListedAsRowsWithoutStock()
        {
            // This is a service: AddGoods with areGoods false, a registration price of 70 and a
            // det sale price of 84.
            var service = AddGoods("US-1", 70, false);

            // ListaTowarow for services (no warehouse): the goods list as rows, priced by the contractor's kind
            var warehousesController = new WarehousesController(rest, warehousesHelper);
            var goodsesController = new GoodsesController(rest, new GoodsesRestHelper(rest));
            // No warehouse is given, and the spec price kind prices the rows.
            var connector = new Connector(ref warehousesController, ref goodsesController, null, PriceKind("spec"));
            // The filter asks only for non-goods, and the second argument is false here, whereas
            // Stock passes true.
            connector.GetStocks(new WarehouseStock { goods = new WarehouseGoods { areGoods = false } }, false);
            Assert.All(connector.Stocks, s => Assert.False(s.goods.areGoods));
            var row = connector.Stocks.Single(s => s.goods.id == service.id);
            // The service rows show an amount of "0", and under the spec kind the test expects 70,
            // the registration price passed to AddGoods, not the det sale price of 84.
            Assert.Equal("0", row.Amount);
            Assert.Equal("70", row.Price);
            Assert.True(row.goods.IsService);
        }

        [Fact]
        public void StockAndDocumentRules()
        {
            // These goods are built in memory: a registration price of 100 under kind 92, a sale
            // price of 80 under kind 91 with PriceVat 25, and 12 per package.
            var goods = new WarehouseGoods
            {
                quantityInPackage = 12,
                prices = new List<CorePrice>
                {
                    new CorePrice { priceType = corePriceType.registration, price = 100, priceKind = new corePriceKind.AlgebraicProduct { id = 92, basePriceMargin = 0 } },
                    new CorePrice { priceType = corePriceType.sale, price = 80, priceKind = new corePriceKind.AlgebraicProduct { id = 91, basePriceMargin = 0 }, PriceVat = 25 },
                },
            };

            // WarehouseStock: amount is the sum of the price versions, the price follows the contractor's price kind
            var stock = new WarehouseStock
            {
                goods = goods,
                priceVersionStocks = new List<WarehousePriceVersionStock> { new WarehousePriceVersionStock { state = 3 }, new WarehousePriceVersionStock { state = 4 } },
            };
            // The price version states 3 and 4 add up to 7.
            Assert.Equal("7", stock.Amount);
            Assert.Equal("12", stock.Package);
            // Without a PriceKind the registration price of 100 is shown. Setting kind 91 switches
            // to its sale price of 80, and the gross of 100 is 80 with its 25 percent PriceVat
            // added.
            Assert.Equal("100", stock.Price);
            stock.PriceKind = new corePriceKind.AlgebraicProduct { id = 91, basePriceMargin = 0 };
            Assert.Equal("80", stock.Price);
            Assert.Equal("100", stock.PriceBrutto);
            // An empty stock with no price versions reads "0" instead of failing.
            Assert.Equal("0", new WarehouseStock().Amount);

            // lines: value at the registration price, nothing without a price type; the newest position counts
            var line = new WarehouseWarehouseDocumentSpecification { goods = goods, amount = 5 };
            // Without a PriceType, NetValue is 0. A registration PriceType on goods with no prices
            // gives null instead, as the unpriced line shows below.
            Assert.Equal(0, line.NetValue);
            line.PriceType = corePriceType.registration;
            // With the registration PriceType the value is 5 × 100 = 500.
            Assert.Equal(500, line.NetValue);
            line.warehouseDocumentPositions = new List<WarehouseWarehouseDocumentPosition>
            {
                new WarehouseWarehouseDocumentPosition { id = 9, buyPrice = 500 }, new WarehouseWarehouseDocumentPosition { id = 4, buyPrice = 300 },
            };
            var unpriced = new WarehouseWarehouseDocumentSpecification { goods = new WarehouseGoods { prices = new List<CorePrice>() }, amount = 2, PriceType = corePriceType.registration, warehouseDocumentPositions = new List<WarehouseWarehouseDocumentPosition>() };
            // SumPrice is 500: of the line's positions, the one with the higher id 9 and buyPrice
            // 500 counts over id 4 with 300, and the unpriced line adds nothing.
            Assert.Equal(500, new WarehouseWarehouseDocument { warehouseDocumentSpecifications = new List<WarehouseWarehouseDocumentSpecification> { line, unpriced } }.SumPrice);
            // With a null last argument, both the price text and the net value text of
            // DocumentsModelView are empty.
            Assert.Equal(("", ""), (new DocumentsModelView(1, "Towar", "TW", 2, null).Price, new DocumentsModelView(1, "Towar", "TW", 2, null).NetValue));
            Assert.Null(unpriced.NetValue);
            Assert.Equal("", unpriced.goods.PriceBrutto);

            // transfers keep the issued amount under its own name
            var transfers = Newtonsoft.Json.Linq.JObject.Parse("{'expenditureAmount':5}").ToObject<WarehouseTransfers>();
            // JSON reading and writing keep the key expenditureAmount, so 5 goes in and comes out
            // under the same name.
            Assert.Equal(5, (int)Newtonsoft.Json.Linq.JObject.FromObject(transfers)["expenditureAmount"]);

            // SetOnlyId keeps only ids in a stock filter
            var filter = new WarehouseStock { warehouse = new WarehouseWarehouse { id = 5, name = "X" }, goods = new WarehouseGoods { areGoods = true } };
            // SetOnlyId clears the warehouse's other fields, such as name, but keeps the goods'
            // areGoods flag that the filter relies on.
            filter.SetOnlyId();
            Assert.Null(filter.warehouse.name);
            Assert.True(filter.goods.areGoods);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.controller.crm;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using Xunit;

namespace pl.com.lanvilia.merp.tests
{
    [Collection("server")]
    public class WarehouseTests
    {
        readonly StubServerFixture server;

        public WarehouseTests(StubServerFixture server)
        {
            this.server = server;
        }

        T Send<T>(object message, object entityType, coreOperation.AlgebraicSum operation)
        {
            return server.Send(message, entityType, operation).ReturnMessage<T>(server.RestHelper);
        }

        // PriceRestHelper.GetBlWarehouseGiveMePriceKinds, then PriceController.GetPriceKind(code)
        corePriceKind.AlgebraicProduct PriceKind(string code)
        {
            return Send<List<corePriceKind.AlgebraicProduct>>(new corePriceKind.AlgebraicProduct(), coreEntityType.priceKind, coreOperation.basic.giveMeEntities)
                .Single(k => k.code == code);
        }

        // GoodsRestHelper.AddBlWarehouseCreateGoods: towar z cenami jak po GoodsController.RecalculatePrice i GoodsDo (Add)
        WarehouseGoods AddGoods(string symbol, long price)
        {
            var goods = new WarehouseGoods
            {
                symbol = symbol, name = "Towar " + symbol, areGoods = true,
                unitOfMeasure = new coreUnitOfMeasure.AlgebraicProduct { id = 60 }, saleVatRate = new coreVatRate.AlgebraicProduct { id = 70 },
                prices = new List<CorePrice>
                {
                    new CorePrice { priceKind = PriceKind("spec"), priceType = corePriceType.registration, price = price },
                    new CorePrice { priceKind = PriceKind("det"), priceType = corePriceType.sale, price = price + price / 5 },
                    new CorePrice { priceKind = PriceKind("hurt"), priceType = corePriceType.sale, price = price + price / 5 - (price + price / 5) / 20 },
                },
            };
            return Send<WarehouseGoods>(goods, warehouseEntityType.goods, coreOperation.basic.createEntity);
        }

        WarehouseWarehouse AddWarehouse(string code)
        {
            return Send<WarehouseWarehouse>(new WarehouseWarehouse { code = code, name = "Magazyn " + code, isMain = false }, warehouseEntityType.warehouse, coreOperation.basic.createEntity);
        }

        // WarehousesRestHelper.GetWarehousesStocks with the filter cut by WarehouseStock.SetOnlyId (WarehousesController.GetStocks)
        WarehouseStock Stock(WarehouseWarehouse warehouse, WarehouseGoods goods)
        {
            var filter = new WarehouseStock { warehouse = warehouse };
            filter.SetOnlyId();
            return Send<List<WarehouseStock>>(filter, warehouseEntityType.stock, coreOperation.basic.giveMeEntities).SingleOrDefault(s => s.goods.id == goods.id);
        }

        // OnceRestHelper.GetCounter as AdoptionWarehouseController.GenerateDocumentNumber asks it
        long? Counter(string code, DateTime date)
        {
            var counters = Send<List<CoreCounter>>(new CoreCounter { code = code, month = date.Month, year = date.Year }, coreEntityType.counter, coreOperation.basic.giveMeEntities);
            return counters.Any() ? counters[0].number : null;
        }

        // AdoptionWarehouseController.saveDocument (ADD): type from the session list, one position per line valued at NetValue,
        // DocumentsHelper.AddBlRegistryCreateWarehouseDocument, then ChangeBlRegistryChangeWarehouseDocument with the number
        WarehouseWarehouseDocument AddDocument(warehouseWarehouseDocumentKind.AlgebraicSum kind, string code, WarehouseWarehouse warehouse, WarehouseGoods goods, long amount)
        {
            var date = DateTime.Now;
            var type = Send<List<WarehouseWarehouseDocumentType>>(new WarehouseWarehouseDocumentType(), warehouseEntityType.warehouseDocumentType, coreOperation.basic.giveMeEntities)
                .Where(t => Equals(t.warehouseDocumentKind, kind)).ToList()[0];
            var specification = new WarehouseWarehouseDocumentSpecification { goods = goods, amount = amount, PriceType = corePriceType.registration };
            specification.warehouseDocumentPositions = new List<WarehouseWarehouseDocumentPosition> { new WarehouseWarehouseDocumentPosition { amount = amount, buyPrice = specification.NetValue } };
            var document = new WarehouseWarehouseDocument
            {
                accountingYear = date.Year, accountingMonth = date.Month, sourceWarehouse = new WarehouseWarehouse { id = warehouse.id },
                date = Helper.NewDateTime.ToString(date), number = ((Counter(code, date) ?? 0) + 1) + "/" + date.Month + "/" + date.Year,
                contractor = new CrmContractor { name = "Dostawca" }, warehouseDocumentType = type,
                warehouseDocumentSpecifications = new List<WarehouseWarehouseDocumentSpecification> { specification },
            };
            var response = Send<WarehouseWarehouseDocument>(document, warehouseEntityType.warehouseDocument, coreOperation.basic.createEntity);
            Assert.Equal(Counter(code, date), response.counterValue);
            return Send<WarehouseWarehouseDocument>(new WarehouseWarehouseDocument { id = response.id, number = response.counterValue + "/" + date.Month + "/" + date.Year },
                warehouseEntityType.warehouseDocument, coreOperation.basic.changeEntity);
        }

        [Fact]
        public void GoodsWithPricesAddChangeRemove()
        {
            var created = AddGoods("TW-1", 100);

            // GoodsesRestHelper.GetBlWarehouseGiveMeGoodses (TowaryIUslugi), GoodsRestHelper.GetBlWarehouseGiveMeGoods (Towar)
            Assert.Contains(Send<List<WarehouseGoods>>(new WarehouseGoods { areGoods = true }, warehouseEntityType.goods, coreOperation.basic.giveMeEntities), g => g.id == created.id);
            var goods = Send<WarehouseGoods>(created.id, warehouseEntityType.goods, coreOperation.basic.giveMeEntity);
            Assert.Equal(3, goods.prices.Count);
            Assert.Equal("100", goods.Price);
            Assert.Equal("123", goods.PriceBrutto);
            Assert.Equal("szt", goods.unitOfMeasure.name);

            // GoodsDo (Change): the registration price keeps its id, all prices travel inside the goods
            goods.CorePrice.price = 200;
            Send<WarehouseGoods>(goods, warehouseEntityType.goods, coreOperation.basic.changeEntity);
            var changed = Send<WarehouseGoods>(created.id, warehouseEntityType.goods, coreOperation.basic.giveMeEntity);
            Assert.Equal("200", changed.Price);
            Assert.Equal(goods.prices.Select(p => p.id), changed.prices.Select(p => p.id));

            // GoodsDo (Remove)
            Assert.Equal(coreOperation.basic.entityRemoved.id, server.Send(created.id, warehouseEntityType.goods, coreOperation.basic.removeEntity).Operation);
            Assert.True(server.Send(created.id, warehouseEntityType.goods, coreOperation.basic.giveMeEntity).Failed);
        }

        [Fact]
        public void AssortmentGroupsAddChangeRemove()
        {
            // AssortmentGroupRestHelper, as AssortmentGroupController.AssortmentGroupDo and AssortmentsGroupController use it
            var group = Send<warehouseAssortmentGroup.AlgebraicProduct>(new warehouseAssortmentGroup.AlgebraicProduct { code = "L", name = "Listwy", description = "Listwy" },
                warehouseEntityType.assortmentGroup, coreOperation.basic.createEntity);
            group.name = "Listwy drewniane";
            Send<warehouseAssortmentGroup.AlgebraicProduct>(group, warehouseEntityType.assortmentGroup, coreOperation.basic.changeEntity);
            Assert.Equal(group, Send<warehouseAssortmentGroup.AlgebraicProduct>(group.id, warehouseEntityType.assortmentGroup, coreOperation.basic.giveMeEntity));

            server.Send(group.id, warehouseEntityType.assortmentGroup, coreOperation.basic.removeEntity);
            var groups = Send<List<warehouseAssortmentGroup.AlgebraicProduct>>(new warehouseAssortmentGroup.AlgebraicProduct(), warehouseEntityType.assortmentGroup, coreOperation.basic.giveMeEntities);
            Assert.DoesNotContain(groups, g => g.id == group.id);
            Assert.Contains(groups, g => g.code == "TOW");
        }

        [Fact]
        public void WarehouseWithResidenceAddressLoadsForEdit()
        {
            // WarehouseController.GoodsDo (Insert) after UpdateAddresses
            var residence = new CoreAddress
            {
                extensionType = coreAddressExtensionType.administration,
                extensionContent = new CoreAdministrationAddress { tpe = coreAdministrationAddressType.residence, city = "Łódź", street = "Piotrkowska", houseNo = "1", country = new coreCountry.AlgebraicProduct { id = 100 } },
            };
            var created = Send<WarehouseWarehouse>(new WarehouseWarehouse { code = "MA", name = "Magazyn A", isMain = true, warehouseType = new warehouseWarehouseType.AlgebraicProduct { id = 50 }, address = residence },
                warehouseEntityType.warehouse, coreOperation.basic.createEntity);

            // the controller's constructor (Update/Show/Delete): giveMeEntity, WarehouseMock, residence address
            var crmHelper = new CrmHelper();
            var mock = new WarehouseController.WarehouseMock(Send<WarehouseWarehouse>(created.id, warehouseEntityType.warehouse, coreOperation.basic.giveMeEntity));
            var address = (CoreAdministrationAddress)crmHelper.GetAdministrationAddresses(crmHelper.DeserializeCoreAddresses(mock.addresses), coreAdministrationAddressType.residence).Single().extensionContent;
            Assert.Equal("Łódź", address.city);
            Assert.Equal("Polska", address.country.name);
            Assert.Equal("Towary", mock.warehouseType.name);
        }

        [Fact]
        public void PzRaisesStockWzLowersItAndDocumentsAreNumbered()
        {
            var warehouse = AddWarehouse("MS");
            var goods = AddGoods("TW-2", 100);
            var before = Counter("PZ", DateTime.Now) ?? 0;

            var pz = AddDocument(warehouseWarehouseDocumentKind.pz, "PZ", warehouse, goods, 10);
            Assert.Equal((before + 1) + "/" + DateTime.Now.Month + "/" + DateTime.Now.Year, pz.number);
            var stock = Stock(warehouse, goods);
            Assert.Equal("10", stock.Amount);
            Assert.Equal(100, stock.priceVersionStocks.Single().buyNetPrice);
            Assert.Equal("100", stock.Price);

            var wz = AddDocument(warehouseWarehouseDocumentKind.wz, "WZ", warehouse, goods, 4);
            Assert.Equal("6", Stock(warehouse, goods).Amount);
            Assert.Equal(4, (long)Stock(warehouse, goods).expenditures);
            Assert.StartsWith((before + 2) + "/", AddDocument(warehouseWarehouseDocumentKind.pz, "PZ", warehouse, goods, 1).number);

            // DocumentsWarehouseController: documents of the chosen warehouse; delete a document
            var documents = Send<List<WarehouseWarehouseDocument>>(new WarehouseWarehouseDocument { sourceWarehouse = new WarehouseWarehouse { id = warehouse.id } },
                warehouseEntityType.warehouseDocument, coreOperation.basic.giveMeEntities);
            Assert.Equal(3, documents.Count);
            Assert.Equal(400, documents.Single(d => d.id == wz.id).SumPrice);
            Assert.Equal("wz", documents.Single(d => d.id == wz.id).warehouseDocumentType.code);
            server.Send(wz.id, warehouseEntityType.warehouseDocument, coreOperation.basic.removeEntity);
            Assert.Equal("11", Stock(warehouse, goods).Amount);
        }

        [Fact]
        public void EditedPzChangesStock()
        {
            var warehouse = AddWarehouse("ME");
            var goods = AddGoods("TW-3", 50);
            var second = AddGoods("TW-4", 10);
            var pz = AddDocument(warehouseWarehouseDocumentKind.pz, "PZ", warehouse, goods, 5);
            var document = Send<WarehouseWarehouseDocument>(pz.id, warehouseEntityType.warehouseDocument, coreOperation.basic.giveMeEntity);

            // saveDocument (UPGRADE): changed amount, a new line, a new position per line; unchanged header fields left out
            var specification = document.warehouseDocumentSpecifications.Single();
            specification.Amount = "7";
            specification.PriceType = corePriceType.registration;
            var added = new WarehouseWarehouseDocumentSpecification { goods = second, amount = 3, PriceType = corePriceType.registration };
            document.warehouseDocumentSpecifications.Add(added);
            foreach (var s in document.warehouseDocumentSpecifications)
                s.warehouseDocumentPositions = new List<WarehouseWarehouseDocumentPosition> { new WarehouseWarehouseDocumentPosition { amount = s.amount, buyPrice = s.NetValue } };
            document.sourceWarehouse = null;
            document.date = null;
            document.contractor = null;
            Send<WarehouseWarehouseDocument>(document, warehouseEntityType.warehouseDocument, coreOperation.basic.changeEntity);
            Assert.Equal("7", Stock(warehouse, goods).Amount);
            Assert.Equal("3", Stock(warehouse, second).Amount);
            var changed = Send<WarehouseWarehouseDocument>(pz.id, warehouseEntityType.warehouseDocument, coreOperation.basic.giveMeEntity);
            Assert.Equal(380, changed.SumPrice);
            Assert.Equal(warehouse.id, changed.sourceWarehouse.id);

            // deleteDocument (UPGRADE): DocumentsHelper.DeleteRegistrySpecification removes the line at once
            server.Send(changed.warehouseDocumentSpecifications.Single(s => s.goods.id == second.id).id, warehouseEntityType.warehouseDocumentSpecification, coreOperation.basic.removeEntity);
            Assert.Null(Stock(warehouse, second));
            Assert.Single(Send<WarehouseWarehouseDocument>(pz.id, warehouseEntityType.warehouseDocument, coreOperation.basic.giveMeEntity).warehouseDocumentSpecifications);
        }

        [Fact]
        public void StockAndDocumentRules()
        {
            var goods = new WarehouseGoods
            {
                quantityInPackage = 12,
                prices = new List<CorePrice>
                {
                    new CorePrice { priceType = corePriceType.registration, price = 100, priceKind = new corePriceKind.AlgebraicProduct { id = 92, code = "spec", basePriceMargin = 0 } },
                    new CorePrice { priceType = corePriceType.sale, price = 80, priceKind = new corePriceKind.AlgebraicProduct { id = 91, code = "hurt", basePriceMargin = 0 }, PriceVat = 25 },
                },
            };

            // WarehouseStock: amount is the sum of the price versions, the price follows the contractor's price kind
            var stock = new WarehouseStock
            {
                goods = goods,
                priceVersionStocks = new List<WarehousePriceVersionStock> { new WarehousePriceVersionStock { state = 3 }, new WarehousePriceVersionStock { state = 4 } },
            };
            Assert.Equal("7", stock.Amount);
            Assert.Equal("12", stock.Package);
            Assert.Equal("100", stock.Price);
            stock.PriceKind = new corePriceKind.AlgebraicProduct { id = 91, code = "hurt", basePriceMargin = 0 };
            Assert.Equal("80", stock.Price);
            Assert.Equal("100", stock.PriceBrutto);
            Assert.Equal("0", new WarehouseStock().Amount);

            // lines: value at the registration price; nothing without a price type; the newest position counts
            var line = new WarehouseWarehouseDocumentSpecification { goods = goods, amount = 5 };
            Assert.Equal(0, line.NetValue);
            line.PriceType = corePriceType.registration;
            Assert.Equal(500, line.NetValue);
            line.warehouseDocumentPositions = new List<WarehouseWarehouseDocumentPosition>
            {
                new WarehouseWarehouseDocumentPosition { id = 9, buyPrice = 500 }, new WarehouseWarehouseDocumentPosition { id = 4, buyPrice = 300 },
            };
            var document = new WarehouseWarehouseDocument { warehouseDocumentSpecifications = new List<WarehouseWarehouseDocumentSpecification> { line } };
            Assert.Equal(500, document.SumPrice);

            // goods vs service; SetOnlyId keeps only ids in a stock filter
            Assert.True(new WarehouseGoods { areGoods = false }.IsService);
            var filter = new WarehouseStock { warehouse = new WarehouseWarehouse { id = 5, name = "X" }, goods = new WarehouseGoods { areGoods = true } };
            filter.SetOnlyId();
            Assert.Null(filter.warehouse.name);
            Assert.True(filter.goods.areGoods);
        }
    }
}

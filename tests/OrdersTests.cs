/*
 * Tests sale orders against the shared server fixture and checks order sums and line realization
 * in memory. Orders are created on the server and read back through the orders list controller or
 * the single-order controller, which loads stock for its warehouse. The in-memory checks show that
 * SumPrice multiplies ordered amount by the goods' registration price, ignoring line and sale
 * prices. They also show that Realization caps the ordered amount by the goods available.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.sale;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.controller.sale;
using pl.com.lanvilia.merp.ui.rest;
using Xunit;

namespace pl.com.lanvilia.merp.tests
{
    [Collection("server")]
    public class OrdersTests
    {
        readonly StubServerFixture server;

        public OrdersTests(StubServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Goods carrying one price of the registration type; SumPrice reads that price, not the
        /// order line's own price.
        /// </summary>
        static WarehouseGoods Goods(string name, long registrationPrice)
        {
            return new WarehouseGoods { name = name, prices = new List<CorePrice> { new CorePrice { price = registrationPrice, priceType = corePriceType.registration } } };
        }

        SaleOrder CreateOrder(string number, saleOrderKind.AlgebraicSum kind, params SaleOrderSpecification[] lines)
        {
            // Contractor name and type code both come from the order number, so each order stays
            // recognisable in the shared server's list.
            var order = new SaleOrder
            {
                number = number,
                contractor = new CrmContractor { name = "Kontrahent " + number },
                orderType = new SaleOrderType { code = number, orderKind = kind },
                orderState = new SaleOrderState { orderStatus = saleOrderStatus.placed },
                orderSpecifications = new List<SaleOrderSpecification>(lines),
            };
            return server.Send(order, saleEntityType.order, coreOperation.basic.createEntity).ReturnMessage<SaleOrder>(server.RestHelper);
        }

        [Fact]
        public void OrdersListComesBackWithKindsAndLines()
        {
            var fromCustomer = CreateOrder("ZO/1", saleOrderKind.zamO, new SaleOrderSpecification { goods = Goods("Towar ZO", 4), orderedAmount = 2, price = 5 });
            var toSupplier = CreateOrder("ZD/1", saleOrderKind.zamD, new SaleOrderSpecification { goods = Goods("Towar ZD", 3), orderedAmount = 1 });

            // OrdersFromCustomersController → OrderFromCustomerHelper.GetOrdersFromCustomers(new SaleOrder())
            var controller = new OrdersFromCustomersController(new TestRestHelper(server));
            // The controller loads the orders in its constructor. The list also holds other tests'
            // orders, so these two are found by id.
            var customer = controller.SaleOrders.Find(o => o.id == fromCustomer.id);
            var supplier = controller.SaleOrders.Find(o => o.id == toSupplier.id);

            // the views keep their own kind
            Assert.True(Equals(customer.orderType.orderKind, saleOrderKind.zamO));
            Assert.True(Equals(supplier.orderType.orderKind, saleOrderKind.zamD));
            Assert.Equal("Kontrahent ZO/1", customer.contractor.name);
            Assert.Equal(saleOrderStatus.placed, customer.orderState.orderStatus);
            var line = Assert.Single(customer.orderSpecifications);
            Assert.Equal("Towar ZO", line.goods.name);
            Assert.Equal(5, line.price);
            // "8" is ordered amount 2 times registration price 4; the line price 5 does not enter
            // the sum.
            Assert.Equal("8", customer.SumPrice);
        }

        [Fact]
        public void OrderLinesGetGoodsAvailableInTheChosenWarehouse()
        {
            // 3 in the first warehouse (the one getWarehouse takes), then 7 in another one
            var goods = server.Send(Goods("Towar ZM", 2), warehouseEntityType.goods, coreOperation.basic.createEntity).ReturnMessage<WarehouseGoods>(server.RestHelper);
            var other = server.Send(new WarehouseWarehouse { code = "MZ", name = "Magazyn zamówień" }, warehouseEntityType.warehouse, coreOperation.basic.createEntity).ReturnMessage<WarehouseWarehouse>(server.RestHelper);
            // Documents of type 30 put 3 units into warehouse 130 and 7 into the new warehouse,
            // sent straight to the server rather than through a helper.
            foreach (var (warehouse, amount) in new[] { (new WarehouseWarehouse { id = 130 }, 3), (other, 7) })
                server.Send(new WarehouseWarehouseDocument
                {
                    warehouseDocumentType = new WarehouseWarehouseDocumentType { id = 30 },
                    sourceWarehouse = warehouse,
                    warehouseDocumentSpecifications = new List<WarehouseWarehouseDocumentSpecification> { new WarehouseWarehouseDocumentSpecification { goods = goods, amount = amount } },
                }, warehouseEntityType.warehouseDocument, coreOperation.basic.createEntity);
            var order = CreateOrder("ZO/2", saleOrderKind.zamO, new SaleOrderSpecification { goods = goods, orderedAmount = 5 });

            // The controller picks warehouse 130 and loads only its stock, so the line's available
            // amount is 3, not 10, and realization is the ordered 5 capped at 3.
            var controller = new OrderFromCustomerController(order, new TestRestHelper(server));
            Assert.Equal(130, controller.Warehouse.id);
            Assert.Contains(controller.Stocks, s => s.goods.id == goods.id);
            Assert.All(controller.Stocks, s => Assert.Equal(130, s.warehouse.id));
            Assert.Equal("3", order.orderSpecifications[0].AmountGoods);
            Assert.Equal("3", order.orderSpecifications[0].Realization);
        }

        [Fact]
        public void SumPriceIsOrderedAmountTimesRegistrationPrice()
        {
            var goods = Goods("A", 4);
            goods.prices.Add(new CorePrice { price = 100, priceType = corePriceType.sale });
            // Lines give 3 × 4 = 12 (line price 9 and sale price 100 ignored) and 2 × 5 = 10.
            // Goods without prices, a line without an amount, a line without goods and a null line
            // add nothing, so the sum is 22.
            var order = new SaleOrder
            {
                orderSpecifications = new List<SaleOrderSpecification>
                {
                    new SaleOrderSpecification { goods = goods, orderedAmount = 3, price = 9 },
                    new SaleOrderSpecification { goods = Goods("B", 5), orderedAmount = 2 },
                    new SaleOrderSpecification { goods = new WarehouseGoods { name = "bez ceny" }, orderedAmount = 7 },
                    new SaleOrderSpecification { goods = Goods("C", 6) },
                    new SaleOrderSpecification { orderedAmount = 1 },
                    null,
                }
            };
            Assert.Equal("22", order.SumPrice);
            // An order without any lines sums to "0".
            Assert.Equal("0", new SaleOrder().SumPrice);
        }

        /// <summary>
        /// Null available text leaves the ordered amount unchanged, 3 caps 5 to 3, and 8 exceeds
        /// the order so 5 stays. With no ordered amount the result is an empty string.
        /// </summary>
        [Theory]
        [InlineData(null, 5.0, "5")]
        [InlineData("3", 5.0, "3")]
        [InlineData("8", 5.0, "5")]
        [InlineData("3", null, "")]
        public void RealizationIsOrderedAmountCappedByGoodsAvailable(string amountGoods, double? orderedAmount, string realization)
        {
            var line = new SaleOrderSpecification { AmountGoods = amountGoods, orderedAmount = orderedAmount };
            Assert.Equal(realization, line.Realization);
        }
    }
}

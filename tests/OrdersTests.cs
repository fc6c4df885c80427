using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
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

        // the controllers' IRestHelper, sending through the fixture (NewRestHelper.Get<T> names MessageBox)
        class ServerRestHelper : IRestHelper
        {
            readonly StubServerFixture server;
            public ServerRestHelper(StubServerFixture server) { this.server = server; }

            public object GetWithSession<T>(object message, object entityType, coreOperation.AlgebraicSum operation, string url, [Optional] CoreTransaction transactionGroup, [Optional] CoreTransaction previousTransaction, [Optional] bool ssl, [Optional] long? id)
            {
                return server.Send(message, entityType, operation, transactionGroup, previousTransaction).ReturnMessage<T>(server.RestHelper);
            }

            public object GetWithoutSession<T>(object message, object entityType, coreOperation.AlgebraicSum operation, string url, [Optional] bool ssl, [Optional] long? id) { throw new NotSupportedException(); }
            public bool CheckRequest<T>(object request) { return request is T; }
            public bool CheckRequest(object request) { throw new NotSupportedException(); }
            public JObject SendDirectly(JObject jObject) { throw new NotSupportedException(); }
        }

        static WarehouseGoods Goods(string name, long registrationPrice)
        {
            return new WarehouseGoods { name = name, prices = new List<CorePrice> { new CorePrice { price = registrationPrice, priceType = corePriceType.registration } } };
        }

        SaleOrder CreateOrder(string number, saleOrderKind.AlgebraicSum kind, params SaleOrderSpecification[] lines)
        {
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
            var controller = new OrdersFromCustomersController(new ServerRestHelper(server));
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
            Assert.Equal("8", customer.SumPrice);
        }

        [Fact]
        public void SumPriceIsOrderedAmountTimesRegistrationPrice()
        {
            var goods = Goods("A", 4);
            goods.prices.Add(new CorePrice { price = 100, priceType = corePriceType.sale });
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
            Assert.Equal("0", new SaleOrder().SumPrice);
        }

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

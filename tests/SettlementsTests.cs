/*
 * Tests settlements: per-contractor receivables and commitments, one contractor's invoices,
 * payments against a single invoice, and one payment spread over several. Invoices go straight to
 * the shared server with one line each, so their total is net price times amount. Payments
 * reference the invoice by id, and the server keeps the paid sum on the invoice. The last two
 * tests run divideMoney and ToPay in memory, without a server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.controller.payments;
using pl.com.lanvilia.merp.ui.rest.payments;
using pl.com.lanvilia.merp.ui.view.model.crm;
using Xunit;

namespace pl.com.lanvilia.merp.tests
{
    [Collection("server")]
    public class SettlementsTests
    {
        readonly StubServerFixture server;

        public SettlementsTests(StubServerFixture server)
        {
            this.server = server;
        }

        CrmContractor Contractor(string name)
        {
            // A residence address with post code, city and street but no house number; the grid
            // shows it with "ul." before the street.
            var residence = new CoreAddress
            {
                extensionType = coreAddressExtensionType.administration,
                extensionContent = new CoreAdministrationAddress { tpe = coreAdministrationAddressType.residence, postCode = "30-001", city = "Kraków", street = "Długa" }
            };
            return server.Send(new CrmContractor { name = name, addresses = new List<CoreAddress> { residence } }, crmEntityType.contractor, coreOperation.basic.createEntity)
                .ReturnMessage<CrmContractor>(server.RestHelper);
        }

        // faktura tak, jak ją zapisuje helper faktur; typy z seed.json: 40 = FV sprzedaż, 41 = FV zakup
        RegistryInvoice Invoice(CrmContractor contractor, long invoiceType, long netPrice, double amount)
        {
            // Only the contractor's id goes with the invoice, and the single line makes the
            // invoice total netPrice × amount.
            var invoice = new RegistryInvoice
            {
                contractor = contractor.onlyId(),
                invoiceType = new RegistryInvoiceType { id = invoiceType },
                DateTimeOfRegistration = DateTime.Now,
                invoiceSpecifications = new List<RegistryInvoiceSpecification> { new RegistryInvoiceSpecification { netPrice = netPrice, amount = amount } }
            };
            return server.Send(invoice, registryEntityType.invoice, coreOperation.basic.createEntity).ReturnMessage<RegistryInvoice>(server.RestHelper);
        }

        // InvoicesRestHelper.GetBlRegistryGiveMeInvoices
        List<RegistryInvoice> Invoices(RegistryInvoice filter)
        {
            return server.Send(filter, registryEntityType.invoice, coreOperation.basic.giveMeEntities).ReturnMessage<List<RegistryInvoice>>(server.RestHelper);
        }

        // PaymentRestHelper.AddBlRegistryCreatePayment, wpłata tak, jak ją składa save()
        RegistryPayment Pay(RegistryInvoice invoice, long amount)
        {
            // The payment points at the invoice by id alone; the server's answer carries the
            // invoice with its updated paymentValue.
            var payment = new RegistryPayment { amount = amount, invoice = new RegistryInvoice { id = invoice.id }, paymentDate = DateTime.Now, operationDate = DateTime.Now };
            return server.Send(payment, registryEntityType.payment, coreOperation.basic.createEntity).ReturnMessage<RegistryPayment>(server.RestHelper);
        }

        static RegistryInvoiceSpecification Line(long netPrice, double amount)
        {
            return new RegistryInvoiceSpecification { netPrice = netPrice, amount = amount };
        }

        [Fact]
        public void ContractorsGridShowsWhatEachOwesAndIsOwed()
        {
            var a = Contractor("Rozrachunki A");
            var b = Contractor("Rozrachunki B");
            Invoice(a, 40, 100, 2);
            Invoice(a, 41, 50, 1);
            Invoice(b, 40, 10, 3);

            var controller = new SettlementsController(server.RestHelper, new InvoicesRestHelper(server.RestHelper));
            // The list holds every contractor's invoices on the shared server; ConvertContractors
            // groups them into one row per contractor.
            var rows = controller.ConvertContractors(Invoices(new RegistryInvoice()));

            var rowA = Assert.Single(rows, r => r.Id == a.id);
            // Contractor A has a 200 receivable from the sale (100 × 2) and a 50 commitment from
            // the purchase; B has a 30 receivable (10 × 3) and no commitment.
            Assert.Equal("200", rowA.TotalReceivable);
            Assert.Equal("50", rowA.TotalCommitment);
            Assert.Equal("Rozrachunki A", rowA.FullName);
            Assert.Contains("Kraków ul. Długa", rowA.Address);
            var rowB = Assert.Single(rows, r => r.Id == b.id);
            Assert.Equal("30", rowB.TotalReceivable);
            Assert.Equal("0", rowB.TotalCommitment);
        }

        [Fact]
        public void DoubleClickedContractorGetsOnlyHisInvoices()
        {
            var a = Contractor("Faktury A");
            var b = Contractor("Faktury B");
            var mine = new[] { Invoice(a, 40, 10, 1).id, Invoice(a, 41, 20, 1).id };
            Invoice(b, 40, 30, 1);

            // Filtering by contractor id returns exactly A's two invoices, in creation order, each
            // showing the contractor name.
            var found = Invoices(new RegistryInvoice { contractor = new CrmContractor { id = a.id } });

            Assert.Equal(mine, found.Select(i => i.id).ToArray());
            Assert.All(found, i => Assert.Equal("Faktury A", i.Contractor));
        }

        [Fact]
        public void SettleOneInvoiceRecordsPaymentAndInvoicePaidFollows()
        {
            var invoice = Invoice(Contractor("Spłata"), 40, 100, 2);
            // The total is 100 × 2 = 200, so paying 80 leaves 120.
            Assert.Equal(120, new SettlementCommitmentController(invoice).stayToPay(80));

            var payment = Pay(invoice, 80);
            Assert.NotNull(payment.id);
            Assert.Equal(80, payment.invoice.paymentValue);

            // After payments of 80 and 20 the invoice shows 100 paid, leaving 200 - 100 = 100 to
            // pay; a further 150 would exceed that by 50.
            Pay(invoice, 20);
            var read = server.Send(invoice.id, registryEntityType.invoice, coreOperation.basic.giveMeEntity).ReturnMessage<RegistryInvoice>(server.RestHelper);
            Assert.Equal(100, read.paymentValue);
            Assert.Equal("100", read.ToPay);
            // więcej niż zostało: wynik ujemny, okno zaznacza kwotę na czerwono
            Assert.Equal(-50, new SettlementCommitmentController(read).stayToPay(150));
        }

        [Fact]
        public void SettleCollectivelyDividesAmountAndSavesPayments()
        {
            var contractor = Contractor("Zbiorczo");
            var first = Invoice(contractor, 40, 100, 2);
            Invoice(contractor, 40, 50, 1);
            // The first invoice is 200 with 150 paid, leaving 50; the second owes its full 50.
            Pay(first, 150);

            // ctor pobiera faktury przez helper (tu bez WPF się nie uda); podajemy je tak, jak odpowiada serwer
            var filter = new RegistryInvoice { contractor = new CrmContractor { id = contractor.id } };
            var controller = new SettlementsCollectivelyController(new ContractorModelView { Id = contractor.id });
            controller.Invoices = Invoices(filter);

            // The 70 is spread in list order: 50 clears the first invoice, and the remaining 20
            // goes to the second, which still owes 30.
            controller.divideMoney(70);
            Assert.Equal(new[] { 50, 20 }, controller.Invoices.Select(i => i.value));
            Assert.Equal(new long[] { 0, 30 }, controller.Invoices.Select(i => i.StayToPay));

            // Only ticked invoices are paid, each with its share, so the server then reports 0 and
            // 30 left to pay.
            foreach (var invoice in controller.Invoices.Where(i => i.isCheck))
                Pay(invoice, invoice.value);
            Assert.Equal(new[] { "0", "30" }, Invoices(filter).Select(i => i.ToPay));
        }

        [Fact]
        public void DivideMoneyStopsAtWhatIsLeftAndSkipsPaidInvoices()
        {
            var paid = new RegistryInvoice { invoiceSpecifications = new List<RegistryInvoiceSpecification> { Line(10, 1) }, paymentValue = 10 };
            var open = new RegistryInvoice { invoiceSpecifications = new List<RegistryInvoiceSpecification> { Line(40, 1) } };
            var controller = new SettlementsCollectivelyController(new ContractorModelView());
            controller.Invoices = new List<RegistryInvoice> { paid, open };

            // The fully paid invoice is skipped and left unticked. The open one takes only its 40,
            // and the other 60 stays unassigned.
            controller.divideMoney(100);
            Assert.False(paid.isCheck);
            Assert.Equal(0, paid.value);
            Assert.True(open.isCheck);
            Assert.Equal(40, open.value);

            // Dividing zero unticks the open invoice and leaves its 40 to pay.
            controller.divideMoney(0);
            Assert.False(open.isCheck);
            Assert.Equal(40, open.StayToPay);
        }

        [Fact]
        public void ToPayAndBalanceSideFollowPaymentsAndTransactionKind()
        {
            var sale = new RegistryInvoice
            {
                invoiceType = new RegistryInvoiceType { transactionKind = registryTransactionKind.sale },
                invoiceSpecifications = new List<RegistryInvoiceSpecification> { Line(100, 2), Line(5, 4) }
            };
            // 100 × 2 + 5 × 4 = 220; after 70 is paid, 150 remains.
            Assert.Equal("220", sale.ToPay);
            sale.paymentValue = 70;
            Assert.Equal("150", sale.ToPay);
            // For a sale the open amount goes to receivable and commitment stays null; for a
            // purchase it is the other way round.
            sale.receivableOrCommitment();
            Assert.Equal("150", sale.receivable);
            Assert.Null(sale.commitment);

            var buy = new RegistryInvoice
            {
                invoiceType = new RegistryInvoiceType { transactionKind = registryTransactionKind.buy },
                invoiceSpecifications = new List<RegistryInvoiceSpecification> { Line(30, 1) }
            };
            buy.receivableOrCommitment();
            Assert.Equal("30", buy.commitment);
            Assert.Null(buy.receivable);
        }
    }
}

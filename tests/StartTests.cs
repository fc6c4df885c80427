/*
 * Starts the client the way the application does, against the server fixture shared through the
 * "server" collection. One test checks that the compiled WPF resources contain the startup window.
 * The other logs in through AuthRestHelper and then loads every session dictionary through
 * SessionRestHelper, with both helpers sending over TestRestHelper. The dictionary checks depend
 * on the data the stub server starts with, so they fail if that data changes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest.auth;
using Xunit;

namespace pl.com.lanvilia.merp.tests
{
    // Logowanie → LogowanieController.zaloguj → SessionController: the same requests through the real rest helpers
    [Collection("server")]
    public class StartTests
    {
        /// <summary>
        /// The shared fixture. xUnit passes this same instance to every class in the "server"
        /// collection, so the server's data and Cache.SessionCache carry over from test to test.
        /// </summary>
        readonly StubServerFixture server;

        public StartTests(StubServerFixture server)
        {
            this.server = server;
        }

        // App.xaml: StartupUri="MainWindow.xaml", which WPF looks up at the root of merp.g.resources
        [Fact]
        public void StartupUriFindsTheLauncher()
        {
            // ResourceReader enumerates DictionaryEntry pairs whose keys are lower-cased resource
            // paths, hence the lower-case "mainwindow.baml". A missing resource stream fails in
            // the ResourceReader constructor, before Assert.Contains runs.
            using (var stream = typeof(Helper).Assembly.GetManifestResourceStream("merp.g.resources"))
            using (var reader = new ResourceReader(stream))
                Assert.Contains("mainwindow.baml", reader.Cast<DictionaryEntry>().Select(e => (string)e.Key));
        }

        [Fact]
        public void LogInThenLoadSessionDictionaries()
        {
            var rest = new TestRestHelper(server);
            var auth = new AuthRestHelper(rest);
            var loginUser = new CoreUser { login = "admin", password = Helper.HashSHA512.GetSha512Hash("admin") };
            // The password is hashed before it is sent. A correct pair yields an AuthSession with
            // a non-empty uuid, and Assert.IsType fails if a CoreFailure comes back instead.
            Assert.False(string.IsNullOrEmpty(Assert.IsType<AuthSession>(auth.GetBlAuthHandleSession(loginUser)).uuid));
            // LogowanieController shows the failure's message
            var failure = Assert.IsType<CoreFailure>(auth.GetBlAuthHandleSession(new CoreUser { login = "admin", password = Helper.HashSHA512.GetSha512Hash("x") }));
            Assert.False(string.IsNullOrEmpty(failure.message));
            // GetUsers filters by login. The cast expects a List, so a CoreFailure answer would
            // throw InvalidCastException here.
            var users = (List<CoreUser>)auth.GetUsers(new CoreUser { login = "admin" });
            Assert.Equal("admin", Assert.Single(users).login);

            // SessionController's constructor, dictionary by dictionary
            var session = new SessionRestHelper(rest);
            var units = (List<coreUnitOfMeasure.AlgebraicProduct>)session.GetUnitOfMeasures(new coreUnitOfMeasure.AlgebraicProduct());
            Assert.Contains(units, u => u.name == "szt");
            var vatRates = (List<coreVatRate.AlgebraicProduct>)session.GetVatRates(new coreVatRate.AlgebraicProduct());
            Assert.Contains(vatRates, v => v.value == 23);
            Assert.NotEmpty((List<coreCurrency.AlgebraicProduct>)session.GetCurrencies(new coreCurrency.AlgebraicProduct()));
            Assert.NotEmpty((List<corePaymentForm.AlgebraicProduct>)session.GetPaymentForms(new corePaymentForm.AlgebraicProduct()));
            var priceKinds = (List<corePriceKind.AlgebraicProduct>)session.GetPriceKinds(new corePriceKind.AlgebraicProduct());
            // Assert.Subset passes when all three codes are among the returned price kinds;
            // further kinds are allowed.
            Assert.Subset(priceKinds.Select(p => p.code).ToHashSet(), new HashSet<string> { "det", "hurt", "spec" });
            Assert.NotEmpty((List<warehouseAssortmentGroup.AlgebraicProduct>)session.GetAssortmentGroups(new warehouseAssortmentGroup.AlgebraicProduct()));
            var documentTypes = (List<WarehouseWarehouseDocumentType>)session.GetWarehouseDocumentType(new WarehouseWarehouseDocumentType());
            // The document types must include both the pz and the wz kinds, and the invoice types
            // must include a fv sale and an fk buy. Each predicate matches by kind value, not by
            // position in the list.
            Assert.Contains(documentTypes, d => Equals(d.warehouseDocumentKind, warehouseWarehouseDocumentKind.pz));
            Assert.Contains(documentTypes, d => Equals(d.warehouseDocumentKind, warehouseWarehouseDocumentKind.wz));
            var invoiceTypes = (List<RegistryInvoiceType>)session.GetRegistryInvoiceType(new RegistryInvoiceType());
            Assert.Contains(invoiceTypes, i => Equals(i.invoiceKind, registryInvoiceKind.fv) && Equals(i.transactionKind, registryTransactionKind.sale));
            Assert.Contains(invoiceTypes, i => Equals(i.invoiceKind, registryInvoiceKind.fk) && Equals(i.transactionKind, registryTransactionKind.buy));
            // Exactly two warehouse types are required. The other dictionaries only have to be
            // non-empty or contain the given entries.
            Assert.Equal(2, ((List<warehouseWarehouseType.AlgebraicProduct>)session.GetWarehouseTypes(new warehouseWarehouseType.AlgebraicProduct())).Count);
        }
    }
}

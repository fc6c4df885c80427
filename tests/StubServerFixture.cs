/*
 * Runs the stub backend in-process for the whole "server" collection and gives tests a logged-in
 * client pointed at it. InitializeAsync starts the server, rewrites the client's "server" app
 * setting and builds the RestService and NewRestHelper pair. It then logs in as admin and stores
 * the session and user in Cache.SessionCache, where later requests carrying a session find them.
 * Reply wraps one raw answer. TestRestHelper lets the application's rest helpers send through this
 * fixture and turns each Reply into the object those helpers expect.
 */
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.cache;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.auth;
using pl.com.lanvilia.merp.@is.rest.domain.message;
using pl.com.lanvilia.merp.stubs.server;
using Xunit;

namespace pl.com.lanvilia.merp.tests
{
    // stubs/server on a free loopback port; the client's "server" setting points at it
    public class StubServerFixture : IAsyncLifetime
    {
        /// <summary>
        /// The running backend, kept so that DisposeAsync can stop it.
        /// </summary>
        WebApplication app;

        public NewRestHelper RestHelper { get; private set; }
        public RestService RestService { get; private set; }

        public async Task InitializeAsync()
        {
            // Binding to port 0 lets the operating system pick a free loopback port. The listener
            // is stopped at once so the backend can bind that same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var url = "http://127.0.0.1:" + port + "/";
            app = Backend.Create(new[] { "--urls", url.TrimEnd('/') });
            await app.StartAsync();

            // Remove before Add leaves a single value under the key. RefreshSection makes
            // ConfigurationManager read the saved file again instead of its cached appSettings
            // section.
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("server");
            config.AppSettings.Settings.Add("server", url);
            config.Save();
            ConfigurationManager.RefreshSection("appSettings");

            RestService = new RestService();
            RestHelper = new NewRestHelper(RestService);
            // ReturnMessage asserts that the login did not fail, so a wrong password or an
            // unreachable server stops the fixture here.
            var session = LogIn("admin", "admin").ReturnMessage<AuthSession>(RestHelper);
            // UsersTests reads "user" back from these cache keys, and the tests that need a
            // refused request temporarily replace "session" with an unknown uuid.
            Cache.SessionCache["session"] = session;
            Cache.SessionCache["user"] = session.user;
        }

        public async Task DisposeAsync()
        {
            await app.StopAsync();
        }

        // słowniki sesji, jak po zalogowaniu (SessionController); wtedy konstruktor SessionController nic nie pobiera
        public void LoadSessionCache()
        {
            // Each key gets whatever the matching SessionRestHelper call returns, either the list
            // or a CoreFailure. Calling this method again overwrites the earlier values.
            var session = new SessionRestHelper(new TestRestHelper(this));
            Cache.SessionCache["coreUnitOfMeasure"] = session.GetUnitOfMeasures(new coreUnitOfMeasure.AlgebraicProduct());
            Cache.SessionCache["warehouseAssortmentGroup"] = session.GetAssortmentGroups(new warehouseAssortmentGroup.AlgebraicProduct());
            Cache.SessionCache["coreCurrency"] = session.GetCurrencies(new coreCurrency.AlgebraicProduct());
            Cache.SessionCache["corePaymentForm"] = session.GetPaymentForms(new corePaymentForm.AlgebraicProduct());
            Cache.SessionCache["corePriceKind"] = session.GetPriceKinds(new corePriceKind.AlgebraicProduct());
            Cache.SessionCache["coreVatRate"] = session.GetVatRates(new coreVatRate.AlgebraicProduct());
            Cache.SessionCache["warehouseWarehouseDocumentType"] = session.GetWarehouseDocumentType(new WarehouseWarehouseDocumentType());
            Cache.SessionCache["registryInvoiceType"] = session.GetRegistryInvoiceType(new RegistryInvoiceType());
            Cache.SessionCache["warehouseWarehouseType"] = session.GetWarehouseTypes(new warehouseWarehouseType.AlgebraicProduct());
        }

        public Reply LogIn(string login, string password)
        {
            // The login request carries no session headers. The plain password is hashed here, so
            // callers such as UsersTests pass it unhashed.
            var route = RestHelper.CreateIsRestRouteHeadersWithoutSession(authOperation.logIn);
            route.body = new CoreUser { login = login, password = Helper.HashSHA512.GetSha512Hash(password) };
            return Post(route);
        }

        // the request as NewRestHelper.GetWithSession builds it
        public Reply Send(object message, object entityType, coreOperation.AlgebraicSum operation, CoreTransaction transactionGroup = null, CoreTransaction previousTransaction = null)
        {
            // Basic operations wrap the message together with its entity type through
            // CreateEsbRouteBasicMode; every other operation sends the message itself as the body.
            var route = RestHelper.CreateIsRestRouteHeadersWithSession(operation, transactionGroup, previousTransaction);
            route.body = operation is coreOperation.basic.AlgebraicSum ? RestHelper.CreateEsbRouteBasicMode(entityType, message) : message;
            return Post(route);
        }

        public Reply Post(IsRestRoute route)
        {
            // Every request goes to the "is-rest-route" endpoint. The raw JObject is kept next to
            // the parsed route because TestRestHelper reads a commit result from the whole JSON,
            // not from the route.
            var json = RestService.PostJObject("is-rest-route", route);
            return new Reply { Json = json, Route = RestHelper.ReturnIsRestRoute(json) };
        }
    }

    public class Reply
    {
        public Newtonsoft.Json.Linq.JObject Json { get; set; }
        public IsRestRoute Route { get; set; }

        /// <summary>
        /// The kind of answer is the operation id in the reply headers; a reply whose operation is
        /// handleFailure counts as failed.
        /// </summary>
        public string Operation { get { return Route.headers.operation.id; } }
        public bool Failed { get { return Operation == coreOperation.handleFailure.id; } }

        public T ReturnMessage<T>(NewRestHelper restHelper)
        {
            // The assertion message is only built when the reply failed, so a successful reply is
            // never read as a CoreFailure. On failure the server's failure message becomes the
            // assertion text.
            Assert.False(Failed, Failed ? restHelper.ReturnMessage<CoreFailure>(Route).message : null);
            return restHelper.ReturnMessage<T>(Route);
        }
    }

    // NewRestHelper.Get<T> without its debug MessageBox (WPF can't load here), so that the rest helpers run
    public sealed class TestRestHelper : IRestHelper
    {
        readonly StubServerFixture server;
        public TestRestHelper(StubServerFixture server) { this.server = server; }

        public object GetWithSession<T>(object message, object entityType, coreOperation.AlgebraicSum operation, string url, CoreTransaction transactionGroup = null, CoreTransaction previousTransaction = null, bool ssl = false, long? id = null)
        {
            // With ssl set, the request skips the fixture's Send and asks RestService for an
            // invoice by id.
            if (ssl) return server.RestService.PostSslGetInvoice("is-rest-route", id);
            return Answer<T>(server.Send(message, entityType, operation, transactionGroup, previousTransaction));
        }

        public object GetWithoutSession<T>(object message, object entityType, coreOperation.AlgebraicSum operation, string url, bool ssl = false, long? id = null)
        {
            var route = server.RestHelper.CreateIsRestRouteHeadersWithoutSession(operation);
            route.body = message;
            return Answer<T>(server.Post(route));
        }

        /// <summary>
        /// The checks run in this order: a commit result returns the whole JSON as
        /// IsRestRouteTransaction; a failure returns its CoreFailure; an entityRemoved reply
        /// returns a new T from its parameterless constructor; a reply inside a transaction group
        /// returns the route itself. Only what remains is read as T. Because failure is tested
        /// before the transaction group, a failed reply inside a transaction still yields a
        /// CoreFailure.
        /// </summary>
        object Answer<T>(Reply reply)
        {
            if (reply.Operation == coreOperation.handleCommitResult.id) return reply.Json.ToObject<IsRestRouteTransaction>();
            if (reply.Failed) return server.RestHelper.ReturnMessage<CoreFailure>(reply.Route);
            if (reply.Operation == coreOperation.basic.entityRemoved.id) return System.Activator.CreateInstance<T>();
            if (reply.Route.headers.transactionGroup != null) return reply.Route;
            return server.RestHelper.ReturnMessage<T>(reply.Route);
        }

        /// <summary>
        /// The generic check is a plain type test on the request object. The other two calls pass
        /// straight through to the fixture's NewRestHelper.
        /// </summary>
        public bool CheckRequest<T>(object request) { return request is T; }
        public bool CheckRequest(object request) { return server.RestHelper.CheckRequest(request); }
        public Newtonsoft.Json.Linq.JObject SendDirectly(Newtonsoft.Json.Linq.JObject jObject) { return server.RestHelper.SendDirectly(jObject); }
    }

    /// <summary>
    /// Every class marked with the "server" collection receives this single fixture, and xUnit runs
    /// the tests of one collection one after another, which the shared cache and config file depend
    /// on.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<StubServerFixture>
    {
    }
}

using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.@is.rest.domain.message;
using pl.com.lanvilia.merp.ui.cache;
using Xunit;

namespace pl.com.lanvilia.merp.tests
{
    [Collection("server")]
    public class TransportTests
    {
        readonly StubServerFixture server;

        public TransportTests(StubServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void LogInGivesSessionAndWrongPasswordIsRefused()
        {
            var session = server.LogIn("admin", "admin").ReturnMessage<AuthSession>(server.RestHelper);
            Assert.False(string.IsNullOrEmpty(session.uuid));
            Assert.Equal("admin", session.user.login);

            var refused = server.LogIn("admin", "zle");
            Assert.True(refused.Failed);
            var failure = server.RestHelper.ReturnMessage<CoreFailure>(refused.Route);
            Assert.Equal(authFailureCode.loginFailed.id, failure.code.id);
            Assert.False(string.IsNullOrEmpty(failure.message));
        }

        [Fact]
        public void UnknownSessionIsRefused()
        {
            var session = Cache.SessionCache["session"];
            Cache.SessionCache["session"] = new AuthSession { uuid = "nieznana" };
            try
            {
                var reply = server.Send(new WarehouseWarehouse(), warehouseEntityType.warehouse, coreOperation.basic.giveMeEntities);
                Assert.Equal(authFailureCode.sessionNotExists.id, server.RestHelper.ReturnMessage<CoreFailure>(reply.Route).code.id);
            }
            finally
            {
                Cache.SessionCache["session"] = session;
            }
        }

        [Fact]
        public void CreateListChangeRemoveRoundTrip()
        {
            var created = server.Send(new WarehouseWarehouse { code = "MT1", name = "Magazyn testowy" }, warehouseEntityType.warehouse, coreOperation.basic.createEntity)
                .ReturnMessage<WarehouseWarehouse>(server.RestHelper);
            Assert.NotNull(created.id);

            var found = server.Send(new WarehouseWarehouse { code = "MT1" }, warehouseEntityType.warehouse, coreOperation.basic.giveMeEntities)
                .ReturnMessage<List<WarehouseWarehouse>>(server.RestHelper);
            Assert.Equal(created.id, Assert.Single(found).id);

            server.Send(new WarehouseWarehouse { id = created.id, description = "opis" }, warehouseEntityType.warehouse, coreOperation.basic.changeEntity);
            var changed = server.Send(created.id, warehouseEntityType.warehouse, coreOperation.basic.giveMeEntity)
                .ReturnMessage<WarehouseWarehouse>(server.RestHelper);
            Assert.Equal("opis", changed.description);
            Assert.Equal("Magazyn testowy", changed.name);

            var removed = server.Send(created.id, warehouseEntityType.warehouse, coreOperation.basic.removeEntity);
            Assert.Equal(coreOperation.basic.entityRemoved.id, removed.Operation);
            Assert.Empty(server.Send(new WarehouseWarehouse { code = "MT1" }, warehouseEntityType.warehouse, coreOperation.basic.giveMeEntities)
                .ReturnMessage<List<WarehouseWarehouse>>(server.RestHelper));
        }

        [Fact]
        public void TransactionGroupBeginStepCommit()
        {
            // TransactionController.BeginTransaction
            var begin = server.Send(new CoreTransaction(), null, coreOperation.beginTransactionGroup);
            var group = ((JObject)begin.Route.body).ToObject<CoreTransaction>();
            var previous = begin.Route.headers.transaction;
            Assert.NotNull(begin.Route.headers.transactionGroup);

            var step = server.Send(new WarehouseWarehouse { code = "MT2", name = "W grupie" }, warehouseEntityType.warehouse, coreOperation.basic.createEntity, group, previous);
            Assert.Equal(group.uuid, step.Route.headers.transactionGroup.uuid);
            Assert.NotEqual(previous.uuid, step.Route.headers.transaction.uuid);

            // TransactionController.EndTransaction
            var commit = server.Send(group, null, coreOperation.commitTransactionGroup, group, step.Route.headers.transaction);
            Assert.Equal(coreOperation.handleCommitResult.id, commit.Operation);
            var routes = commit.Json.ToObject<IsRestRouteTransaction>().body
                .Select(r => ((JObject)r).ToObject<IsRestRoute>())
                .Where(r => r.headers.operation.IsBasic()).ToList();
            var payload = ((JObject)Assert.Single(routes).body).ToObject<EsbRouteBasicMode>().payload;
            Assert.Equal("MT2", ((JObject)payload).ToObject<WarehouseWarehouse>().code);
        }
    }
}

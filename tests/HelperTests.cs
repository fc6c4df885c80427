/*
 * Checks the UI helper layer without a server. It covers how the two REST helpers pull a typed
 * message out of a response, how identifier values compare and are looked up in maps, and how
 * object comparison reports changed fields. It also covers the date-text conversion and the
 * password hash. Responses are built from JSON text, turned into a route by NewRestHelper and read
 * back through a NewRestHelper instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.@is.rest.domain.message;
using pl.com.lanvilia.merp.domain.message.@is.rest.common;
using pl.com.lanvilia.merp.ui.controller.Compare;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using Xunit;

namespace pl.com.lanvilia.merp.tests
{
    public class HelperTests
    {
        /// <summary>
        /// Parses the single-quoted JSON text, which Json.NET accepts, and lets NewRestHelper turn
        /// the JObject into the route object that the reading methods take.
        /// </summary>
        static IsRestRoute Route(string json)
        {
            return new NewRestHelper(new RestService()).ReturnIsRestRoute(JObject.Parse(json));
        }

        [Fact]
        public void ReturnMessageReadsPayloadOrWholeBody()
        {
            var restHelper = new NewRestHelper(new RestService());

            // For a basic handleEntities operation the message is the list under body.payload, so
            // the first element's name comes back.
            var basic = Route(@"{'headers':{'operation':{'id':'coreOperation.basic.handleEntities'}},
                'body':{'entityType':{'id':'coreEntityType.unitOfMeasure'},'payload':[{'id':1,'name':'szt'}]}}");
            Assert.Equal("szt", restHelper.ReturnMessage<List<coreUnitOfMeasure.AlgebraicProduct>>(basic)[0].name);

            // A handleFailure operation makes checkStatus report false, and the message is the
            // whole body read as CoreFailure rather than a payload.
            var failure = Route(@"{'headers':{'operation':{'id':'coreOperation.handleFailure'}},
                'body':{'code':{'id':'authFailureCode.loginFailed'},'message':'Błąd'}}");
            Assert.False(restHelper.checkStatus(failure));
            Assert.Equal("Błąd", restHelper.ReturnMessage<CoreFailure>(failure).message);

            var group = Route(@"{'headers':{'operation':{'id':'coreOperation.handleTransactionGroup'}},'body':{'uuid':'g1'}}");
            Assert.Equal("g1", restHelper.ReturnMessage<CoreTransaction>(group).uuid);

            // RestHelper: a list as the content
            var list = JObject.Parse("{'content':[{'id':1,'name':'szt'}]}").ToObject<IsRestCommonResponse>();
            // The other helper, RestHelper, reads its message from the content property of a
            // common response instead of from a route body.
            Assert.Equal("szt", new RestHelper(new RestService()).ReturnBlMessage<List<coreUnitOfMeasure.AlgebraicProduct>>(list)[0].name);
        }

        [Fact]
        public void AlgebraicSumEqualsByIdAndKnowsBasicOperations()
        {
            var read = JObject.Parse("{'id':'coreOperation.basic.giveMeEntities'}").ToObject<coreOperation.AlgebraicSum>();
            // Equality goes by id: a fresh instance carrying the same id string equals the shared
            // static value, and two different statics differ.
            Assert.True(Equals(coreEntityType.unitOfMeasure, new coreEntityType.AlgebraicSum { id = "coreEntityType.unitOfMeasure" }));
            Assert.False(Equals(coreEntityType.unitOfMeasure, coreEntityType.vatRate));
            // The set holds the static value while the probe is a new instance, so Contains passes
            // only if hashing also follows the id.
            Assert.Contains(new coreEntityType.AlgebraicSum { id = "coreEntityType.vatRate" }, new HashSet<Helper.AlgebraicSum> { coreEntityType.vatRate });
            Assert.True(read.IsBasic());
            Assert.False(coreOperation.beginTransactionGroup.IsBasic());

            // ids found through the maps, as the server sends them
            foreach (var type in new[] { coreEntityType.counter, coreEntityType.numberDefinition, coreEntityType.price, coreEntityType.paymentForm })
                Assert.Same(type, coreEntityType.map[type.id]);
            // Assert.Same checks reference identity: each map hands back the very static instance
            // for its id string, not an equal copy.
            Assert.Same(coreEntityType.bank, coreEntityType.map["coreEntityType.bank"]);
            Assert.Same(coreRouteMode.request, coreRouteMode.map["coreRouteMode.request"]);
            Assert.Same(coreFailureCode.@internal, coreFailureCode.map["coreFailureCode.internal"]);
        }

        class Pozycja
        {
            public string nazwa;
            public decimal cena;
            public Pozycja pod;
        }

        [Fact]
        public void CompareGivesChangedFields()
        {
            var original = new Pozycja { nazwa = "a", cena = 1, pod = new Pozycja { nazwa = "p" } };
            var modified = new Pozycja { nazwa = "b", cena = 2, pod = new Pozycja { nazwa = "q" } };
            // Changes come back as pairs of member and new value. The first two follow the
            // declared order of nazwa and cena, and the nested pod appears as one entry carrying
            // the modified nested object.
            var changes = Compare.IterateClass(original, modified);
            Assert.Equal(new object[] { "b", 2m }, changes.Take(2).Select(t => t.Item2));
            Assert.Equal("q", ((Pozycja)changes.Single(t => t.Item1.Name == "pod").Item2).nazwa);

            // With nazwa equal, the result carries the new cena 3, and a pod that the modified
            // object leaves null comes back null.
            var fields = (Pozycja)Compare.IterateFields(new Pozycja { nazwa = "a", cena = 1, pod = new Pozycja() }, new Pozycja { nazwa = "a", cena = 3 });
            Assert.Equal((3m, (Pozycja)null), (fields.cena, fields.pod));
            // When only the modified side has a pod, the result holds that very instance, not a
            // copy.
            Assert.Same(modified, ((Pozycja)Compare.IterateFields(new Pozycja { pod = null }, new Pozycja { pod = modified })).pod);
        }

        [Fact]
        public void NewDateTimeConvertsBothWays()
        {
            var date = new DateTime(2024, 3, 9, 14, 5, 0);
            // The text form must convert back to an equal DateTime, while empty text and a null
            // date both give null.
            var text = Helper.NewDateTime.ToString(date);
            Assert.Equal(date, Helper.NewDateTime.ToDateTime(text));
            Assert.Null(Helper.NewDateTime.ToDateTime(""));
            Assert.Null(Helper.NewDateTime.ToString(null));
            // A time three days before now gives 3, so the method counts days between the parsed
            // time and now.
            Assert.Equal(3, Helper.NewDateTime.DateTimeNowSubstractStringDateTime(Helper.NewDateTime.ToString(DateTime.Now.AddDays(-3))));
        }

        [Fact]
        public void PasswordHashIsLowercaseHexSha512OfUtf8()
        {
            // The expected value is the lowercase hex form of the 64-byte SHA-512 digest, 128
            // characters. The input holds non-ASCII letters, so the UTF-8 bytes of the string
            // decide the result.
            Assert.Equal("f7f47cfccd69ccd5cbc17290c3175dfb5aee326ee10d569fd75dd080172a9d0798f7cec1416a3427c35b046e381c2244b64029f58cc4efcf29e2fc843434b534",
                Helper.HashSHA512.GetSha512Hash("zażółć"));
        }
    }
}

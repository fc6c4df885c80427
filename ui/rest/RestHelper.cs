/*
 * Wraps a message in an IsRestCommon envelope with a client header and, optionally, the cached
 * session uuid. It posts the envelope to the caller's action through IRestService and judges the
 * reply by its status header. GetWithSession or GetWithoutSession sets the content and calls Get.
 * Get returns the converted content on success status, a CoreFailure otherwise, or a bare object
 * after an exception; CheckRequest<T> then tests that result.
 */
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.domain.message.@is.rest.common;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.cache;
using System;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.rest
{
    public class RestHelper
    {
        IRestService restService { get; set; }

        public RestHelper(IRestService restService)
        {
            this.restService = restService;
        }

        public IsRestCommonResponse ReturnIsRestCommonResponse(JObject jObject)
        {
            return jObject.ToObject<IsRestCommonResponse>();
        }

        public CoreFailure ReturnCoreFailure(IsRestCommonResponse isRestCommonResponse)
        {
            // Failure replies must carry JObject content; any other token makes the cast throw,
            // and Get catches that.
            return ((JObject)isRestCommonResponse.content).ToObject<CoreFailure>();
        }

        public bool checkStatus(IsRestCommonResponse isRestCommonResponse)
        {
            // Only the success status id counts as success; every other status goes to the failure
            // branch.
            if (isRestCommonResponse.headers.status.id == coreStatus.success.id)
                return true;

            return false;
        }

        public T ReturnBlMessage<T>(IsRestCommonResponse isRestCommonResponse)
        {
            // Content is cast to JToken rather than JObject, so array content can convert to a
            // List<T>.
            return ((JToken)isRestCommonResponse.content).ToObject<T>();
        }
        
        public IsRestCommonRequestWithSession CreateIsRestCommonRequestWithSession()
        {
            // Needs an AuthSession under "session" in the cache, and only its uuid goes into the
            // header; unlike NewRestHelper, the client is taken from Static.CoreClient as is.
            var session = new pl.com.lanvilia.merp.domain.model.auth.AuthSession() { uuid = ((pl.com.lanvilia.merp.domain.model.auth.AuthSession)Cache.SessionCache["session"]).uuid };
            

            return new IsRestCommonRequestWithSession()
            {
                headers = new IsRestCommonRequestHeadersWithSession()
                {
                    client = Static.CoreClient,
                    session = session
                }
            };
        }

        public IsRestCommonRequestWithoutSession CreateIsRestCommonRequestWithoutSession()
        {
            return new IsRestCommonRequestWithoutSession()
            {
                headers = new IsRestCommonRequestHeadersWithoutSession()
                {
                    client = Static.CoreClient
                }
            };
        }

        private object Get<T>(object isRestRequestMessage, string action, IRestService restService)
        {
            try
            {
                // Unlike NewRestHelper, the action argument here is the endpoint that is posted
                // to.
                JObject SentObject = restService.PostJObject(action, isRestRequestMessage);
                IsRestCommonResponse response = ReturnIsRestCommonResponse(SentObject);

                if (checkStatus(response))
                {
                    return this.ReturnBlMessage<T>(response);
                }
                return ReturnCoreFailure(response);
            }
            catch (Exception ex)
            {
                // Any exception becomes a bare object, which CheckRequest<T> reports with the
                // connection-problem box.
                Console.WriteLine(ex);
                return new object();
            }
        }

        public object GetWithSession<T>(object message, string action)
        {
            IsRestCommonRequestWithSession isRestCommonRequestWithSession = CreateIsRestCommonRequestWithSession();
            isRestCommonRequestWithSession.content = message;
            return this.Get<T>(isRestCommonRequestWithSession, action, restService);
        }

        public object GetWithoutSession<T>(object message, string action)
        {
            IsRestCommonRequestWithoutSession isRestCommonRequestWithoutSession = CreateIsRestCommonRequestWithoutSession();
            isRestCommonRequestWithoutSession.content = message;
            return this.Get<T>(isRestCommonRequestWithoutSession, action, restService);
        }

        public bool CheckRequest<T>(object request)
        {
            if (request is T)
            {
                return true;
            }
            else if (request is CoreFailure)
            {
                System.Windows.MessageBox.Show(((CoreFailure)request).message + "\n");
                return false;
            }
            else
            {
                // Anything that is neither T nor CoreFailure, such as the bare object from a
                // caught exception, shows this fixed message.
                System.Windows.MessageBox.Show("Problem z połączeniem.");
                return false;
            }
        }
    }
}

/*
 * Builds request envelopes with a client header, an optional session and an operation, posts them
 * to the "is-rest-route" endpoint through IRestService, and turns the reply into a typed result.
 * GetWithSession and GetWithoutSession assemble the headers and wrap the payload for basic
 * operations. They then call the private Get, which logs the request, sends it and sorts the reply
 * by its operation header. Get returns object, so the caller gets the converted message, a route
 * or transaction envelope, a CoreFailure, or a bare object after an exception; CheckRequest<T> is
 * how that result is tested.
 */
using log4net;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.@is.rest.domain.message;
using pl.com.lanvilia.merp.domain.message.@is.rest.common;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.cache;
using pl.com.lanvilia.merp.ui.helper;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace pl.com.lanvilia.merp.ui.rest
{
    public partial class NewRestHelper : IRestHelper 
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once by the constructor, and false when the [Optional] argument is omitted; when
        /// true, Get shows each request it would fully log in a message box, with the session
        /// included.
        /// </summary>
        bool debugMode;
        public NewRestHelper(IRestService restService, [Optional] bool debugMode)
        {
            this.restService = restService;
            this.debugMode = debugMode;
        }

        IRestService restService { get; set; }

        public IsRestCommonResponse ReturnIsRestCommonResponse(JObject jObject)
        {
            return jObject.ToObject<IsRestCommonResponse>();
        }

        public IsRestRoute ReturnIsRestRoute(JObject jObject)
        {
            return jObject.ToObject<IsRestRoute>();
        }

        /// <summary>
        /// Ids are compared, so only a reply whose operation id equals
        /// coreOperation.handleFailure.id yields false; every other operation, ack included, counts
        /// as success.
        /// </summary>
        public bool checkStatus(IsRestRoute isRestRoute)
        {
            if (isRestRoute.headers.operation.id != coreOperation.handleFailure.id)
                return true;

            return false;
        }

        /// <summary>
        /// Posts the caller's JObject unchanged and returns the raw reply, with none of Get's
        /// logging or reply handling.
        /// </summary>
        public JObject SendDirectly(JObject jObject)
        {
            return restService.PostDirectlyJObject("is-rest-route", jObject);
        }

        /// <summary>
        /// isRestRequestMessage must be an IsRestRoute with headers; otherwise the first cast
        /// throws and the catch returns a bare object. Replies are checked in this order: commit
        /// result, bodiless ack, any non-failure operation, then failure.
        /// </summary>
        private object Get<T>(object isRestRequestMessage, string action, [Optional] bool ssl, [Optional]long? id)
        {
            try
            {
                // Read operations (giveMeEntity, giveMeEntities) are not dumped in full; only a
                // one-line type log is written for them.
                bool print = (!Equals(((IsRestRoute)isRestRequestMessage).headers.operation, coreOperation.basic.giveMeEntities) && !Equals(((IsRestRoute)isRestRequestMessage).headers.operation, coreOperation.basic.giveMeEntity));

                bool showInConsole = true;
                // jeżeli to jest lista i jej typ jest AlgebraicSum lub AlgebraicProduct, to nie pokazuj w konsoli
                if (typeof(T).IsGenericType &&
                    typeof(T).GetGenericTypeDefinition() == typeof(List<>))
                {
                    Type typeParameter = typeof(T).GetGenericArguments()[0];

                    // Types are matched by simple Name, so any AlgebraicSum or AlgebraicProduct
                    // also suppresses the dump, for example List<coreCurrency.AlgebraicProduct>.
                    if (typeParameter.Name == typeof(Helper.AlgebraicSum).Name || typeParameter.Name == typeof(Helper.AlgebraicProduct).Name)
                        showInConsole = false;
                }
                // jeżeli typ jest AlgebraicSum lub AlgebraicProduct, to nie pokazuj w konsoli
                if (typeof(T).Name == typeof(Helper.AlgebraicSum).Name || typeof(T).Name == typeof(Helper.AlgebraicProduct).Name)
                    showInConsole = false;

                JObject jObject = JObject.FromObject(isRestRequestMessage);

                if (showInConsole && print)
                {
                    // The logged copy is a deep clone with the session header removed, so the
                    // session uuid stays out of the log while jObject keeps it.
                    JObject loggedObject = (JObject)jObject.DeepClone();
                    JObject loggedHeaders = loggedObject["headers"] as JObject;
                    if (loggedHeaders != null)
                        loggedHeaders.Remove("session");

                    log.Debug(System.Environment.NewLine + "Send Request: " + System.Environment.NewLine +
                        typeof(T) + System.Environment.NewLine + loggedObject);
                }

                if (showInConsole && debugMode)
                    System.Windows.MessageBox.Show(jObject + "");

                // The SSL path skips the normal post and all reply handling; whatever
                // PostSslGetInvoice returns for id goes straight back.
                if (ssl)
                    return restService.PostSslGetInvoice("is-rest-route", id);

                JObject SentObject = restService.PostJObject("is-rest-route", isRestRequestMessage);

                if (showInConsole && print)
                {
                    log.Debug(System.Environment.NewLine + "Response:" + 
                        System.Environment.NewLine + SentObject);
                }

                if (!showInConsole || !print)
                    log.Debug("Send Request." + typeof(T));

                var response = ReturnIsRestRoute(SentObject);

                // A commit result is re-read from the raw reply as IsRestRouteTransaction, so the
                // caller gets the transaction envelope rather than a body.
                if (Equals(response.headers.operation, coreOperation.handleCommitResult))
                {
                    if (!showInConsole || !print)
                        log.Debug("Response: Success");
                    return SentObject.ToObject<IsRestRouteTransaction>();
                }

                // Only a bodiless ack is returned as the route itself; an ack with a body falls
                // through to the success branch.
                if (response.body == null && Equals(response.headers.operation, coreOperation.ack))
                {
                    if (!showInConsole || !print)
                        log.Debug("Response: Success");
                    return response;
                }

                if (checkStatus(response))
                {
                    if (!showInConsole || !print)
                        log.Debug("Response: Success");

                    // A removal reply yields a fresh T from its parameterless constructor, for
                    // example an empty CoreAddress after DeletePhone.
                    if (Equals(response.headers.operation, coreOperation.basic.entityRemoved))
                    {
                        return (T)Activator.CreateInstance(typeof(T));
                    }

                    T message = this.ReturnMessage<T>(response);

                    // The body is converted first, but a reply that belongs to a transaction group
                    // returns the whole route instead of the message.
                    if(response.headers.transactionGroup != null)
                        return response;

                    return message;

                }
                    
                
                CoreFailure failure = this.ReturnMessage<CoreFailure>(response);
                log.Debug("Response: Error - " + failure.message);
                return failure;
            }
            catch (Exception ex)
            {
                // Any exception from the casts, the post or the conversions is printed to the
                // console and becomes a plain object, which CheckRequest<T> reports as false.
                Console.WriteLine(ex);
                return new object();
            }
        }

        public IsRestRoute CreateIsRestRouteHeadersWithSession(coreOperation.AlgebraicSum operation, [Optional] CoreTransaction transactionGroup, [Optional] CoreTransaction previousTransaction)
        {
            // Needs an AuthSession stored under "session" in Cache.SessionCache; only its uuid is
            // copied into the header.
            var session = new pl.com.lanvilia.merp.domain.model.auth.AuthSession() { uuid = ((pl.com.lanvilia.merp.domain.model.auth.AuthSession)Cache.SessionCache["session"]).uuid };
            

            // The client header falls back to a new CoreClient with a fixed name when
            // Static.CoreClient has no name.
            return new IsRestRoute()
            {
                headers = new IsRestRouteHeaders()
                {
                    client = Static.CoreClient.name != null ? Static.CoreClient : new CoreClient() { name = "client5" },
                    session = session,
                    operation = operation,
                    transactionGroup = transactionGroup,
                    previousTransaction = previousTransaction
                }
            };
        }

        public IsRestRoute CreateIsRestRouteHeadersWithoutSession(coreOperation.AlgebraicSum operation)
        {
            return new IsRestRoute()
            {
                headers = new IsRestRouteHeaders()
                {
                    client = Static.CoreClient.name != null ? Static.CoreClient : new CoreClient() { name = "client5" },
                    operation = operation
                }
            };
        }

        public EsbRouteBasicMode CreateEsbRouteBasicMode(object entityType, object payLoad)
        {
            return new EsbRouteBasicMode()
            {
                entityType = entityType,
                payload = payLoad,
            };
        }

        public object GetWithSession<T>(object message, object entityType, coreOperation.AlgebraicSum operation, string url, [Optional] CoreTransaction transactionGroup, [Optional] CoreTransaction previousTransaction, [Optional] bool ssl, [Optional] long? id)
        {
            // The headers are built outside Get's try block, so exceptions raised here reach the
            // caller.
            var isrest = CreateIsRestRouteHeadersWithSession(operation, transactionGroup, previousTransaction);
            // Operations of type coreOperation.basic.AlgebraicSum, such as createEntity, get their
            // payload wrapped together with entityType; any other operation sends message as the
            // body and ignores entityType.
            if (operation is coreOperation.basic.AlgebraicSum)
            {
                isrest.body = CreateEsbRouteBasicMode(entityType, message);
            }
            else isrest.body = message;

            return this.Get<T>(isrest, url, ssl, id);
        }

        public object GetWithoutSession<T>(object message, object entityType, coreOperation.AlgebraicSum operation, string url, [Optional] bool ssl, [Optional] long? id)
        {
            var isrest = CreateIsRestRouteHeadersWithoutSession(operation);
            if (operation is coreOperation.basic.AlgebraicSum)
            {
                isrest.body = CreateEsbRouteBasicMode(entityType, message);
            }
            else isrest.body = message;

            return this.Get<T>(isrest, url, ssl, id);
        }

        /// <summary>
        /// Returns true only when the result is already a T. A CoreFailure shows its message in a
        /// box; anything else, such as a route, a transaction envelope or the bare object from an
        /// exception, returns false silently.
        /// </summary>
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
                return false;
            }
        }
    }
}

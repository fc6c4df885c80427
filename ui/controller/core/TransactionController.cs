/*
 * Tracks a server-side transaction group through the transaction helper. BeginTransaction opens a
 * group only when no uuid is held, and it stores the group and the route's transaction header.
 * SendTransaction updates that header after each successful call. EndTransaction closes the group
 * with the last header, clears it so a new group can begin, and returns only the basic-mode route
 * bodies.
 */
using System.Collections.Generic;
using System.Windows;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.controller;
using pl.com.lanvilia.merp.ui.rest.core;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.@is.rest.domain.message;
using pl.com.lanvilia.merp.ui.helper;


namespace pl.com.lanvilia.merp.ui.controller.core
{
    public class TransactionController
    {
        #region Data

        IRestHelper restHelper { get; set; }
        ITransactionHelper transactionHelper { get; set; }

        public CoreTransaction TransactionGroup { get; set; }
        public IsRestRoute Transaction { get; set; }
        public CoreTransaction PreviousTransaction { get; set; }

        #endregion

        #region Constructor

        public TransactionController(IRestHelper restHelper, ITransactionHelper transactionHelper)
        {
            this.restHelper = restHelper;
            this.transactionHelper = transactionHelper;
            this.TransactionGroup = new CoreTransaction();
        }

        #endregion

        #region Public methods
        
        public void BeginTransaction()
        {
            if (string.IsNullOrEmpty(TransactionGroup.uuid))
            {
                var dataTransaction =transactionHelper.BeginTransaction(new CoreTransaction());
                if (restHelper.CheckRequest<IsRestRoute>(dataTransaction))
                {
                    // The body arrives as a JObject and is turned into the typed transaction. Its
                    // uuid then stops later calls from opening a new group.
                    TransactionGroup = ((JObject)((IsRestRoute)dataTransaction).body).ToObject<CoreTransaction>();
                    PreviousTransaction = ((IsRestRoute) dataTransaction).headers.transaction;
                }
            }
        }

        public IsRestRouteTransaction EndTransaction()
        {
            var newtransaction = new IsRestRouteTransaction();
            // Without an open group, or on a failed request, an empty IsRestRouteTransaction is
            // returned, never null.
            if (!string.IsNullOrEmpty(TransactionGroup.uuid))
            {
                var dataTransaction = transactionHelper.EndTransaction(TransactionGroup, PreviousTransaction);
                if (restHelper.CheckRequest<IsRestRouteTransaction>(dataTransaction))
                {
                    TransactionGroup = new CoreTransaction();
                    // The response is cloned and its body replaced, while the loop below still
                    // reads the original response's body. That body must be a List<object> of
                    // JObjects.
                    newtransaction = DeepCopy.Clone<IsRestRouteTransaction>(dataTransaction as IsRestRouteTransaction);
                    newtransaction.body = new List<object>();
                    foreach (object item in (List<object>)((IsRestRouteTransaction)dataTransaction).body)
                    {
                     
                        var route = ReturnIsRestRoute(item as JObject);
                        // Only routes whose operation reports basic mode are kept, turned into
                        // EsbRouteBasicMode.
                        if (((Helper.AlgebraicSum)route.headers.operation).IsBasic())
                        {
                            var body = ((JObject)route.body).ToObject<EsbRouteBasicMode>();
                            ((List<object>)newtransaction.body).Add(body);
                        }
                    }
                }
            }
            return newtransaction;
            
        }

        IsRestRoute ReturnIsRestRoute(JObject jObject)
        {
            return jObject.ToObject<IsRestRoute>();
        }

        public CoreTransaction GetTransactionUidd()
        {
            return TransactionGroup;
        }

        public IsRestRoute GetTransaction()
        {
            return Transaction;
        }

        public object SendTransaction(object isRestRoute)
        {
            // The input must be a CoreFailure or an IsRestRoute; any other type fails the cast. A
            // failure is only shown to the user, and the input is returned unchanged either way.
            if (isRestRoute is CoreFailure)
                MessageBox.Show(((CoreFailure) isRestRoute).message);
            else
                PreviousTransaction = ((IsRestRoute) isRestRoute).headers.transaction;
            return isRestRoute;
        }
        #endregion
    }
}

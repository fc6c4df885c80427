/*
 * Implements IInvoicesHelper for listing invoices, deleting one and fetching one over the SSL
 * path, all through IRestHelper.GetWithSession with a cached session.
 */
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.helper;
using System.Collections.Generic;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.rest.payments
{
    public class InvoicesRestHelper : IInvoicesHelper
    {
        IRestHelper restHelper { get; set; }
        public InvoicesRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        public object GetBlRegistryGiveMeInvoices(RegistryInvoice registryInvoice)
        {
            // The RegistryInvoice is the payload of a giveMeEntities request, so NewRestHelper
            // does not log this request in full.
            return restHelper.GetWithSession<List<RegistryInvoice>>(registryInvoice, registryEntityType.invoice, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
        public object DeleteBlRegistryRemoveInvoice(long? id)
        {
            return restHelper.GetWithSession<RegistryInvoice>(id, registryEntityType.invoice, coreOperation.basic.removeEntity, Helper.Server.Url);
        }
        public object GetInvoiceSll(long? id)
        {
            // With ssl set to true and the id, NewRestHelper.Get returns PostSslGetInvoice's
            // result directly and skips reply handling; the id is also sent as the payload.
            return restHelper.GetWithSession<JObject>(id, registryEntityType.invoice, coreOperation.basic.giveMeEntity, Helper.Server.Url, null,null,true,id);
        }
    }
}

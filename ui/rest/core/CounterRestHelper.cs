/*
 * Reads counters through the injected IRestHelper, returning the giveMeEntities result uncast as
 * object.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.helper;
using static pl.com.lanvilia.merp.domain.model.core.coreNumberDefinition;

namespace pl.com.lanvilia.merp.ui.rest.core
{
    public class CounterRestHelper
    {
        public CounterRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        /// <summary>
        /// Unlike OnceRestHelper.GetCounter, no transaction arguments are passed, so the call is
        /// made outside any transaction group.
        /// </summary>
        public object GetCounter(CoreCounter counter = null)
        {
            return restHelper.GetWithSession<List<CoreCounter>>(counter, coreEntityType.counter, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }


    }
}

/*
 * Defines the registry entity types as shared static instances of a nested subtype of
 * coreEntityType.AlgebraicSum, each with a "registryEntityType."-prefixed id, and gathers them
 * into a set and an id lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.registry {
    public class registryEntityType {
        public class AlgebraicSum : coreEntityType.AlgebraicSum {
        }

        public static AlgebraicSum invoice = new AlgebraicSum { id = "registryEntityType.invoice" };
        public static AlgebraicSum invoiceRegister = new AlgebraicSum { id = "registryEntityType.invoiceRegister" };
        public static AlgebraicSum invoiceRegisterPosition = new AlgebraicSum
        { id = "registryEntityType.invoiceRegisterPosition" };
        public static AlgebraicSum invoiceSpecification = new AlgebraicSum { id = "registryEntityType.invoiceSpecification" };
        public static AlgebraicSum invoiceSums = new AlgebraicSum { id = "registryEntityType.invoiceSums" };
        public static AlgebraicSum payment = new AlgebraicSum { id = "registryEntityType.payment" };
        public static AlgebraicSum invoiceType = new AlgebraicSum { id = "registryEntityType.invoiceType" };

        /// <summary>
        /// Static initializers run in textual order, so this must stay below the seven instances or
        /// it would pick up null fields.
        /// </summary>
        public static HashSet<AlgebraicSum> seq =
            new HashSet<AlgebraicSum>
                {invoice, invoiceRegister, invoiceRegisterPosition, invoiceSpecification, invoiceSums, payment, invoiceType};

        /// <summary>
        /// Built from seq, so it must come after it; ToDictionary throws if two entries share an
        /// id.
        /// </summary>
        public static Dictionary<String, AlgebraicSum> map =
            seq.ToDictionary(asum => asum.id, asum => asum);
    }
}

/*
 * Defines the payment type value with an id, name and code, plus a set and an id lookup that both
 * start empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

namespace pl.com.lanvilia.merp.domain.model.registry {
    public static class registryPaymentType {

        public class AlgebraicProduct {

            public string code;
            private Nullable<long> _id;
            private string _name;

            public Nullable<long> id { get { return _id; } set { _id = value; } }

            public string name { get { return _name; } set { _name = value; } }

            public override bool Equals(object obj) {
                registryPaymentType.AlgebraicProduct r = obj as registryPaymentType.AlgebraicProduct;
                // Two values are equal only when id, name and code all match; the hash uses id
                // alone, which stays consistent because equal objects share an id.
                return (r != null) && (id == r.id) && (name == r.name) && (code == r.code);
            }

            public override int GetHashCode() {
                return id.GetHashCode();
            }

        }

        public static HashSet<AlgebraicProduct> seq = new HashSet<AlgebraicProduct>();

        /// <summary>
        /// Built once from seq when the type initialises, so it starts empty, and items added to
        /// seq later do not appear here.
        /// </summary>
        public static Dictionary<Nullable<long>, AlgebraicProduct> map = seq.ToDictionary(asum => asum.id, asum => asum);

    }

}

/*
 * Wraps a nested type, AlgebraicProduct, that describes an assortment group by code, description,
 * id and name. Two instances compare equal on all four fields, and an instance displays as its
 * name.
 */
using pl.com.lanvilia.merp.domain.model.crm;
using System.Web;
using System.Xml.Serialization;
using pl.com.lanvilia.merp.ui.helper;
using Newtonsoft.Json;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
    public class warehouseAssortmentGroup
    {
        public class AlgebraicProduct
        {
            private string _code;
            private string _description;
            private long? _id;
            private string _name;

            public string code
            {
                get { return _code; }
                set { _code = value; }
            }

            public string description
            {
                get { return _description; }
                set { _description = value; }
            }

            public long? id
            {
                get { return _id; }
                set { _id = value; }
            }

            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            public override bool Equals(object obj)
            {
                AlgebraicProduct enumitem = obj as AlgebraicProduct;

                // Equal only to another AlgebraicProduct whose four fields all match; == on string
                // and long? handles nulls, so two all-null instances are equal.
                return enumitem == null ? false : ((enumitem.id == id && enumitem.name == name && enumitem.code == code && enumitem.description == description) ? true : false);
            }

            public override string ToString()
            {
                // Returns name unchanged, so a group without a name displays as null.
                return this.name;
            }
        }
    }
}

/*
 * Defines a territorial code as a nested data type of six string parts and an optional id, with
 * equality over all seven values and hashing by id. It has no serialization attributes, so
 * serializers use the property names unchanged.
 */
using System;
using System.Collections.Generic;
namespace pl.com.lanvilia.merp.domain.model.core {
  	public class coreTerritorialCode
	{
	
		#region types

		public class AlgebraicProduct {
			#region field
    string _gk=default(string);       string _gt=default(string);      string _pk=default(string);   string _pt=default(string);  string _teryr=default(string);  string _wk=default(string);
	Nullable<Int64> _id=default(Nullable<Int64>);
	#endregion field

		#region scalar fields

        public string gk { get => _gk; set => _gk = value; }

        public string gt { get => _gt; set => _gt = value; }

        public string pk { get => _pk; set => _pk = value; }

        public string pt { get => _pt; set => _pt = value; }

        public string teryr { get => _teryr; set => _teryr = value; }

        public string wk { get => _wk; set => _wk = value; }

        public Nullable<Int64> id { get => _id; set => _id = value; }


		#endregion scalar fields

		#region common methods
			 public override bool Equals(object obj) {

			AlgebraicProduct p = obj as AlgebraicProduct;
            return (p != null)
			&& id.GetValueOrDefault()==p.id.GetValueOrDefault() && id.HasValue==p.id.HasValue
			&& gk==p.gk
			&& gt==p.gt
			&& pk==p.pk
			&& pt==p.pt
			&& teryr==p.teryr
			&& wk==p.wk
			;
        }

		 /// <summary>
		 /// Only id feeds the hash, which agrees with Equals since that requires equal ids; codes
		 /// with no id share one hash.
		 /// </summary>
		 public override int GetHashCode() {
            return id.GetHashCode();
		}
		#endregion common_methods

	}
		#endregion types_product_admin
	}
}

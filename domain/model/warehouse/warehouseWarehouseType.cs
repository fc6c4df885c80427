/*
 * A warehouse type record that is compared by value and shown by its name.
 */
#pragma warning disable 1591

namespace pl.com.lanvilia.merp.domain.model.warehouse {
	public class warehouseWarehouseType {
		public class AlgebraicProduct {
			public string code { get; set; }
			public long? id { get; set; }
			public string name { get; set; }

			public override bool Equals(object obj) {
				AlgebraicProduct algebraicProduct = obj as AlgebraicProduct;
				// Two records are equal only when name, code and id all match, and two nulls count
				// as a match.
				return (algebraicProduct != null) && (name == algebraicProduct.name) && (code == algebraicProduct.code) && (id == algebraicProduct.id);
			}

			public override string ToString() {
				return name;
			}
		}
	}
}

#pragma warning restore 1591

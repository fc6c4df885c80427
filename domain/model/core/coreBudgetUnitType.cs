/*
 * Defines a product type whose instances compare by value across id, name, isBudget and tpe.
 */
namespace pl.com.lanvilia.merp.domain.model.core {
   using Newtonsoft.Json;
   using System;
   using System.Collections.Generic;
   using pl.com.lanvilia.merp.ui.helper;

   public class coreBudgetUnitType {
      public class AlgebraicProduct {
         /// <summary>
         /// A plain Boolean, so it defaults to false when unset instead of being null.
         /// </summary>
         private Boolean isBudget_;

         public Boolean isBudget {
            get { return isBudget_; }
            set { isBudget_ = value; }
         }

         private String tpe_;

         public String tpe {
            get { return tpe_; }
            set { tpe_ = value; }
         }

         private Nullable<Int64> id_;

         public Nullable<Int64> id {
            get { return id_; }
            set { id_ = value; }
         }

         private String name_;

         public String name {
            get { return name_; }
            set { name_ = value; }
         }

         /// <summary>
         /// Two null ids match each other but do not match an id of 0: GetValueOrDefault gives 0
         /// for both, and the HasValue test then tells them apart. Strings are compared with ==, so
         /// two null names or two null tpe values count as equal.
         /// </summary>
         public override Boolean Equals(Object obj) {
            var a = obj as AlgebraicProduct;
            return a != null &&
              this
              .id
              .GetValueOrDefault() == a
              .id
              .GetValueOrDefault() &&
              this
              .id
              .HasValue == a
              .id
              .HasValue &&
              this
              .name == a
              .name &&
              this
              .isBudget == a
              .isBudget &&
              this
              .tpe == a
              .tpe;
         }
      }
   }
}

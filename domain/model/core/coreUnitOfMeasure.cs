/*
 * Holds a unit of measure in the nested AlgebraicProduct class, with each property backed by a
 * private field through a plain get and set. Two units are equal when all five stored values
 * match, and the unit's text form is its name.
 */
using System;

namespace pl.com.lanvilia.merp.domain.model.core
{
    public class coreUnitOfMeasure
    {
         public class AlgebraicProduct
    {
        /// <summary>
        /// A nullable BigInteger, so the multiplier has no fixed upper bound and may also be left
        /// unset.
        /// </summary>
        private System.Numerics.BigInteger? baseUnitMultiplierField;
        private string baseUnitNameField;
        private System.Nullable<long> idField;
        private string nameField;
        private System.Nullable<long> precisionField;

        public System.Numerics.BigInteger? baseUnitMultiplier
        {
            get
            {
                return this.baseUnitMultiplierField;
            }
            set
            {
                this.baseUnitMultiplierField = value;
            }
        }

        public string baseUnitName
        {
            get
            {
                return this.baseUnitNameField;
            }
            set
            {
                this.baseUnitNameField = value;
            }
        }

        public System.Nullable<long> id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public System.Nullable<long> precision
        {
            get
            {
                return this.precisionField;
            }
            set
            {
                this.precisionField = value;
            }
        }

        /// <summary>
        /// Uses nullable and string equality, so two unset ids count as equal but an unset id and a
        /// set id do not. Passing null or an object of any other type gives false, because the as
        /// cast then yields null.
        /// </summary>
        public override bool Equals(Object obj)
        {
            AlgebraicProduct p = obj as AlgebraicProduct;
            return (p != null)
                && (id == p.id)
                && (name == p.name)
                && (baseUnitMultiplier == p.baseUnitMultiplier)
                && (baseUnitName == p.baseUnitName)
                && (precision == p.precision);
        }

        /// <summary>
        /// Returns null when no name is set.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

    }
    }
}

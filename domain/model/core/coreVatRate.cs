/*
 * Holds a VAT rate in the nested AlgebraicProduct class: two validity dates stored as strings, an
 * id, a description, a rate text and a numeric value, with null properties left out of Json.NET
 * output. The DateFrom and DateTo properties give typed access to the two date strings by
 * converting through the NewDateTime helper in both directions, so setting either one rewrites the
 * matching string field. Equality is built from the stored fields, and the text form is the rate.
 */
using Newtonsoft.Json;
using static pl.com.lanvilia.merp.ui.helper.Helper;
using System;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.domain.model.core
{
    public class coreVatRate
    {
        public class AlgebraicProduct
    {
        private string dateFromField;
        private string dateToField;
        private System.Nullable<long> idField;
        private string descriptionField;
        private string rateField;
        /// <summary>
        /// A nullable BigInteger value kept apart from the rate text; Equals compares this value
        /// but not the rate.
        /// </summary>
        private System.Numerics.BigInteger? valueField;

         [DataMember(Name = "dateFrom")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string dateFrom
        {
            get
            {
                return this.dateFromField;
            }
            set
            {
                this.dateFromField = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "dateTo")]
        public string dateTo
        {
            get
            {
                return this.dateToField;
            }
            set
            {
                this.dateToField = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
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

        [DataMember(Name = "description")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [DataMember(Name = "rate")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string rate
        {
            get
            {
                return this.rateField;
            }
            set
            {
                this.rateField = value;
            }
        }

        [DataMember(Name = "value")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Numerics.BigInteger? value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <summary>
        /// Compares id, both date strings, description and value using nullable and string
        /// equality. Rate is not compared, so two instances that differ only in their rate text are
        /// equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            AlgebraicProduct p = obj as AlgebraicProduct;
            return (p != null)
                && (id == p.id)
                && (dateFrom == p.dateFrom)
                && (dateTo == p.dateTo)
                && (description == p.description)
                && (value == p.value);
        }

        public override string ToString()
        {
            return rate;
        }

        /// <summary>
        /// A null or empty dateFrom reads as null without calling the converter. Any other text is
        /// parsed by NewDateTime.ToDateTime, whose format rules decide what is accepted.
        /// </summary>
        public DateTime? DateFrom
        {
            get
            {
                if (String.IsNullOrEmpty(dateFrom)) return null;
                return NewDateTime.ToDateTime(dateFrom);
            }
            set
            {
                dateFrom = NewDateTime.ToString(value);
            }
        }

        public DateTime? DateTo
        {
            get
            {
                if (String.IsNullOrEmpty(dateTo)) return null;
                return NewDateTime.ToDateTime(dateTo);
            }
            // Writes the converted text back into dateTo, so the string form and the typed form
            // always hold the same date.
            set
            {
                dateTo = NewDateTime.ToString(value);
            }
        }
    }
    }



   
}

/*
 * Holds a voivodeship record in the nested AlgebraicProduct class: an ISO code, a voivodeship
 * code, an id and a name, each backed by a private field, with null values left out of Json.NET
 * output. Equality compares all four values, while hashing uses only the id, and the text form is
 * the name.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.domain.model.core
{
    public class coreVoivodeship
    {
        public class AlgebraicProduct
    {
        private string isoCodeField;
        private string voivodeshipCodeField;
        private System.Nullable<long> idField;
        private string nameField;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "isoCode")]
        public string isoCode
        {
            get
            {
                return this.isoCodeField;
            }
            set
            {
                this.isoCodeField = value;
            }
        }

        [DataMember(Name = "voivodeshipCode")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string voivodeshipCode
        {
            get
            {
                return this.voivodeshipCodeField;
            }
            set
            {
                this.voivodeshipCodeField = value;
            }
        }

        [DataMember(Name = "id")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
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

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "name")]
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

        /// <summary>
        /// The as cast makes null or any other type compare false. Nullable ids compare by value,
        /// so two records with unset ids are equal if their other fields match.
        /// </summary>
        public override bool Equals(Object obj)
        {
            AlgebraicProduct p = obj as AlgebraicProduct;
            return (p != null)
                && (id == p.id)
                && (name == p.name)
                && (isoCode == p.isoCode)
                && (voivodeshipCode == p.voivodeshipCode);
        }

        /// <summary>
        /// Hashing only the id stays consistent with Equals, because equal objects always share an
        /// id. An unset id hashes to zero, so all records without an id fall into the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.id.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }
    }
    }
}

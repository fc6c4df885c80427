/*
 * Defines the CRM data shapes (bank account, client, contractor, rebate) and the fixed value sets
 * their members point to. Each serialized member pairs a DataMember name with a JsonProperty that
 * drops nulls, so a partly filled object, such as the one from onlyId, is written by Json.NET with
 * only its set members. Each value set follows one pattern: static instances with qualified string
 * ids, a seq set holding them, and a map from id to instance built from seq. Static initializers
 * run in textual order, so that order matters. CrmContractor also adds unserialized properties
 * that turn its stored string date and BigInteger rebate into DateTime? and long?.
 */
using Newtonsoft.Json;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.domain.model.crm
{
    //CrmBankAccount
    [DataContract]
    public class CrmBankAccount
    {
        coreCurrency.AlgebraicProduct _currency;
        /// <summary>
        /// Under Json.NET a null currency is left out of the output instead of being written as
        /// null; every serialized member below uses the same pair of attributes.
        /// </summary>
        [DataMember(Name = "currency")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public coreCurrency.AlgebraicProduct currency { get { return this._currency; } set { _currency = value; } }

        long? _id;
        [DataMember(Name = "id")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? id { get { return this._id; } set { _id = value; } }

        string _name = null;
        [DataMember(Name = "name")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string name { get { return this._name; } set { _name = value; } }

        string _number = null;
        [DataMember(Name = "number")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string number { get { return this._number; } set { _number = value; } }


    }

//CrmClient
    [DataContract]
    public class CrmClient
    {
        long? _id;
        [DataMember(Name = "id")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? id { get { return this._id; } set { _id = value; } }

        long? _maturity;
        [DataMember(Name = "maturity")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? maturity { get { return this._maturity; } set { _maturity = value; } }

        /// <summary>
        /// A client's rebate is a full CrmRebate object with its own id, kind, dates and percent,
        /// unlike CrmContractor, where rebate is a bare BigInteger.
        /// </summary>
        CrmRebate _rebate;
        [DataMember(Name = "rebate")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CrmRebate rebate { get { return this._rebate; } set { _rebate = value; } }


    }

//CrmContractor
    [DataContract]
    public class CrmContractor
    {
        List<CoreAddress> _addresses;
        [DataMember(Name = "addresses")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<CoreAddress> addresses { get { return this._addresses; } set { _addresses = value; } }

        CrmBankAccount _bankAccount;
        [DataMember(Name = "bankAccount")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CrmBankAccount bankAccount { get { return this._bankAccount; } set { _bankAccount = value; } }

        string _code = null;
        [DataMember(Name = "code")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string code { get { return this._code; } set { _code = value; } }

        string _comments = null;
        [DataMember(Name = "comments")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string comments { get { return this._comments; } set { _comments = value; } }

        /// <summary>
        /// The start date travels as a string; EcoInvoiceStartDate below is the typed view over
        /// this field and writes back into it.
        /// </summary>
        string _ecoInvoiceStartDate = null;
        [DataMember(Name = "ecoInvoiceStartDate")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ecoInvoiceStartDate { get { return this._ecoInvoiceStartDate; } set { _ecoInvoiceStartDate = value; } }

        List<CoreFunctionalPerson> _functionalPersons;
        [DataMember(Name = "functionalPersons")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<CoreFunctionalPerson> functionalPersons { get { return this._functionalPersons; } set { _functionalPersons = value; } }

        crmContractorGroup.AlgebraicProduct _group;
        [DataMember(Name = "group")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public crmContractorGroup.AlgebraicProduct group { get { return this._group; } set { _group = value; } }

        long? _id;
        [DataMember(Name = "id")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? id { get { return this._id; } set { _id = value; } }

        bool? _isEcoInvoice;
        [DataMember(Name = "isEcoInvoice")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? isEcoInvoice { get { return _isEcoInvoice; } set { _isEcoInvoice = value; } }

        bool? _isVat;
        [DataMember(Name = "isVat")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? isVat { get { return _isVat; } set { _isVat = value; } }

        crmContractorKind.AlgebraicSum _kind;
        [DataMember(Name = "kind")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public crmContractorKind.AlgebraicSum kind { get { return this._kind; } set { _kind = value; } }

        long? _maturity;
        [DataMember(Name = "maturity")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? maturity { get { return this._maturity; } set { _maturity = value; } }

        string _name = null;
        [DataMember(Name = "name")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string name { get { return this._name; } set { _name = value; } }

        string _nip = null;
        [DataMember(Name = "nip")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string nip { get { return this._nip; } set { _nip = value; } }

        corePriceKind.AlgebraicProduct _priceKind;
        [DataMember(Name = "priceKind")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public corePriceKind.AlgebraicProduct priceKind { get { return this._priceKind; } set { _priceKind = value; } }

        /// <summary>
        /// Kept as BigInteger for serialization; the Rebate property below reads it as a long and
        /// turns null into 0.
        /// </summary>
        BigInteger? _rebate;
        [DataMember(Name = "rebate")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public BigInteger? rebate { get { return this._rebate; } set { _rebate = value; } }

        string _region = null;
        [DataMember(Name = "region")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string region { get { return this._region; } set { _region = value; } }

        string _regon = null;
        [DataMember(Name = "regon")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string regon { get { return this._regon; } set { _regon = value; } }

        string _shortcut = null;
        [DataMember(Name = "shortcut")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string shortcut { get { return this._shortcut; } set { _shortcut = value; } }

        /// <summary>
        /// The wire name is tpe; crmContractorType.AlgebraicSum.ToString gives a label only for the
        /// three ids declared in crmContractorType.
        /// </summary>
        crmContractorType.AlgebraicSum _tpe;
        [DataMember(Name = "tpe")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public crmContractorType.AlgebraicSum tpe { get { return this._tpe; } set { _tpe = value; } }

        /// <summary>
        /// Returns a new contractor that carries only this id, with every other member null;
        /// because Json.NET skips nulls, id 42 serializes to just {"id":42}, and a null id gives an
        /// empty object.
        /// </summary>
        public CrmContractor onlyId() {
 	       return new CrmContractor {id = this.id};
        }

        /// <summary>
        /// Typed view over ecoInvoiceStartDate; it is not serialized, because the class is a
        /// DataContract and this property has neither DataMember nor JsonProperty. Reading gives
        /// null for a null or empty string and otherwise parses through Helper.NewDateTime; writing
        /// formats the value back into the string, which stays the only stored copy.
        /// </summary>
        public DateTime? EcoInvoiceStartDate
        {
            get
            {
                if (String.IsNullOrEmpty(this.ecoInvoiceStartDate))
                return null;
        
                return Helper.NewDateTime.ToDateTime(this.ecoInvoiceStartDate);
            }
            set { this.ecoInvoiceStartDate = Helper.NewDateTime.ToString(value); }
        }

        /// <summary>
        /// Long view over rebate, also not serialized. The getter reports a missing rebate as 0, so
        /// callers cannot tell unset from zero, and a stored value outside the long range makes the
        /// explicit BigInteger cast throw OverflowException. The setter widens long to BigInteger
        /// and keeps null as null: setting null and reading back gives 0, and setting 15 gives 15.
        /// </summary>
        public long? Rebate
        {
            get
            {
                return rebate == null ? 0 : (long)rebate;
            }
            set
            {
                this.rebate = value;
            }
        }

        /// <summary>
        /// This field has no DataMember, so the address text lives only in memory and is never sent
        /// or received; the addresses list is the serialized form.
        /// </summary>
        private string address;
        public string Address
        {
            get { return this.address; }
            set { this.address = value; }
        }
    }

    public static class crmContractorExtensionType
    {
        /// <summary>
        /// Key selector for map: each instance is indexed by its id string.
        /// </summary>
        static Func<AlgebraicSum, string> AlgebraicSumToId = (AlgebraicSum asum) => asum.id;
        /// <summary>
        /// Value selector for map: the instance itself is stored, so map lookups return the same
        /// objects as the static fields.
        /// </summary>
        static Func<AlgebraicSum, AlgebraicSum> IdToAlgebraicSum = (AlgebraicSum asum) => asum;

        public class AlgebraicSum : Helper.AlgebraicSum
        {

        }

        //client
        public static AlgebraicSum client = new AlgebraicSum { id = "crmContractorExtensionType.client" };

        /// <summary>
        /// Must follow the instance fields, because static initializers run in textual order and an
        /// instance declared later would still be null when added here.
        /// </summary>
        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> { client };

        /// <summary>
        /// Must follow seq, since a null seq would make ToDictionary throw during type
        /// initialization, and so would two instances sharing an id. For example,
        /// map["crmContractorExtensionType.client"] returns client.
        /// </summary>
        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(AlgebraicSumToId, IdToAlgebraicSum);
    }

    public static class crmContractorGroup
    {
        /// <summary>
        /// A contractor group held by value, with no id-keyed registry like the sum types have.
        /// </summary>
        public class AlgebraicProduct
        {
            private string _code;
            public string code
            {
                get { return this._code; }
                set { this._code = value; }
            }

            private string _description;
            public string description
            {
                get { return this._description; }
                set { this._description = value; }
            }

            private long? _id;
            public long? id
            {
                get { return this._id; }
                set { this._id = value; }
            }

            private string _name;
            public string name
            {
                get { return this._name; }
                set { this._name = value; }
            }

            /// <summary>
            /// Value equality over all four members, using ordinal string comparison where null
            /// equals null: two groups with id 3 are equal only if name, code and description also
            /// match exactly. Null, or an object of any other type, compares unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                AlgebraicProduct asum = obj as AlgebraicProduct;
                return asum != null && this.id == asum.id && this.name == asum.name && this.code == asum.code && this.description == asum.description;
            }
        }
    }

    public static class crmContractorKind
    {
        static Func<AlgebraicSum, string> AlgebraicSumToId = (AlgebraicSum asum) => asum.id;
        static Func<AlgebraicSum, AlgebraicSum> IdToAlgebraicSum = (AlgebraicSum asum) => asum;

        public class AlgebraicSum : Helper.AlgebraicSum
        {
            /// <summary>
            /// Maps the three known ids to fixed Polish display labels by exact string comparison;
            /// any other id, including null, yields an empty string rather than the id itself.
            /// </summary>
            public override string ToString()
            {
                 if (this.id == "crmContractorKind.firm")
                 return "Firma";
                 else if (this.id == "crmContractorKind.person")
                 return "Osoba";
                 else if (this.id == "crmContractorKind.selfEmployedPerson")
                 return "Samozatrudniony";
                 else
                 return string.Empty;
            }
        }

        //firm
        public static AlgebraicSum firm = new AlgebraicSum { id = "crmContractorKind.firm" };

        //person
        public static AlgebraicSum person = new AlgebraicSum { id = "crmContractorKind.person" };

        //selfEmployedPerson
        public static AlgebraicSum selfEmployedPerson = new AlgebraicSum { id = "crmContractorKind.selfEmployedPerson" };

        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> { firm, person, selfEmployedPerson };

        /// <summary>
        /// Three entries, keyed by the same strings that ToString above tests.
        /// </summary>
        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(AlgebraicSumToId, IdToAlgebraicSum);
    }

    public static class crmContractorType
    {
        static Func<AlgebraicSum, string> AlgebraicSumToId = (AlgebraicSum asum) => asum.id;
        static Func<AlgebraicSum, AlgebraicSum> IdToAlgebraicSum = (AlgebraicSum asum) => asum;

        public class AlgebraicSum : Helper.AlgebraicSum
        {
            /// <summary>
            /// Same scheme as crmContractorKind: the client, global and supplier ids get labels,
            /// and anything else gets an empty string.
            /// </summary>
            public override string ToString()
            {
                if (this.id == "crmContractorType.client")
                return "Klient";
                else if (this.id == "crmContractorType.global")
                return "Globalny";
                else if (this.id == "crmContractorType.supplier")
                return "Dostawca";
                else
                return string.Empty;
            }
        }

        //client
        public static AlgebraicSum client = new AlgebraicSum { id = "crmContractorType.client" };

        //global
        public static AlgebraicSum global = new AlgebraicSum { id = "crmContractorType.global" };

        //supplier
        public static AlgebraicSum supplier = new AlgebraicSum { id = "crmContractorType.supplier" };

        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> { client, global, supplier };

        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(AlgebraicSumToId, IdToAlgebraicSum);
    }

    /// <summary>
    /// Unlike the other value sets this is a non-static class. Its AlgebraicSum derives from
    /// coreEntityType.AlgebraicSum, so these instances can be used wherever that core type is
    /// expected.
    /// </summary>
    public class crmEntityType
    {
        static Func<AlgebraicSum, string> AlgebraicSumToId = (AlgebraicSum asum) => asum.id;

        static Func<AlgebraicSum, AlgebraicSum> IdToAlgebraicSum = (AlgebraicSum asum) => asum;

        public class AlgebraicSum : coreEntityType.AlgebraicSum
        {

        }

        //bankAccount
        public static AlgebraicSum bankAccount = new AlgebraicSum { id = "crmEntityType.bankAccount" };

        //contractor
        public static AlgebraicSum contractor = new AlgebraicSum { id = "crmEntityType.contractor" };

        //contractorGroup
        public static AlgebraicSum contractorGroup = new AlgebraicSum { id = "crmEntityType.contractorGroup" };

        //rebate
        public static AlgebraicSum rebate = new AlgebraicSum { id = "crmEntityType.rebate" };


        /// <summary>
        /// Four instances, one for each CRM entity kind defined in this file.
        /// </summary>
        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> { bankAccount, contractor, contractorGroup, rebate };

        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(AlgebraicSumToId, IdToAlgebraicSum);
    }

    //CrmRebate
    [DataContract]
    public class CrmRebate
    {
        /// <summary>
        /// Rebate dates are typed DateTime? directly, unlike the contractor's string-backed start
        /// date, so their text form is left to the serializer.
        /// </summary>
        DateTime? _dateFrom;
        [DataMember(Name = "dateFrom")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? dateFrom { get { return this._dateFrom; } set { _dateFrom = value; } }

        DateTime? _dateTo;
        [DataMember(Name = "dateTo")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? dateTo { get { return this._dateTo; } set { _dateTo = value; } }

        long? _id;
        [DataMember(Name = "id")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? id { get { return this._id; } set { _id = value; } }

        crmRebateKind.AlgebraicSum _kind;
        [DataMember(Name = "kind")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public crmRebateKind.AlgebraicSum kind { get { return this._kind; } set { _kind = value; } }

        /// <summary>
        /// Held as a BigInteger like CrmContractor.rebate, and nullable so that an unset percent is
        /// left out of the JSON.
        /// </summary>
        BigInteger? _percent;
        [DataMember(Name = "percent")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public BigInteger? percent { get { return this._percent; } set { _percent = value; } }


    }

    public static class crmRebateKind
    {
        static Func<AlgebraicSum, string> AlgebraicSumToId = (AlgebraicSum asum) => asum.id;

        static Func<AlgebraicSum, AlgebraicSum> IdToAlgebraicSum = (AlgebraicSum asum) => asum;

        public class AlgebraicSum : Helper.AlgebraicSum
        {

        }

        /// <summary>
        /// No instances are declared, so seq and map are both empty and any lookup by id finds
        /// nothing; an instance must be listed here to appear in map.
        /// </summary>
        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> { };

        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(AlgebraicSumToId, IdToAlgebraicSum);
    }

}

/*
 * Describes a public finance sector unit as a plain data object. It holds codes and names,
 * registration identifiers, creation and liquidation dates, a budget unit type, a territorial code
 * and its organisational units. Every property passes straight through to its private field, with
 * no validation or derived values. JsonProperty makes Json.NET skip each null property, so a
 * partly filled instance serializes only what was set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
namespace pl.com.lanvilia.merp.domain.model.core {
    /// <summary>
    /// Unlike CorePerson, this class has no DataContract, so Json.NET does not switch to opt-in and
    /// writes its public properties by default.
    /// </summary>
    public class CorePublicFinanceSectorUnit {
        
        #region fields

        string _beastCode= default(string);           coreBudgetUnitType.AlgebraicProduct _budgetUnitType= default(coreBudgetUnitType.AlgebraicProduct);         string _code= default(string);        
        /// <summary>
        /// The dates are nullable, and a null creationDate or liquidationDate is left out of the
        /// JSON rather than written as null.
        /// </summary>
        Nullable<DateTime> _creationDate= default(Nullable<DateTime>);           Nullable<Int64> _id= default(Nullable<Int64>);        Nullable<DateTime> _liquidationDate= default(Nullable<DateTime>); 
        string _name= default(string);          List<CoreOrgUnit> _orgUnits= default(List<CoreOrgUnit>);         string _regon= default(string);         
        string _regon2= default(string);          string _shortName= default(string);         coreTerritorialCode.AlgebraicProduct _territorialCode= default(coreTerritorialCode.AlgebraicProduct); 
        #endregion fields

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "beastCode")]
        public string beastCode { get => _beastCode; set => _beastCode = value;}

        [DataMember(Name = "budgetUnitType")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public coreBudgetUnitType.AlgebraicProduct budgetUnitType { get => _budgetUnitType;set => _budgetUnitType = value;}

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "code")]
        public string code { get => _code;set => _code = value;}

        [DataMember(Name = "creationDate")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<DateTime> creationDate { get => _creationDate; set => _creationDate = value;}

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
        public Nullable<Int64> id { get => _id; set => _id = value;}

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "liquidationDate")]
        public Nullable<DateTime> liquidationDate { get => _liquidationDate; set => _liquidationDate = value;}

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "name")]
        public string name { get => _name;set => _name = value;}

        /// <summary>
        /// A null list is omitted from the JSON, while an empty list is still written as [].
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "orgUnits")]
        public List<CoreOrgUnit> orgUnits { get => _orgUnits;set => _orgUnits = value;}

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "regon")]
        public string regon { get => _regon;set => _regon = value;}

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "regon2")]
        public string regon2 { get => _regon2;set => _regon2 = value;}

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "shortName")]
        public string shortName { get => _shortName;set => _shortName = value;}

        /// <summary>
        /// Comparing territorialCode values goes through
        /// coreTerritorialCode.AlgebraicProduct.Equals, which checks the id and all six string
        /// parts.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "territorialCode")]
        public coreTerritorialCode.AlgebraicProduct territorialCode { get => _territorialCode; set => _territorialCode = value;}
    }
}

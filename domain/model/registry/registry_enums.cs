/*
 * Defines two closed sets of named values, transaction kinds and VAT rates, each as a static class
 * whose instances carry a string id, plus a set seq and an id lookup map built from it.
 * RegistrySums is a serializable record of net and gross amounts, an id and a VAT rate drawn from
 * the second set. Amounts are nullable BigInteger, so any of them may be absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.domain.model.crm;

namespace pl.com.lanvilia.merp.domain.model.registry{
	#region Transaction registry
	public static class registryTransactionKind {

	public class AlgebraicSum : pl.com.lanvilia.merp.ui.helper.Helper.AlgebraicSum {
	}

	/// <summary>
	/// Static fields initialize in textual order, so each value must be declared above seq; placed
	/// below it, seq would capture null.
	/// </summary>
	public static AlgebraicSum buy = 
			new AlgebraicSum() { id = "registryTransactionKind.buy" };

	/// <summary>
	/// ToDictionary in map throws on a repeated id, so each added value needs a distinct id;
	/// map["registryTransactionKind.sale"] returns this instance.
	/// </summary>
	public static AlgebraicSum sale = 
			new AlgebraicSum() { id = "registryTransactionKind.sale" };



	///
	/// Sequence of normal forms.
	///
	public static HashSet<AlgebraicSum> seq = 
		new HashSet<AlgebraicSum> { 
	buy, 
	sale
	};

	///
	/// Mapping of identifiers to values.
	///
	public static Dictionary<string, AlgebraicSum> map = 
		seq.
		ToDictionary(asum => asum.id, asum => asum);
   	
	}
	#endregion

	#region VAT rate
	public static class registryVATRate {

	public class AlgebraicSum : pl.com.lanvilia.merp.ui.helper.Helper.AlgebraicSum {
	}

	public static AlgebraicSum eight = 
			new AlgebraicSum() { id = "registryVATRate.eight" };

	/// <summary>
	/// The lookup key in map is this id string, not a numeric rate: map["registryVATRate.zero"]
	/// yields zero.
	/// </summary>
	public static AlgebraicSum zero = 
			new AlgebraicSum() { id = "registryVATRate.zero" };



	///
	/// Sequence of normal forms.
	///
	public static HashSet<AlgebraicSum> seq = 
		new HashSet<AlgebraicSum> { 
	eight, 
	zero
	};

	///
	/// Mapping of identifiers to values.
	///
	public static Dictionary<string, AlgebraicSum> map = 
		seq.
		ToDictionary(asum => asum.id, asum => asum);
   	
	}
	#endregion

	#region Registry
	/// <summary>
	///  Klasa opisuje sumy w rejestrze transakcji
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class RegistrySums {

		#region Atrybuty
		private Nullable<System.Numerics.BigInteger> _gross;
		/// <summary>
		/// Null amounts are omitted from JSON output rather than written as null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		[System.Runtime.Serialization.DataMember(Name="gross")]
		public Nullable<System.Numerics.BigInteger> gross { 
			get { return _gross; } 
			set { _gross = value;}
		}

		private Nullable<long> _id;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		[System.Runtime.Serialization.DataMember(Name="id")]
		public Nullable<long> id { 
			get { return _id; } 
			set { _id = value;}
		}

		private Nullable<System.Numerics.BigInteger> _net;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		[System.Runtime.Serialization.DataMember(Name="net")]
		public Nullable<System.Numerics.BigInteger> net { 
			get { return _net; } 
			set { _net = value;}
		}

		/// <summary>
		/// Holds one of registryVATRate's values or null; nothing here ties it to net or gross.
		/// </summary>
		private pl.com.lanvilia.merp.domain.model.registry.registryVATRate.AlgebraicSum _vatRate;
		[Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
		[System.Runtime.Serialization.DataMember(Name="vatRate")]
		public pl.com.lanvilia.merp.domain.model.registry.registryVATRate.AlgebraicSum vatRate { 
			get { return _vatRate; } 
			set { _vatRate = value;}
		}

		#endregion


	}
	#endregion	

}

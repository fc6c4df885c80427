/*
 * Holds one recorded position: an id, latitude and longitude, a timestamp kept as text, and the
 * user it belongs to. Json.NET leaves out any of these properties that is null, so an unset id or
 * coordinate is omitted rather than written as null. Timestamp converts the stored text to and
 * from a nullable DateTime through Helper.NewDateTime, so the timestamp string is the only place
 * the value is stored.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using pl.com.lanvilia.merp.ui.helper;

   public class CoreLocation 
  {
	private Nullable<Int64> id_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="id")]
	public Nullable<Int64> id
	 {
		get{return id_;}
		set{ id_ = value; }
	}
	
	private Nullable<Double> latitude_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="latitude")]
	public Nullable<Double> latitude
	 {
		get{return latitude_;}
		set{ latitude_ = value; }
	}
	
	private Nullable<Double> longitude_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="longitude")]
	public Nullable<Double> longitude
	 {
		get{return longitude_;}
		set{ longitude_ = value; }
	}
	
	private String timestamp_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="timestamp")]
	public String timestamp
	 {
		get{return timestamp_;}
		set{ timestamp_ = value; }
	}
	
	/// <summary>
	/// A null or empty timestamp string reads back as null without calling the converter. The
	/// setter always goes through Helper.NewDateTime.ToString, even when given null, and replaces
	/// the stored text.
	/// </summary>
	public Nullable<DateTime> Timestamp
	 {
		get{ if(string.IsNullOrEmpty(timestamp))return null; else return Helper.NewDateTime.ToDateTime(timestamp);}
		set{ timestamp = Helper.NewDateTime.ToString(value);}
	}

	private CoreUser user_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="user")]
	public CoreUser user
	 {
		get{return user_;}
		set{ user_ = value; }
	}
   }
}

/*
 * Lists the kinds of electronic address as shared AlgebraicSum instances, each tagged with a
 * string id, gathered into seq and indexed by id in map; CoreElectronicAddress stores one as tpe.
 * Static initializers run top to bottom, so the ten instances exist before seq collects them and
 * map is built from seq.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System.Runtime.Serialization.Json;
  using System.Collections.Generic;
  using System.Linq;
  using Helper = pl.com.lanvilia.merp.ui.helper;

  /// <summary>
  /// Address type.
  /// </summary>
  public class coreElectronicAddressType
  {
    /// <summary>
    /// Element of algebraic sum.
    /// </summary>
    public class AlgebraicSum : Helper.Helper.AlgebraicSum
    {
      /// <summary>
      /// Compares id strings rather than references, so a separate instance carrying the phone or
      /// mobile id gets the same fixed label; every other kind falls back to the base text.
      /// </summary>
      public override string ToString()
      {
        if ( this.id == "coreElectronicAddressType.phone" )
          return "Stacjonarny";
        if ( this.id == "coreElectronicAddressType.mobile" )
          return "Komórkowy";
        return base.ToString();
      }
    }
    /// <summary>
    /// Each id must stay unique, since ToDictionary throws on a duplicate key and that would fail
    /// the static initialization. A new kind needs both a field here and an entry in seq before map
    /// contains it.
    /// </summary>
    public static AlgebraicSum email = new AlgebraicSum() { id = "coreElectronicAddressType.email" };
    public static AlgebraicSum fax = new AlgebraicSum() { id = "coreElectronicAddressType.fax" };
    public static AlgebraicSum gg = new AlgebraicSum() { id = "coreElectronicAddressType.gg" };
    public static AlgebraicSum ip = new AlgebraicSum() { id = "coreElectronicAddressType.ip" };
    public static AlgebraicSum mac = new AlgebraicSum() { id = "coreElectronicAddressType.mac" };
    public static AlgebraicSum mobile = new AlgebraicSum() { id = "coreElectronicAddressType.mobile" };
    public static AlgebraicSum phone = new AlgebraicSum() { id = "coreElectronicAddressType.phone" };
    public static AlgebraicSum skype = new AlgebraicSum() { id = "coreElectronicAddressType.skype" };
    public static AlgebraicSum tlen = new AlgebraicSum() { id = "coreElectronicAddressType.tlen" };
    public static AlgebraicSum www = new AlgebraicSum() { id = "coreElectronicAddressType.www" };

    /// <summary>
    /// Sequence of algebraic sum.
    /// </summary>
    public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>() { email, fax, gg, ip, mac, mobile, phone, skype, tlen, www };
    /// <summary>
    /// Algebraic sum mapping.
    /// </summary>
    public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary( asum => asum.id, asum => asum );
  }

}

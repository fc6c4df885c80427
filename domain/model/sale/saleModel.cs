/*
 * Defines the sale-domain data objects that are exchanged as JSON through Newtonsoft.Json and as
 * data members: an order, its line items, its state and its type. It also defines fixed sets of
 * identifier values for entity types, order kinds and order statuses. SaleOrder holds
 * specifications, a state and a type, and SumPrice totals the specifications by reading each
 * line's goods price. SaleOrderSpecification derives and caches a displayed realization amount
 * from AmountGoods and orderedAmount. Each identifier class builds its named values first, then a
 * set of them, then a lookup by id, so the textual order of its static fields matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace pl.com.lanvilia.merp.domain.model.sale
{
    // Interaction logic for App.xaml
    public partial class App : Application
    {
    }

    /// <summary>
    /// Static initializers run in textual order, so seq must come after the named values and map
    /// after seq. If seq moved above the values, it would hold null, and map's ToDictionary would
    /// throw when it read the id of that null, failing type initialization.
    /// </summary>
    public class saleEntityType
    {
        public static AlgebraicSum order = new AlgebraicSum() { id = "saleEntityType.order" };
        public static AlgebraicSum orderSpecification = new AlgebraicSum() { id = "saleEntityType.orderSpecification" };
        public static AlgebraicSum orderState = new AlgebraicSum() { id = "saleEntityType.orderState" };
        public static AlgebraicSum orderType = new AlgebraicSum() { id = "saleEntityType.orderType" };

        public static HashSet<saleEntityType.AlgebraicSum> seq = new HashSet<AlgebraicSum> {order, orderSpecification, orderState, orderType};

        /// <summary>
        /// Gives the value for an id string, for example "saleEntityType.order" returns order.
        /// ToDictionary throws on duplicate keys, so every id in seq must be distinct.
        /// </summary>
        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);

        /// <summary>
        /// Adds no members, but gives these values their own type, so properties typed with this
        /// nested class take only values of this class.
        /// </summary>
        public class AlgebraicSum : coreEntityType.AlgebraicSum
        {
        }
    }


    /// <summary>
    /// Every serialized property uses NullValueHandling.Ignore. A null member is therefore left out
    /// when writing JSON, and a JSON null is skipped when reading, which leaves the backing field
    /// unchanged.
    /// </summary>
    public class SaleOrder
    {
        private CrmContractor _contractor;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "contractor")]
        public CrmContractor contractor
        {
            get { return _contractor; }
            set { _contractor = value; }
        }
        private long? _counterValue;
        [DataMember(Name = "counterValue")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? counterValue
        {
            get { return _counterValue; }
            set { _counterValue = value; }
        }
        private DateTime? _date;
        [DataMember(Name = "date")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? date
        {
            get { return _date; }
            set { _date = value; }
        }
        private long? _id;
        [DataMember(Name = "id")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _number;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "number")]
        public string number
        {
            get { return _number; }
            set { _number = value; }
        }
        private List<SaleOrderSpecification> _orderSpecifications;
        [DataMember(Name = "orderSpecifications")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<SaleOrderSpecification> orderSpecifications
        {
            get { return _orderSpecifications; }
            set { _orderSpecifications = value; }
        }
        private SaleOrderState _orderState;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "orderState")]
        public SaleOrderState orderState
        {
            get { return _orderState; }
            set { _orderState = value; }
        }
        private SaleOrderType _orderType;
        [DataMember(Name = "orderType")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SaleOrderType orderType
        {
            get { return _orderType; }
            set { _orderType = value; }
        }
        private List<WarehouseWarehouseDocument> _warehouseDocuments;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "warehouseDocuments")]
        public List<WarehouseWarehouseDocument> warehouseDocuments
        {
            get { return _warehouseDocuments; }
            set { _warehouseDocuments = value; }
        }

        public string SumPrice
        {
            get
            {
                // Starts at 0 rather than null, and every added term is non-null, so the sum never
                // becomes null.
                double? result = 0;
                if (this.orderSpecifications != null)
                {
                    foreach (SaleOrderSpecification np in this.orderSpecifications)
                    {
                        if (np != null && np.goods != null && np.orderedAmount != null && !String.IsNullOrEmpty(np.goods.Price))
                        {
                            result += ((double)np.orderedAmount) * Convert.ToDouble(np.goods.Price);
                        }
                    }
                }

                return result.ToString();
            }
        }
    }

    /// <summary>
    /// Holds the two order kinds, built in the same order-dependent way as saleEntityType;
    /// SaleOrderType.orderKind takes these values.
    /// </summary>
    public class saleOrderKind
    {
        public static AlgebraicSum zamD = new AlgebraicSum() { id = "saleOrderKind.zamD" };
        public static AlgebraicSum zamO = new AlgebraicSum() { id = "saleOrderKind.zamO" };

        public static HashSet<saleOrderKind.AlgebraicSum> seq = new HashSet<AlgebraicSum> { zamD, zamO };

        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);

        public class AlgebraicSum : coreEntityType.AlgebraicSum
        {
        }
    }

    /// <summary>
    /// A line of a sale order: the goods, the ordered, blocked and realized amounts, a price and a
    /// unit of measure, plus AmountGoods and Realization, which are not given serialization
    /// attributes.
    /// </summary>
    public class SaleOrderSpecification
    {
        private double? _blockedAmount;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "blockedAmount")]
        public double? blockedAmount
        {
            get { return _blockedAmount; }
            set { _blockedAmount = value; }
        }
        private WarehouseGoods _goods;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "goods")]
        public WarehouseGoods goods
        {
            get { return _goods; }
            set { _goods = value; }
        }
        private long? _id;
        [DataMember(Name = "id")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? id
        {
            get { return _id; }
            set { _id = value; }
        }
        private double? _orderedAmount;
        [DataMember(Name = "orderedAmount")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double? orderedAmount
        {
            get { return _orderedAmount; }
            set { _orderedAmount = value; }
        }
        private double? _price;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "price")]
        public double? price
        {
            get { return _price; }
            set { _price = value; }
        }
        private double? _realizedAmount;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "realizedAmount")]
        public double? realizedAmount
        {
            get { return _realizedAmount; }
            set { _realizedAmount = value; }
        }
        private coreUnitOfMeasure.AlgebraicProduct _unitOfMeasure;
        [DataMember(Name = "unitOfMeasure")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public coreUnitOfMeasure.AlgebraicProduct unitOfMeasure
        {
            get { return _unitOfMeasure; }
            set { _unitOfMeasure = value; }
        }

        #region Z wielu plików

        /// <summary>
        /// Cache for Realization. Once it is non-empty, the getter returns it unchanged, even if
        /// AmountGoods or orderedAmount change later. Setting it to null or "" makes the next read
        /// compute it again.
        /// </summary>
        private string realization;
        private string _amountGoods;

        public string AmountGoods
        {
            get { return _amountGoods; }
            set { _amountGoods = value; }
        }

        /// <summary>
        /// Computed only while the cache is empty. With no AmountGoods it is orderedAmount as text,
        /// which is "" when orderedAmount is null. Otherwise it is the smaller of the two:
        /// AmountGoods "3" with orderedAmount 5 gives "3", and "7" with 5 gives "5". When
        /// AmountGoods wins, its original string is returned as it was given.
        /// </summary>
        public string Realization
        {
            get
            {
                if (String.IsNullOrEmpty(realization))
                {
                    if (String.IsNullOrEmpty(AmountGoods))
                    {
                        // Nullable ToString gives "" for no value, so this does not throw when
                        // orderedAmount is null.
                        realization = orderedAmount.ToString();
                    }
                    else if (orderedAmount == null) realization = "";
                    else realization = (Convert.ToDouble(AmountGoods) < orderedAmount && orderedAmount != null) ? AmountGoods : orderedAmount.ToString();
                }
                // An empty result is not cached in effect, because the next read sees an empty
                // field and computes it again.
                return realization;
            }
            set
            {
                realization = value;
            }
        }
        #endregion //Z wielu plików
    }

    /// <summary>
    /// One status entry of an order: when it was set, by which user, and which saleOrderStatus
    /// value applies.
    /// </summary>
    public class SaleOrderState
    {
        private DateTime? _date;
        [DataMember(Name = "date")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? date
        {
            get { return _date; }
            set { _date = value; }
        }
        private long? _id;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
        public long? id
        {
            get { return _id; }
            set { _id = value; }
        }
        private saleOrderStatus.AlgebraicSum _orderStatus;
        [DataMember(Name = "orderStatus")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public saleOrderStatus.AlgebraicSum orderStatus
        {
            get { return _orderStatus; }
            set { _orderStatus = value; }
        }
        private CoreUser _user;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "user")]
        public CoreUser user
        {
            get { return _user; }
            set { _user = value; }
        }
    }

    /// <summary>
    /// Holds the six order statuses that SaleOrderState.orderStatus takes, built in the same
    /// textual order as saleEntityType.
    /// </summary>
    public class saleOrderStatus
    {
        public static AlgebraicSum cancelled = new AlgebraicSum() { id = "saleOrderStatus.cancelled" };
        public static AlgebraicSum inProcess = new AlgebraicSum() { id = "saleOrderStatus.inProcess" };
        public static AlgebraicSum partiallyRealized = new AlgebraicSum() { id = "saleOrderStatus.partiallyRealized" };
        public static AlgebraicSum placed = new AlgebraicSum() { id = "saleOrderStatus.placed" };
        public static AlgebraicSum realized = new AlgebraicSum() { id = "saleOrderStatus.realized" };
        public static AlgebraicSum rejected = new AlgebraicSum() { id = "saleOrderStatus.rejected" };

        public static HashSet<saleOrderStatus.AlgebraicSum> seq = new HashSet<AlgebraicSum> { cancelled, inProcess, partiallyRealized, placed, realized, rejected };

        /// <summary>
        /// For example map["saleOrderStatus.placed"] returns placed, and an id that is not present
        /// throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);
        public class AlgebraicSum : coreEntityType.AlgebraicSum
        {
        }
    }

    /// <summary>
    /// Describes a kind of order by code and description, with the number definition used for its
    /// numbering and its saleOrderKind value.
    /// </summary>
    public class SaleOrderType
    {
        private string _code;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "code")]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _description;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "description")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        private long? _id;
        [DataMember(Name = "id")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? id
        {
            get { return _id; }
            set { _id = value; }
        }
        private coreNumberDefinition.AlgebraicProduct _numberDefinition;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "numberDefinition")]
        public coreNumberDefinition.AlgebraicProduct numberDefinition
        {
            get { return _numberDefinition; }
            set { _numberDefinition = value; }
        }

        private saleOrderKind.AlgebraicSum _orderKind;
        [DataMember(Name = "orderKind")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public saleOrderKind.AlgebraicSum orderKind
        {
            get { return _orderKind; }
            set { _orderKind = value; }
        }
    }
}

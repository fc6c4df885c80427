/*
 * Holds one registry invoice as a data contract whose members are serialized under fixed
 * camel-case names and, for Json.NET, left out when null. Dates are stored as strings and exposed
 * as nullable DateTime through Helper.NewDateTime conversions; setting the registration date also
 * fills the accounting year and month. Read-only display properties derive totals, quantities, the
 * amount left to pay and formatted text from invoiceSpecifications, paymentValue and the
 * contractor. SetOnlyId trims the referenced contractor and goods down to their ids, and
 * receivableOrCommitment copies ToPay into commitment or receivable depending on the invoice's
 * transaction kind.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using pl.com.lanvilia.merp.domain.model.core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Runtime.Serialization;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.domain.model.registry
{
    /// <summary>
    /// Because the class carries DataContract, both DataContractSerializer and Json.NET serialize
    /// only the members marked DataMember or JsonProperty, so the DateTime wrappers, computed
    /// totals, isCheck, value, Address, StayToPay, receivable and commitment stay out of the
    /// payload.
    /// </summary>
    [DataContract]
    public class RegistryInvoice
    {
        private class CustomDateTimeConverter : IsoDateTimeConverter
        {
            public CustomDateTimeConverter()
            {
                // Writes dates month first, then day and four-digit year, with a 24-hour clock.
                DateTimeFormat = "MM/dd/yyyy HH:mm:ss";
            }
        }
        
        /// <summary>
        /// This and accountingYear are filled by the DateTimeOfRegistration setter, and both become
        /// null when that date is set to null.
        /// </summary>
        [DataMember(Name = "accountingMonth"), JsonProperty(NullValueHandling =  NullValueHandling.Ignore)]
        public long? accountingMonth { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "accountingYear")]
        public long? accountingYear { get; set; }

        [DataMember(Name = "adjustedId"), JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? adjustedId { get; set; }

        [DataMember(Name = "comments"), JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string comments { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "contractor")]
        public CrmContractor contractor { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "counterValue")]
        public long? counterValue { get; set; }


        [DataMember(Name = "globalRebate"), JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public BigInteger? globalRebate { get; set; }

        [DataMember(Name = "globalRebatePercent"), JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public BigInteger? globalRebatePercent { get; set; }

        [DataMember(Name = "grossValue"), JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public BigInteger? grossValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "id")]
        public long? id { get; set; }

        [DataMember(Name = "invoiceSpecifications"), JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<RegistryInvoiceSpecification> invoiceSpecifications { get; set; }

        [DataMember(Name = "invoiceSums"), JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public RegistryInvoiceSums invoiceSums { get; set; }

        [DataMember(Name = "invoiceType"), JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public RegistryInvoiceType invoiceType { get; set; }

        [DataMember(Name = "invoicee"), JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string invoicee { get; set; }

        [DataMember(Name = "issuer"), JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CorePerson issuer { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "netValue")]
        public BigInteger? netValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "number")]
        public string number { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "parentId")]
        public long? parentId { get; set; }

        /// <summary>
        /// AmountPayable subtracts this from grossValue, while ToPay uses paymentValue instead.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "payment")]
        public BigInteger? payment { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "paymentForm")]
        public corePaymentForm.AlgebraicProduct paymentForm { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "paymentValue")]
        public BigInteger? paymentValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "placeOfInvoice")]
        public string placeOfInvoice { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "vatValue")]
        public BigInteger? vatValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "warehouseDocuments")]
        public List<WarehouseWarehouseDocument> warehouseDocuments { get; set; }

        /// <summary>
        /// Dates are kept as raw strings in the serialized form; the DateTime properties below
        /// parse and format them on every access, so a change on either side is seen by the other
        /// at once.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "dateOfInvoice")]
        public string dateOfInvoice { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "dateOfReceipt")]
        public string dateOfReceipt { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "dateOfRegistration")]
        public string dateOfRegistration { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "dateOfSale")]
        public string dateOfSale { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), DataMember(Name = "dateOfService")]
        public string dateOfService { get; set; }

        public DateTime? DateTimeOfInvoice
        {
            get
            {
                // Null or empty text reads as no date and is never handed to the parser.
                if (string.IsNullOrEmpty(dateOfInvoice)) return null;
                else
                    return Helper.NewDateTime.ToDateTime(dateOfInvoice);
            }
            set
            {
                this.dateOfInvoice = Helper.NewDateTime.ToString(value);
            }
        }

        public DateTime? DateTimeOfReceipt
        {
            get
            {
                if (string.IsNullOrEmpty(dateOfReceipt)) return null;
                else
                    return Helper.NewDateTime.ToDateTime(dateOfReceipt);
            }
            set
            {
                this.dateOfReceipt = Helper.NewDateTime.ToString(value);
            }
        }

        public DateTime? DateTimeOfRegistration
        {
            get
            {
                if (string.IsNullOrEmpty(dateOfRegistration)) return null;
                else
                    return Helper.NewDateTime.ToDateTime(dateOfRegistration);
            }
            set
            {
                dateOfRegistration = Helper.NewDateTime.ToString(value);
                // Keeps the accounting period in step with the registration date: a date in March
                // sets accountingMonth to 3 and accountingYear to that date's year, and null
                // clears both.
                accountingYear = value?.Year;
                accountingMonth = value?.Month;
            }
        }

        public DateTime? DateTimeOfSale
        {
            get
            {
                if (string.IsNullOrEmpty(dateOfSale)) return null;
                else
                    return Helper.NewDateTime.ToDateTime(dateOfSale);
            }
            set
            {
                this.dateOfSale = Helper.NewDateTime.ToString(value);
            }
        }

        public DateTime? DateTimeOfService
        {
            get
            {
                if (string.IsNullOrEmpty(dateOfService)) return null;
                else
                    return Helper.NewDateTime.ToDateTime(dateOfService);
            }
            set { dateOfService = Helper.NewDateTime.ToString(value); }
        }

        public string DataTimeOfLate
        {
            get
            {
                // Without a registration date this returns "0"; otherwise it returns the text of
                // what Helper.NewDateTime.DateTimeNowSubstractStringDateTime computes from the
                // current time and that date.
                if (string.IsNullOrEmpty(dateOfRegistration))
                    return "0";
                else return Helper.NewDateTime.DateTimeNowSubstractStringDateTime(dateOfRegistration).ToString();
            }
        }

        public string NetPriceSum
        {
            get
            {
                double net_Price= 0;
                if (invoiceSpecifications != null)
                {
                    foreach (var Specificationses in invoiceSpecifications)
                    {
                        // .Value throws InvalidOperationException when a line's netPrice or amount
                        // is null, and this property does not catch it.
                        net_Price += (double)Specificationses.netPrice.Value * Specificationses.amount.Value;
                    }
                    return Convert.ToInt64(net_Price).ToString();
                }
                else
                    return 0.ToString();
            }
        }

        public string NetPriceSumGross
        {
            get
            {

                // Any exception here, such as a null invoiceType once a line has warehouse items,
                // makes the property return "0".
                try
                {
                    double? Price = 0;
                    if (invoiceSpecifications != null)
                    {
                        foreach (var specification in invoiceSpecifications)
                        {
                            // VAT starts at 23 percent for each specification; each warehouse item
                            // overwrites it, so the last item's rate wins, and a missing goods or
                            // rate falls back to 23.
                            double? VAT = 23;
                            foreach (var item in specification.warehouseDocumentSpecifications ?? new List<WarehouseWarehouseDocumentSpecification>())
                            {
                                // Sale invoices take the goods' sale VAT rate, and every other
                                // transaction kind takes the buy rate.
                                var vatRate = Equals(invoiceType.transactionKind, registryTransactionKind.sale) ? item.goods?.saleVatRate : item.goods?.buyVatRate;
                                VAT = vatRate != null ? (double?)vatRate.value : 23;
                            }
                            // The gross line value is (net × VAT/100 + net) × amount, so net 100
                            // at 8 percent with amount 2 gives (8 + 100) × 2 = 216; a null
                            // netPrice makes Price null from then on, and Convert.ToInt64 then
                            // gets null and returns 0.
                            Price = Price + (((double?)specification.netPrice * (VAT / 100)) + (double?)specification.netPrice) * specification.amount.Value;

                        }
                        return Convert.ToInt64(Price).ToString();
                    }
                    else
                        return 0.ToString();
                }
                catch (Exception)
                {
                    return 0.ToString();
                }
            }
        }

        public string Amount
        {
            get
            {
                double? amount = 0;
                if (invoiceSpecifications != null)
                {
                    // Lifted addition from 0, so one null amount makes the total null and the
                    // property returns an empty string; nothing is rounded, so 2 and 3.5 give
                    // "5.5" in the current culture's number format.
                    amount = (from Specificationses in invoiceSpecifications
                                 select Specificationses).Aggregate(amount,
                         (current, Specification) => (current + Specification.amount));

                    return amount.ToString();
                }
                else
                    return 0.ToString();
            }
        }

        public string ToPay
        {
            get
            {
                // This is the net total, not the gross one, minus paymentValue: NetPriceSum "350"
                // with paymentValue 100 gives "250". Without paymentValue it returns NetPriceSum
                // unchanged.
                if (paymentValue != null)
                {
                    Int64 net_Price = Convert.ToInt64(NetPriceSum);
                    // ?? binds looser than -, so it applies to the whole BigInteger? difference
                    // rather than to paymentValue alone.
                    var toPay =
                    net_Price - paymentValue??0;
                    return toPay.ToString();
                }
                else
                    return NetPriceSum;
            }
        }

        public long StayToPay { get; set; }

        public string Date
        {
            get
            {
                // In a custom format "/" becomes the current culture's date separator; when no
                // DateTime is obtained, the raw stored string is returned as is.
                if (this.DateTimeOfInvoice != null) return this.DateTimeOfInvoice.Value.ToString("dd/MM/yyyy");
                return this.dateOfInvoice;
            }
        }

        public string Contractor
        {
            get
            {
                if (this.contractor != null)
                    return this.contractor.name;
                else
                    return "";
            }



        }
        public string Address { get; set; }
        public bool isCheck { get; set; }
        public int value { get; set; }
        /// <summary>
        /// Lifted BigInteger subtraction is null when grossValue or payment is null; for example,
        /// 1230 gross with 230 paid gives 1000.
        /// </summary>
        public BigInteger? AmountPayable
        {
            get
            {
                return grossValue - payment;
            }
        }

        /// <summary>
        /// Replaces the contractor and each warehouse item's goods with new objects that carry only
        /// the id and drop every other field, changing this instance and the specification items in
        /// place.
        /// </summary>
        public void SetOnlyId()
        {
            if (contractor != null)
                this.contractor = new CrmContractor { id = contractor.id };
            if (this.invoiceSpecifications != null && this.invoiceSpecifications.Any())
            {
                foreach (var specifications in invoiceSpecifications)
                {
                    // Each specification's warehouseDocumentSpecifications is iterated without a
                    // null check, so it must be non-null when this runs.
                    foreach (var item in specifications.warehouseDocumentSpecifications)
                    {
                        if (item.goods != null)
                            item.goods = new WarehouseGoods { id = item.goods.id };
                    }
                }
            }
        }

        /// <summary>
        /// Needs invoiceType and its transactionKind to be set. Kinds are matched by id: buy stores
        /// ToPay in commitment and sale stores it in receivable; other kinds change neither, and
        /// the field not chosen keeps any earlier value.
        /// </summary>
        public void receivableOrCommitment()
        {
            if (invoiceType.transactionKind.id == pl.com.lanvilia.merp.domain.model.registry.registryTransactionKind.buy.id)
                this.commitment = ToPay;
            else if (invoiceType.transactionKind.id == pl.com.lanvilia.merp.domain.model.registry.registryTransactionKind.sale.id)
                this.receivable = ToPay;
        }

        /// <summary>
        /// Text snapshot of ToPay written by receivableOrCommitment; it does not follow later
        /// changes to specifications or payments.
        /// </summary>
        public string receivable { get; set; }

        public string commitment { get; set; }

    }

}

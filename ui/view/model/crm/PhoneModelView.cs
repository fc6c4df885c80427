/*
 * Builds phone view rows from CoreAddress records whose extension content describes an electronic
 * address. Every instance, whether made by either constructor or by GetPhoneNumbers, draws its
 * TmpId from one static counter. The address constructor reads a single address, while
 * GetPhoneNumbers filters a whole list down to phone and mobile entries and builds a view for
 * each.
 */
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using System.Collections.Generic;
using System.Linq;

namespace pl.com.lanvilia.merp.ui.view.model.crm{
    public class PhoneModelView
    {
        private string name;
        public string Name { get { return name; } set { name = value; } }

        private string type;
        public string Type { get { return type; } set { type = value; } }

        private string number;
        public string Number { get { return number; } set { number = value; } }

        /// <summary>
        /// Shared by all instances and never reset, so the first view created gets TmpId 1, the
        /// next gets 2, and so on.
        /// </summary>
        private static int counter = 1;
        private long? tmpId;
        public long? TmpId { get { return tmpId; } set { tmpId = value; } }

        private CoreAddress phoneAddress;
        public CoreAddress PhoneAddress { get { return phoneAddress; } set { phoneAddress = value; } }

        public PhoneModelView()
            : base()
        {
            this.TmpId = counter;
            counter++;
        }

        public PhoneModelView(CoreAddress phoneAddress)
            : this()
        {
            if (phoneAddress != null)
            {
                // Content still held as a parsed JSON object is converted to CoreElectronicAddress
                // and written back into the passed address. This changes the caller's object and
                // lets the casts below succeed.
                if (phoneAddress.extensionContent is JObject)
                    phoneAddress.extensionContent = (phoneAddress.extensionContent as JObject).ToObject<CoreElectronicAddress>();
                this.Number = ((CoreElectronicAddress)phoneAddress.extensionContent).number;
                this.Name = "Brak pola nazwa";
                // Only the phone type maps to the first label. Any other type, not just mobile,
                // gets the second.
                this.Type = object.Equals(((CoreElectronicAddress)phoneAddress.extensionContent).tpe, coreElectronicAddressType.phone) ? "Telefon" : "Komórkowy";
                this.PhoneAddress = phoneAddress;
            }
        }

        public List<PhoneModelView> GetPhoneNumbers(List<CoreAddress> addresses)
        {
            List<CoreAddress> electronicAddresses = new List<CoreAddress>();
            List<PhoneModelView> result = new List<PhoneModelView>();

            // A null list makes this query throw ArgumentNullException, and an empty list gives an
            // empty result.
            electronicAddresses = (from a in addresses
                                   where object.Equals(a.extensionType, coreAddressExtensionType.electronic)
                                   select a).ToList();

            // No JSON conversion happens here, so each electronic address must already hold a
            // CoreElectronicAddress or the cast throws.
            result = (from a in electronicAddresses
                      where object.Equals(((CoreElectronicAddress)a.extensionContent).tpe, coreElectronicAddressType.phone)
                      || object.Equals(((CoreElectronicAddress)a.extensionContent).tpe, coreElectronicAddressType.mobile)
                      select new PhoneModelView()
                      {
                        Number = ((CoreElectronicAddress)a.extensionContent).number,
                        Name = "Brak pola nazwa",
                        Type = object.Equals(((CoreElectronicAddress)a.extensionContent).tpe, coreElectronicAddressType.phone) ? "Telefon" : "Komórkowy",
                        PhoneAddress = a
                      }).ToList();

            return result;
        }

    }
}

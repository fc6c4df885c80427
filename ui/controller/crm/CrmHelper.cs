/*
 * Converts and filters CoreAddress lists for CRM screens and maps contractors into view models.
 * Address extension content arrives as JSON objects, so DeserializeCoreAddresses turns it into
 * typed electronic or administration records before the filters cast it. GetElectronicAddresses
 * and GetAdministrationAddresses run that step themselves, filter by kind and subtype, and then
 * pass the result to CheckAddresses, which appends an empty placeholder when nothing matched.
 * ConvertContractors builds each contractor's display address and city from its first residence
 * address.
 */
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.view.model.crm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.controller.crm
{
    public class CrmHelper : ICrmHelper
    {
        /// <summary>
        /// Rewrites extensionContent in place on the list's own items, so the caller's CoreAddress
        /// objects change too. Content that is already typed fails the JObject check and is
        /// skipped, so running this again on the same list leaves it unchanged.
        /// </summary>
        public List<CoreAddress> DeserializeCoreAddresses(List<CoreAddress> addresses)
        {
            if (addresses != null)
            {
                addresses.FindAll(a =>
                a.extensionType.Equals(coreAddressExtensionType.electronic) &&
                a.extensionContent is JObject)
                .ForEach(a => a.extensionContent = (a.extensionContent as JObject).ToObject<CoreElectronicAddress>());

                addresses.FindAll(a =>
                a.extensionType.Equals(coreAddressExtensionType.administration) &&
                a.extensionContent is JObject)
                    .ForEach(a => a.extensionContent = (a.extensionContent as JObject).ToObject<CoreAdministrationAddress>());

            }
            else
                addresses = new List<CoreAddress>();

            return addresses;
        }
        /// <summary>
        /// Returns a new list that keeps only electronic entries, so administration entries are
        /// left out of the result. The input list itself is not modified.
        /// </summary>
        public List<CoreAddress> ClearAdministrationAddress(List<CoreAddress> addresses)
        {
            if (addresses == null)
                return new List<CoreAddress>();

            return addresses.Where(a =>
                            a.extensionType.Equals(coreAddressExtensionType.electronic))
                         .Select(a => a).ToList();
        }
        /// <summary>
        /// Counterpart of ClearAdministrationAddress: a new list with only the administration
        /// entries.
        /// </summary>
        public List<CoreAddress> ClearElectronicAddress(List<CoreAddress> addresses)
        {
            if (addresses == null)
                return new List<CoreAddress>();
            return addresses.Where(a =>
                a.extensionType.Equals(coreAddressExtensionType.administration))
                    .Select(a => a).ToList();
        }
        /// <summary>
        /// With no type, this selects electronic entries whose subtype is phone or mobile; with a
        /// type, only that subtype. The casts assume extensionContent was already deserialized into
        /// CoreElectronicAddress.
        /// </summary>
        public List<CoreAddress> GetPhoneAddresses(List<CoreAddress> addresses,
            coreElectronicAddressType.AlgebraicSum type = null)
        {
            if (addresses == null)
                return new List<CoreAddress>();

           return (type == null ?
               addresses.Where(a =>
            a.extensionType.Equals(coreAddressExtensionType.electronic) &&
            (((CoreElectronicAddress)a.extensionContent).tpe.Equals(coreElectronicAddressType.phone) ||
            ((CoreElectronicAddress)a.extensionContent).tpe.Equals(coreElectronicAddressType.mobile)))
                .Select(a => a).ToList()
            : addresses.Where(a => a.extensionType.Equals(coreAddressExtensionType.electronic) &&
            ((CoreElectronicAddress)a.extensionContent).tpe.Equals(type))
                .Select(a => a).ToList());
        }
        /// <summary>
        /// A null type returns the very same list instance rather than a copy. Otherwise it returns
        /// a new list filtered by extension type.
        /// </summary>
        private List<CoreAddress> GetAddresses(List<CoreAddress> addresses, coreAddressExtensionType.AlgebraicSum typ = null)
        {
            if (addresses == null)
                return new List<CoreAddress>();

             return (typ == null
                && addresses != null) ? addresses :
                addresses.Where(a =>
                a.extensionType.Equals(typ))
            .Select(a => a).ToList();
        }
        /// <summary>
        /// Makes sure the result is never empty. If the filtered list has no items, it appends one
        /// blank address of the requested main type whose content carries only the subtype in
        /// typeSecond. A list that already has items comes back untouched. typeSecond must be of
        /// the subtype class that matches typeMain, or the cast throws. Any other main type gives a
        /// bare CoreAddress as the placeholder.
        /// </summary>
        private List<CoreAddress> CheckAddresses(List<CoreAddress> addresses,
            coreAddressExtensionType.AlgebraicSum typeMain, Object typeSecond)
        {
            CoreAddress newAdress = new CoreAddress();
            if (typeMain == coreAddressExtensionType.electronic)
            {
                newAdress = new CoreAddress
                {
                    extensionContent = new CoreElectronicAddress { tpe = (coreElectronicAddressType.AlgebraicSum) typeSecond },
                    extensionType = typeMain
                };
            }
            else if (typeMain == coreAddressExtensionType.administration)
            {
                newAdress = new CoreAddress
                {
                    extensionContent = new CoreAdministrationAddress { tpe = (coreAdministrationAddressType.AlgebraicSum) typeSecond},
                    extensionType = typeMain
                };
            }
            if (addresses.Count == 0)
            {
                addresses.Add(newAdress);
                return addresses;
            }
            else
                return addresses;
        }
        public List<CoreAddress> GetElectronicAddresses(List<CoreAddress> addresses, 
            coreElectronicAddressType.AlgebraicSum typ)
        {
            // Deserializing first is needed because the subtype filter below casts
            // extensionContent.
            addresses = DeserializeCoreAddresses(addresses);
            List<CoreAddress> electronicAddresses = GetAddresses(addresses, coreAddressExtensionType.electronic);
            if (electronicAddresses == null)
                electronicAddresses = new List<CoreAddress>();

          // A null subtype keeps every electronic entry. GetAddresses was given a type, so this
          // list is already a fresh copy, and CheckAddresses can append to it without touching the
          // caller's list.
          List<CoreAddress> returnAddresses =  (typ == null 
    && electronicAddresses != null) ? electronicAddresses : 
    electronicAddresses.Where(a =>
    ((CoreElectronicAddress)a.extensionContent).tpe.Equals(typ))
.Select(a => a).ToList();
            // For example, an empty input with typ mobile returns a one-item list. That item is an
            // electronic address with tpe mobile and no number, ready to be filled in.
            return CheckAddresses(returnAddresses,
                coreAddressExtensionType.electronic, typ);
        }
        public List<CoreAddress> GetAdministrationAddresses(List<CoreAddress> addresses,
            coreAdministrationAddressType.AlgebraicSum typ)
        {
            addresses = DeserializeCoreAddresses(addresses);
            List<CoreAddress> administrationAddresses = GetAddresses(addresses, coreAddressExtensionType.administration);
            if (administrationAddresses == null)
                administrationAddresses = new List<CoreAddress>();

            // Follows the same path as GetElectronicAddresses, but for administration subtypes
            // such as residence.
            List<CoreAddress> returnAddresses = (typ == null
&& administrationAddresses != null) ? administrationAddresses :
administrationAddresses.Where(a =>
((CoreAdministrationAddress)a.extensionContent).tpe.Equals(typ))
.Select(a => a).ToList();
            return CheckAddresses(returnAddresses,
                coreAddressExtensionType.administration, typ);
        }
        public List<string> GetCountryList(List<coreCountry.AlgebraicProduct> coreCountries)
        {

            return coreCountries.Select(c => c.name).ToList();
        }
        public coreCountry.AlgebraicProduct SetCountry(coreCountry.AlgebraicProduct countryResult, string country)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Returns either the contractor with typed addresses or the boxed value false, so callers
        /// must test the returned type. A service failure shows its message, while an exception is
        /// only written to the console.
        /// </summary>
        public Object returnCrmContractor(long? id, IContractorHelper contractorHelper)
        {
            try
            {
                Object response = contractorHelper.GetBlCrmHandleContractor(id);
                if (response is CrmContractor)
                {
                    ((CrmContractor)response).addresses = DeserializeCoreAddresses(((CrmContractor)response).addresses);
                    return (CrmContractor)response;
                }
                else
                {
                    MessageBox.Show(((CoreFailure)response).message+"\n");
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }
        /// <summary>
        /// GetAdministrationAddresses always returns at least one residence entry, a placeholder if
        /// there is none, so each FirstOrDefault here finds an element.
        /// </summary>
        public List<ContractorModelView> ConvertContractors(List<CrmContractor> crmContractors)
        {
            if (crmContractors == null)
                return new List<ContractorModelView>();

            // Address is built as postCode, a space, city, then " ul. " and the street if there is
            // one, a space, houseNo, then " m. " and flatNo if there is one. For example, postCode
            // 12-345, city A, no street, houseNo 7 and flatNo 2 give "12-345 A 7 m. 2".
            List<ContractorModelView> contractors = (from c in crmContractors
                                                     select (new ContractorModelView
                                                     {
                                                         Address = ((CoreAdministrationAddress)(GetAdministrationAddresses(DeserializeCoreAddresses(c.addresses),
                                                                   coreAdministrationAddressType.residence).FirstOrDefault()).extensionContent).postCode + " " +
                                                                   ((CoreAdministrationAddress)(GetAdministrationAddresses(DeserializeCoreAddresses(c.addresses),
                                                                   coreAdministrationAddressType.residence).FirstOrDefault()).extensionContent).city +
                                                                   (((CoreAdministrationAddress)(GetAdministrationAddresses(DeserializeCoreAddresses(c.addresses),
                                                                   coreAdministrationAddressType.residence).FirstOrDefault()).extensionContent).street == null ? "" :
                                                                  " ul. " + ((CoreAdministrationAddress)(GetAdministrationAddresses(DeserializeCoreAddresses(c.addresses),
                                                                  coreAdministrationAddressType.residence).FirstOrDefault()).extensionContent).street) + " " +
                                                                  ((CoreAdministrationAddress)(GetAdministrationAddresses(DeserializeCoreAddresses(c.addresses),
                                                                  coreAdministrationAddressType.residence).FirstOrDefault()).extensionContent).houseNo +
                                                                  (((CoreAdministrationAddress)(GetAdministrationAddresses(DeserializeCoreAddresses(c.addresses),
                                                                  coreAdministrationAddressType.residence).FirstOrDefault()).extensionContent).flatNo == null ? "" :
                                                                  " m. " + ((CoreAdministrationAddress)(GetAdministrationAddresses(DeserializeCoreAddresses(c.addresses),
                                                                  coreAdministrationAddressType.residence).FirstOrDefault()).extensionContent).flatNo),
                                                         City = ((CoreAdministrationAddress)GetAdministrationAddresses(DeserializeCoreAddresses(c.addresses),
                                                                   coreAdministrationAddressType.residence).FirstOrDefault().extensionContent).city,
                                                         FullName = c.name,
                                                         Id = c.id,
                                                         Nip = c.nip,
                                                         Region = c.region,
                                                         ShortName = c.shortcut,
                                                         Type = c.tpe == null ? null : c.tpe.ToString(),
                                                         regon = c.regon
                                                     })).ToList();
            return contractors;
        }
    }
}

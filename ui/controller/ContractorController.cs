/*
 * Backs a contractor edit window. It loads a CRM contractor and its lookup lists through REST
 * helpers, and exposes the contractor's fields, addresses, phones and bank account as bindable
 * properties. The five-parameter constructor fetches countries, voivodeships and, unless adding,
 * the stored contractor. It then splits the contractor's address list into separate email, www,
 * phone, residence, correspondence and delivery entries, which edits go into. Phone additions and
 * deletions wait in pending lists until KontrahentDo saves the bank account and phones through
 * their own requests, merges every address back into the contractor, and then adds or changes it.
 */
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.controller.audit;
using pl.com.lanvilia.merp.ui.controller.crm;
using pl.com.lanvilia.merp.ui.helper;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.view.model.crm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.controller
{
    /// <summary>
    /// Holds one contractor's state for a single window. The WindowType chosen at construction
    /// decides whether the contractor is loaded and which request KontrahentDo sends.
    /// </summary>
    public class ContractorController
    {
        /// <summary>
        /// Assigns only the three injected helpers. The bank account and phone helpers, the session
        /// controller and the contractor are set only by the windowType constructor below.
        /// </summary>
        public ContractorController(IRestHelper restHelper, IContractorHelper kontrahentHelper, IContractorsHelper kontrahenciHelper)
        {
            this.restHelper = restHelper;
            this.kontrahentHelper = kontrahentHelper;
            this.kontrahenciHelper = kontrahenciHelper;
        }
        /// <summary>
        /// Filters the contractor's address list by address type, and clears it by type before
        /// saving. It is created here rather than injected.
        /// </summary>
        private ICrmHelper crmHelper = new CrmHelper();
        private long? id;
        private SessionController sessionController;
        PhoneModelView phoneModelView = new PhoneModelView();
        List<coreCountry.AlgebraicProduct> countriesList = new List<coreCountry.AlgebraicProduct>();
        List<coreVoivodeship.AlgebraicProduct> voivodeShipList = new List<coreVoivodeship.AlgebraicProduct>();
        /// <summary>
        /// In the shown flows this holds at most one account. The constructor adds the loaded one,
        /// AddBankAccount clears the list before adding, and BankAccountSendRequest swaps entries
        /// for server responses.
        /// </summary>
        ObservableCollection<CrmBankAccount> bankAccounts = new ObservableCollection<CrmBankAccount>();
        int _selectedXIndex;
        crmContractorType.AlgebraicSum selectedContractorType;
        crmContractorKind.AlgebraicSum selectedContractorKind;
        /// <summary>
        /// KontrahentDo sets this to the add or change response. It is null when that response is
        /// not a CrmContractor.
        /// </summary>
        public CrmContractor CrmContractorOnce = null;
        CrmContractor crmContractor;
        WindowTypes _windowType;
        private IRestHelper restHelper;

        private IContractorHelper kontrahentHelper;

        private IContractorsHelper kontrahenciHelper;

        private IBankAccountHelper bankAccountHelper;

        private IBankAccountsHelper bankAccountsHelper;

        private IPhoneHelper phoneHelper;

        ObservableCollection<PhoneModelView> phoneAddresses = new ObservableCollection<PhoneModelView>();
        PhoneModelView selectedPhoneModelView = new PhoneModelView();
        /// <summary>
        /// This and the next four fields are typed address templates. The five-parameter
        /// constructor overwrites each one with the contractor's first address of that kind.
        /// </summary>
        CoreAddress emailAddress = new CoreAddress
        {
            extensionContent = new CoreElectronicAddress
            {
                tpe = coreElectronicAddressType.email
            },
            extensionType = coreAddressExtensionType.electronic
        };

        CoreAddress wwwAddress = new CoreAddress
        {
            extensionContent = new CoreElectronicAddress
            {
                tpe = coreElectronicAddressType.www
            },
            extensionType = coreAddressExtensionType.electronic
        };

        CoreAddress residenceAddress = new CoreAddress
        {
            extensionContent = new CoreAdministrationAddress
            {
                tpe = coreAdministrationAddressType.residence
            },
            extensionType = coreAddressExtensionType.administration
        };

        CoreAddress correspondenceAddress = new CoreAddress
        {
            extensionContent = new CoreAdministrationAddress
            {
                tpe = coreAdministrationAddressType.correspondence
            },
            extensionType = coreAddressExtensionType.administration
        };

        CoreAddress deliveryAddress = new CoreAddress
        {
            extensionContent = new CoreAdministrationAddress
            {
                tpe = coreAdministrationAddressType.delivery
            },
            extensionType = coreAddressExtensionType.administration
        };

        /// <summary>
        /// Phones added or removed since the last PhoneSendRequest. AddPhoneAddress and
        /// RemovePhoneAddress keep a phone out of both lists at once, and PhoneSendRequest empties
        /// them.
        /// </summary>
        private List<PhoneModelView> newPhones = new List<PhoneModelView>();
        private List<PhoneModelView> deletedPhones = new List<PhoneModelView>();

        public ContractorController(WindowTypes windowType, long? _id, IRestHelper restHelper, IContractorHelper kontrahentHelper, IContractorsHelper kontrahenciHelper)
        {
            try
            {
                this.restHelper = restHelper;
                this.kontrahentHelper = kontrahentHelper;
                this.kontrahenciHelper = kontrahenciHelper;
                // The bank account and phone helpers wrap the same injected restHelper, so all
                // requests share it.
                this.bankAccountHelper = new BankAccountRestHelper(restHelper);
                this.bankAccountsHelper = new BankAccountsRestHelper(restHelper);
                this.phoneHelper = new PhoneRestHelper(restHelper);
                this.sessionController = new SessionController();

                WindowType = windowType;
                id = _id;

                crmContractor = new CrmContractor();
                // The lookup lists load first because setCountry and setVoivodeShip match against
                // them.
                countriesList = kontrahentHelper.GetBlCoreHandleCountries();
                voivodeShipList = kontrahentHelper.GetBlCoreGiveMeVoivodeships();

                // Add mode keeps the empty contractor. Other modes load the stored one by id, and
                // its bank account, if any, becomes the only entry in BankAccounts.
                if (WindowType != WindowTypes.Add)
                {
                    crmContractor = crmHelper.returnCrmContractor(_id, kontrahentHelper) as CrmContractor;
                    if (crmContractor.bankAccount != null)
                        bankAccounts.Add(crmContractor.bankAccount);
                }

                // When the contractor has no address of a type, FirstOrDefault yields null, and
                // that null replaces the field's initializer template.
                emailAddress = crmHelper.GetElectronicAddresses(crmContractor.addresses, coreElectronicAddressType.email).FirstOrDefault();
                wwwAddress = crmHelper.GetElectronicAddresses(crmContractor.addresses, coreElectronicAddressType.www).FirstOrDefault();

                // The contractor must be assigned before this runs, because the phone list is read
                // from its addresses.
                LoadPhoneAddresses();
               
                residenceAddress = crmHelper.GetAdministrationAddresses(crmContractor.addresses, coreAdministrationAddressType.residence).FirstOrDefault();
                correspondenceAddress = crmHelper.GetAdministrationAddresses(crmContractor.addresses, coreAdministrationAddressType.correspondence).FirstOrDefault();
                deliveryAddress = crmHelper.GetAdministrationAddresses(crmContractor.addresses, coreAdministrationAddressType.delivery).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public List<corePriceKind.AlgebraicProduct> PaymentForms
        {
            get
            {
                // Read again from the session controller on every get, not cached.
                return sessionController.GetPriceKinds();
            }
        }

        /// <summary>
        /// Reads and writes the contractor's price kind directly, so there is no separate state to
        /// sync on save.
        /// </summary>
        public corePriceKind.AlgebraicProduct SelectedPaymentForm
        {
            get { return crmContractor.priceKind; }
            set { crmContractor.priceKind = value; }
        }

        public List<coreVoivodeship.AlgebraicProduct> VoivodeShips
        {
            get
            {
                return voivodeShipList;
            }
        }

        public List<coreCountry.AlgebraicProduct> Countries
        {
            get
            {
                return countriesList;
            }
        }

        public int SelectedXIndex
        {
            get
            {
                return _selectedXIndex;
            }
            set
            {
                _selectedXIndex = value;
            }
        }

        /// <summary>
        /// The contractor's stored country and the list items are separate objects, so this matches
        /// by name and returns the list's own entry. Null input, or a name with no match, gives
        /// null. Example: a loaded country whose name equals the third list entry's returns that
        /// third entry.
        /// </summary>
        coreCountry.AlgebraicProduct setCountry(coreCountry.AlgebraicProduct country)
        {
            if (country == null)
                return null;
            return countriesList.Where(c => c.name == country.name).Select(c => c).FirstOrDefault();
        }

        /// <summary>
        /// Same name-based matching as setCountry, applied to the voivodeship list.
        /// </summary>
        coreVoivodeship.AlgebraicProduct setVoivodeShip(coreVoivodeship.AlgebraicProduct voivodeShip)
        {
            if (voivodeShip == null)
                return null;
            return voivodeShipList.Where(c => c.name == voivodeShip.name).Select(c => c).FirstOrDefault();
        }

        /// <summary>
        /// Type and kind live directly on the contractor. Their choices come from the static seq
        /// sets of the two types.
        /// </summary>
        public crmContractorType.AlgebraicSum SelectedContractorType
        {
            get
            {
                return crmContractor.tpe;
            }

            set
            {
                crmContractor.tpe = value;
            }
        }

        public HashSet<crmContractorType.AlgebraicSum> ContractorType
        {
            get
            {
                return crmContractorType.seq;
            }
        }

        public crmContractorKind.AlgebraicSum SelectedContractorKind
        {
            get
            {
                return crmContractor.kind;
            }

            set
            {
                crmContractor.kind = value;
            }
        }

        public HashSet<crmContractorKind.AlgebraicSum> ContractorKind
        {
            get
            {
                return crmContractorKind.seq;
            }
        }

        /// <summary>
        /// The residence, correspondence and delivery selectors share one pattern. The getter maps
        /// the address's value onto the lookup list by name. The setter stores the chosen item
        /// unchanged in the address's administration content, which the as cast expects to be a
        /// CoreAdministrationAddress.
        /// </summary>
        public coreVoivodeship.AlgebraicProduct SelectedVoivodeShip
        {
            get
            {
                return setVoivodeShip((residenceAddress.extensionContent as CoreAdministrationAddress).voivodeship);
            }
            set
            {
                (residenceAddress.extensionContent as CoreAdministrationAddress).voivodeship = value;
            }
        }

        public coreCountry.AlgebraicProduct SelectedCountry
        {
            get
            {
                return setCountry((residenceAddress.extensionContent as CoreAdministrationAddress).country);
            }
            set
            {
                (residenceAddress.extensionContent as CoreAdministrationAddress).country = value;
            }
        }

        public coreVoivodeship.AlgebraicProduct SelectedVoivodeShipCorrespondence
        {
            get
            {
                return setVoivodeShip((correspondenceAddress.extensionContent as CoreAdministrationAddress).voivodeship);
            }
            set
            {
                (correspondenceAddress.extensionContent as CoreAdministrationAddress).voivodeship = value;
            }
        }

        public coreCountry.AlgebraicProduct SelectedCountryCorrespondence
        {
            get
            {
                return setCountry((correspondenceAddress.extensionContent as CoreAdministrationAddress).country);
            }
            set
            {
                (correspondenceAddress.extensionContent as CoreAdministrationAddress).country = value;
            }
        }

        public coreVoivodeship.AlgebraicProduct SelectedVoivodeShipDelivery
        {
            get
            {
                return setVoivodeShip((deliveryAddress.extensionContent as CoreAdministrationAddress).voivodeship);
            }
            set
            {
                (deliveryAddress.extensionContent as CoreAdministrationAddress).voivodeship = value;
            }
        }

        public coreCountry.AlgebraicProduct SelectedCountryDelivery
        {
            get
            {
                return setCountry((deliveryAddress.extensionContent as CoreAdministrationAddress).country);
            }
            set
            {
                (deliveryAddress.extensionContent as CoreAdministrationAddress).country = value;
            }
        }

        /// <summary>
        /// The bindable list of the contractor's bank accounts. Entries are changed through
        /// AddBankAccount and replaced by BankAccountSendRequest.
        /// </summary>
        public ObservableCollection<CrmBankAccount> BankAccounts
        {
            get
            {
                return bankAccounts;
            }
        }

        public string Region
        {
            get
            {
                return crmContractor.region;
            }
            set
            {
                crmContractor.region = value;
            }
        }

        /// <summary>
        /// Replacing the contractor here does not refresh the separate address fields or the phone
        /// collection. UpdateAddresses would later write those old values into the new object.
        /// </summary>
        public CrmContractor CrmContractor
        {
            get
            {
                return crmContractor;
            }
            set
            {
                crmContractor = value;
            }
        }

        public WindowTypes WindowType
        {
            get
            {
                return _windowType;
            }
            set
            {
                _windowType = value;
            }
        }

        /// <summary>
        /// Mirrors the contractor's phone addresses for display. Changes reach the contractor only
        /// through UpdateAddresses.
        /// </summary>
        public ObservableCollection<PhoneModelView> PhoneAddresses
        {
            get
            {
                return phoneAddresses;
            }
        }
        public PhoneModelView SelectedPhoneModelView
        {
            get
            {
                return selectedPhoneModelView;
            }
            set
            {
                selectedPhoneModelView = value;
            }
        }

        /// <summary>
        /// Setting any of the five address properties replaces the object that UpdateAddresses
        /// later writes into the contractor.
        /// </summary>
        public CoreAddress EmailAddress
        {
            get
            {
                return emailAddress;
            }
            set
            {
                emailAddress = value;
            }
        }

        public CoreAddress WwwAddress
        {
            get
            {
                return wwwAddress;
            }
            set
            {
                wwwAddress = value;
            }
        }

        public CoreAddress ResidenceAddress
        {
            get
            {
                return residenceAddress;
            }
            set
            {
                residenceAddress = value;
            }
        }

        public CoreAddress CorrespondenceAddress
        {
            get
            {
                return correspondenceAddress;
            }
            set
            {
                correspondenceAddress = value;
            }
        }

        public CoreAddress DeliveryAddress
        {
            get
            {
                return deliveryAddress;
            }
            set
            {
                deliveryAddress = value;
            }
        }

        /// <summary>
        /// Rebuilds the contractor's address list from the separate fields. Administration
        /// addresses are cleared and the three held ones appended; then electronic ones are cleared
        /// and email and www appended; then phones are appended. The clear helpers' return values
        /// are assigned back, so those returned lists are what the contractor keeps.
        /// </summary>
        void UpdateAddresses()
        {
            crmContractor.addresses = crmHelper.ClearAdministrationAddress(crmContractor.addresses);
            crmContractor.addresses.Add(residenceAddress);
            crmContractor.addresses.Add(correspondenceAddress);
            crmContractor.addresses.Add(deliveryAddress);

            crmContractor.addresses = crmHelper.ClearElectronicAddress(crmContractor.addresses);
            crmContractor.addresses.Add(emailAddress);
            crmContractor.addresses.Add(wwwAddress);
            SavePhoneAddresses();
        }

        /// <summary>
        /// Clearing first keeps repeated calls from showing each phone twice.
        /// </summary>
        public void LoadPhoneAddresses()
        {
            phoneAddresses.Clear();
            List<PhoneModelView> list = new PhoneModelView().GetPhoneNumbers(crmContractor.addresses);
            foreach (var item in list)
                phoneAddresses.Add(item);
        }
        /// <summary>
        /// Appends each phone's address object to the contractor's list and removes nothing.
        /// </summary>
        public void SavePhoneAddresses()
        {
            foreach (var item in phoneAddresses)
                crmContractor.addresses.Add(item.PhoneAddress);
        }

        /// <summary>
        /// Saves according to WindowType and returns whether the request succeeded. Add and Change
        /// send a request; Check only validates the local contractor. Any other type, or any
        /// exception, gives false.
        /// </summary>
        public bool KontrahentDo()
        {
            try
            {
                if (WindowType == WindowTypes.Add)
                {
                    // Order matters. Bank account and phone requests go first, so the contractor
                    // and the phone list hold server-returned objects with ids. UpdateAddresses
                    // then copies those phones into the contractor. removeId runs last so it also
                    // reduces the merged addresses.
                    BankAccountSendRequest();
                    PhoneSendRequest();
                    UpdateAddresses();
                    // Only the add request strips nested objects to id stubs; Change sends them
                    // whole.
                    removeId();
                    object response = kontrahentHelper.AddBlCrmHandleContractor(crmContractor);
                    CrmContractorOnce = response as CrmContractor;
                    return restHelper.CheckRequest<CrmContractor>(response);
                }

                else if (WindowType == WindowTypes.Change)
                {
                    BankAccountSendRequest();
                    PhoneSendRequest();
                    UpdateAddresses();

                    object response = kontrahentHelper.ChangeBlCrmHandleContractor(crmContractor);
                    CrmContractorOnce = response as CrmContractor;
                    return restHelper.CheckRequest<CrmContractor>(response);
                }

                else if (WindowType == WindowTypes.Check)
                {
                    // No request is sent; the loaded contractor itself is passed to CheckRequest.
                    return restHelper.CheckRequest<CrmContractor>(crmContractor);
                }

                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        public CrmBankAccount BankAccount
        {
            get
            {
                return crmContractor.bankAccount;
            }

            set
            {
                crmContractor.bankAccount = value;
            }
        }

        /// <summary>
        /// Checks with the server that no account has the same number before accepting it. The
        /// account is only kept locally here. BankAccountSendRequest creates it on save, because
        /// its id is still null.
        /// </summary>
        public void AddBankAccount(CrmBankAccount bankAccount)
        {
            object response = bankAccountsHelper.GetBankAccounts(new CrmBankAccount()
            {
                number = bankAccount.number
            });
            // If the lookup request fails, nothing changes and no message is shown.
            if (restHelper.CheckRequest<List<CrmBankAccount>>(response))
            {
                if (((List<CrmBankAccount>)response).Any())
                {
                    // Any match means the number is taken, so a uniqueness message is shown and
                    // the account is rejected.
                    MessageBox.Show("Numer konta bankowego musi być unikalny.");
                }
                else
                {
                    // Replaces the one entry, so the list and the contractor refer to the same new
                    // account.
                    bankAccounts.Clear();
                    bankAccounts.Add(bankAccount);
                    crmContractor.bankAccount = bankAccount;
                }
            }
        }

        /// <summary>
        /// Example: adding phone P and then removing it leaves P out of phoneAddresses and
        /// newPhones and puts it in deletedPhones. Since P has no id, PhoneSendRequest sends no
        /// delete for it.
        /// </summary>
        public void AddPhoneAddress(PhoneModelView phone)
        {
            phoneAddresses.Add(phone);
            newPhones.Add(phone);
            deletedPhones.Remove(phone);
        }

        /// <summary>
        /// Queues the phone for deletion and cancels any pending add for it.
        /// </summary>
        public void RemovePhoneAddress(PhoneModelView phone)
        {
            phoneAddresses.Remove(phone);
            deletedPhones.Add(phone);
            newPhones.Remove(phone);
        }

        /// <summary>
        /// Syncs phones with the server and leaves phoneAddresses holding only server-backed
        /// entries.
        /// </summary>
        public void PhoneSendRequest()
        {
            // First drops every entry with no address or no id, meaning ones not yet saved. j--
            // revisits the index after RemoveAt shifts the rest down. Example: [A(id), B(no id),
            // C(no id)] becomes [A].
            for(int j = 0; j < phoneAddresses.Count; j++)
            {
                if(j < phoneAddresses.Count)
                    if (phoneAddresses[j].PhoneAddress == null || (phoneAddresses[j].PhoneAddress != null && !phoneAddresses[j].PhoneAddress.id.HasValue))
                    {
                        phoneAddresses.RemoveAt(j);
                        j--;
                    }
            }
            // Each pending new phone is created on the server, and the response, cast to
            // CoreAddress, is wrapped and appended. Continuing the example: [A, B', C'].
            foreach (var item in newPhones)
            {
                phoneAddresses.Add(new PhoneModelView(phoneHelper.AddPhone(item.PhoneAddress) as CoreAddress));
            }
            // Only phones that already exist on the server, with an id, are deleted. Unsaved ones
            // are simply dropped.
            foreach (var item in deletedPhones)
            {
                if (item.PhoneAddress != null && item.PhoneAddress.id.HasValue)
                    phoneHelper.DeletePhone(item.PhoneAddress.id);
            }
            newPhones.Clear();
            deletedPhones.Clear();
        }

        /// <summary>
        /// Creates accounts without an id and updates those with one. On a successful check, both
        /// the list entry and the contractor's bankAccount become the server response. If a request
        /// fails, the entry is left as it was.
        /// </summary>
        private void BankAccountSendRequest()
        {
            for (int i = 0; i < BankAccounts.Count; i++)
            {
                if (BankAccounts[i].id == null)
                {
                    object response = bankAccountHelper.AddBankAccount(BankAccounts[i]);
                    if (restHelper.CheckRequest<CrmBankAccount>(response))
                    {
                        crmContractor.bankAccount = response as CrmBankAccount;
                        BankAccounts[i] = crmContractor.bankAccount;
                    }
                }

                else
                {
                    object response = bankAccountHelper.ChangeBankAccount(BankAccounts[i]);
                    if (restHelper.CheckRequest<CrmBankAccount>(response))
                    {
                        crmContractor.bankAccount = response as CrmBankAccount;
                        BankAccounts[i] = crmContractor.bankAccount;
                    }
                }
            }
        }

        /// <summary>
        /// Before an add, replaces nested objects that already have an id with stubs that carry
        /// only that id. The bank account, group, kind, price kind and type are reduced this way,
        /// and so are the addresses.
        /// </summary>
        void removeId()
        {
            if(crmContractor.bankAccount != null && crmContractor.bankAccount.id.HasValue)
                crmContractor.bankAccount = new CrmBankAccount() { id = crmContractor.bankAccount.id };

            if(crmContractor.group != null && crmContractor.group.id.HasValue)
                crmContractor.group = new crmContractorGroup.AlgebraicProduct() { id = crmContractor.group.id, };

            if(crmContractor.kind != null && crmContractor.kind.id != null)
                    crmContractor.kind = new crmContractorKind.AlgebraicSum()
                { id = crmContractor.kind.id };

            if (crmContractor.priceKind != null && crmContractor.priceKind.id.HasValue)
                crmContractor.priceKind = new corePriceKind.AlgebraicProduct() { id = crmContractor.priceKind.id };

            if (crmContractor.tpe != null && crmContractor.tpe.id != null)
                crmContractor.tpe = new crmContractorType.AlgebraicSum()
                { id = crmContractor.tpe.id };

            // An address with an id becomes an id-only stub. A new address keeps its content, but
            // its extension type is reduced to an id stub.
            if (crmContractor.addresses.Any())
            {
                for (int i = 0; i < crmContractor.addresses.Count; i++)
                {
                    if (crmContractor.addresses[i].id.HasValue)
                        crmContractor.addresses[i] = new CoreAddress() { id = crmContractor.addresses[i].id };
                    else
                    {
                        if (crmContractor.addresses[i].extensionType.id != null)
                        {
                            crmContractor.addresses[i].extensionType = new coreAddressExtensionType.AlgebraicSum()
                            { id = crmContractor.addresses[i].extensionType.id };

                            // The comparison runs against the freshly made stub, so whether it
                            // matches depends on how that type defines Equals. Only administration
                            // addresses get their country, type and voivodeship reduced;
                            // electronic content is sent as it is.
                            if (crmContractor.addresses[i].extensionType.Equals(coreAddressExtensionType.administration))
                            {
                                CoreAdministrationAddress ad = crmContractor.addresses[i].extensionContent as CoreAdministrationAddress;

                                if (ad.country != null && ad.country.id.HasValue)
                                    (crmContractor.addresses[i].extensionContent as CoreAdministrationAddress).country =
                                        new coreCountry.AlgebraicProduct() { id = ad.country.id, };
                                if (ad.tpe != null && ad.tpe.id != null)
                                    (crmContractor.addresses[i].extensionContent as CoreAdministrationAddress).tpe =
                                        new coreAdministrationAddressType.AlgebraicSum() { id = ad.tpe.id };
                                if (ad.voivodeship != null && ad.voivodeship.id.HasValue)
                                    (crmContractor.addresses[i].extensionContent as CoreAdministrationAddress).voivodeship =
                                        new coreVoivodeship.AlgebraicProduct() { id = ad.voivodeship.id, };
                            }
                        }
                    }
                }
            }
        }
    }
}

/*
 * Drives the contractor screens' controllers and REST helpers directly, with no windows, against
 * the stub server, and checks what the server keeps. AddContractor fills the Add form's controller
 * with fixed data, two phones and one new bank account, then saves it through KontrahentDo. The
 * other tests use it as setup before listing by NIP, reading back, editing, or deleting that
 * contractor. Each caller passes its own NIP and account number, so exact-match filters find only
 * that test's records even when other contractors are on the same server. The last test checks how
 * addresses are sorted into kinds and how empty templates are built, using addresses made in the
 * test.
 */
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.controller;
using pl.com.lanvilia.merp.ui.controller.crm;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.view.model.crm;
using Xunit;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;

namespace pl.com.lanvilia.merp.tests
{
    /// <summary>
    /// xUnit runs the tests of all classes in one named collection one after another, never in
    /// parallel, so they do not interleave calls on the shared server.
    /// </summary>
    [Collection("server")]
    public class ContractorsTests
    {
        readonly StubServerFixture server;
        readonly TestRestHelper rest;
        readonly CrmHelper crmHelper = new CrmHelper();

        /// <summary>
        /// xUnit builds a new instance of the class for every test, so LoadSessionCache runs again
        /// before each test.
        /// </summary>
        public ContractorsTests(StubServerFixture server)
        {
            this.server = server;
            rest = new TestRestHelper(server);
            server.LoadSessionCache();
        }

        /// <summary>
        /// Builds a residence address with a fixed post code, city and country. A null flatNo
        /// leaves out the "m." part of the formatted address, as the last test expects.
        /// </summary>
        static CoreAddress Residence(string street, string houseNo, string flatNo)
        {
            return new CoreAddress
            {
                extensionType = coreAddressExtensionType.administration,
                extensionContent = new CoreAdministrationAddress
                {
                    tpe = coreAdministrationAddressType.residence, street = street, houseNo = houseNo, flatNo = flatNo,
                    postCode = "00-001", city = "Warszawa", country = new coreCountry.AlgebraicProduct { id = 100 },
                },
            };
        }

        // Kontrahent (Add): the form's fields, the phones from Telefon and the account from KontoBankowe, then Zapisz → KontrahentDo
        CrmContractor AddContractor(string nip, string bankNumber)
        {
            // Every helper wraps the same TestRestHelper, so the controller and its helpers all
            // talk to the stub server under one session.
            var controller = new ContractorController(WindowTypes.Add, -1, rest, new ContractorRestHelper(rest), new ContractorsRestHelper(rest));
            controller.CrmContractor.name = "Firma " + nip;
            controller.CrmContractor.shortcut = "F" + nip;
            controller.CrmContractor.nip = nip;
            controller.SelectedContractorType = crmContractorType.client;
            controller.SelectedContractorKind = crmContractorKind.firm;
            // Single throws, and so fails the test, unless exactly one entry matches. The same
            // holds for the country and the voivodeship below.
            controller.SelectedPaymentForm = controller.PaymentForms.Single(p => p.code == "hurt");
            var residence = (CoreAdministrationAddress)controller.ResidenceAddress.extensionContent;
            residence.street = "Prosta";
            residence.houseNo = "5";
            residence.flatNo = "12";
            residence.postCode = "00-001";
            residence.city = "Warszawa";
            controller.SelectedCountry = controller.Countries.Single(c => c.name == "Polska");
            controller.SelectedVoivodeShip = controller.VoivodeShips.Single(v => v.name == "mazowieckie");

            var mobile = new PhoneController(WindowTypes.Add);
            mobile.SelectedEnumType = coreElectronicAddressType.mobile;
            mobile.Number = "600100200";
            // This phone gets no kind. The edit test reads it back with the type label "Telefon",
            // while the mobile one reads back as "Komórkowy".
            var phone = new PhoneController(WindowTypes.Add);
            phone.Number = "221002003";
            foreach (var phoneController in new[] { mobile, phone })
            {
                // The address is built from the number and kind first. Only then is it wrapped in
                // a PhoneModelView and added to the contractor.
                phoneController.CreateAdress();
                controller.AddPhoneAddress(new PhoneModelView(phoneController.Phone.PhoneAddress));
            }
            // AddBankAccount without its MessageBox: a number the server doesn't know yet
            Assert.Empty((List<CrmBankAccount>)new BankAccountsRestHelper(rest).GetBankAccounts(new CrmBankAccount { number = bankNumber }));
            controller.BankAccounts.Add(new CrmBankAccount { name = "Główne", number = bankNumber, currency = new coreCurrency.AlgebraicProduct { id = 80 } });

            // KontrahentDo reports success as true. CrmContractorOnce then holds the saved
            // contractor, whose id the tests use for later lookups.
            Assert.True(controller.KontrahentDo());
            return controller.CrmContractorOnce;
        }

        [Fact]
        public void AddContractorThenFindItInTheList()
        {
            var created = AddContractor("5250001001", "PL10100000000000000000000001");
            // A second contractor with a different NIP gives the NIP filter something to leave
            // out, so Assert.Single shows the filter actually narrows the list.
            AddContractor("5250001002", "PL10100000000000000000000002");

            // Kontrahenci: ContractorsController.FilterData("Nip") → GetContractors, RefreshDataGrid's rows
            var list = new ContractorsController(rest, new ContractorsRestHelper(rest));
            Assert.True(list.GetContractors(new CrmContractor { nip = "5250001001" }));
            // Assert.Single both checks that exactly one row came back and returns it for the
            // field checks that follow.
            var row = Assert.Single(crmHelper.ConvertContractors(list.ContractorsList));
            Assert.Equal(created.id, row.Id);
            Assert.Equal("Warszawa", row.City);
            // The address text is built from the residence fields: post code "00-001", city
            // "Warszawa", "ul. " plus street "Prosta", house number "5", then "m. " plus flat
            // "12".
            Assert.Equal("00-001 Warszawa ul. Prosta 5 m. 12", row.Address);
            Assert.Equal("Klient", row.Type);

            // the account is on the server now, so the form's AddBankAccount would refuse the number again
            Assert.Single((List<CrmBankAccount>)new BankAccountsRestHelper(rest).GetBankAccounts(new CrmBankAccount { number = "PL10100000000000000000000001" }));
        }

        [Fact]
        public void EditLoadsContractorRemovesPhoneAndChangesName()
        {
            var created = AddContractor("5250003001", "PL30100000000000000000000001");

            // Kontrahent (Edit): ContractorRestHelper.GetBlCrmHandleContractor, addresses as CrmHelper.returnCrmContractor reads them
            var contractorHelper = new ContractorRestHelper(rest);
            // This reads the contractor back the way the Edit form loads it. The addresses then go
            // through DeserializeCoreAddresses before any helper looks at their extension content.
            var contractor = (CrmContractor)contractorHelper.GetBlCrmHandleContractor(created.id);
            contractor.addresses = crmHelper.DeserializeCoreAddresses(contractor.addresses);
            var residence = (CoreAdministrationAddress)crmHelper.GetAdministrationAddresses(contractor.addresses, coreAdministrationAddressType.residence).Single().extensionContent;
            Assert.Equal("Polska", residence.country.name);
            Assert.Equal("mazowieckie", residence.voivodeship.name);
            var phones = new PhoneModelView().GetPhoneNumbers(contractor.addresses);
            // Each phone becomes "number type" and the list is sorted descending, so the check
            // does not depend on the order the server returns. For example, "600100200 Komórkowy"
            // sorts before "221002003 Telefon" because '6' is greater than '2'.
            Assert.Equal(new[] { "600100200 Komórkowy", "221002003 Telefon" }, phones.Select(p => p.Number + " " + p.Type).OrderByDescending(p => p));
            Assert.Equal("PL30100000000000000000000001", contractor.bankAccount.number);
            Assert.Equal(crmContractorKind.firm, contractor.kind);
            // The contractor was saved with the payment form whose code is "hurt". It reads back
            // with a price kind named "Cena hurtowa".
            Assert.Equal("Cena hurtowa", contractor.priceKind.name);

            // KontrahentDo (Change): PhoneRestHelper.DeletePhone, then the contractor without it
            var mobile = phones.Single(p => p.Type == "Komórkowy");
            // The stub store saves a nested object again under its own id if it carries an id the
            // store no longer holds. So the deleted phone must also leave the local address list
            // before the change is sent.
            new PhoneRestHelper(rest).DeletePhone(mobile.PhoneAddress.id);
            contractor.addresses.Remove(mobile.PhoneAddress);
            contractor.name = "Firma zmieniona";
            Assert.IsType<CrmContractor>(contractorHelper.ChangeBlCrmHandleContractor(contractor));

            // After the change, exactly one phone remains and the residence address is still there
            // only once, not duplicated by the update.
            var changed = (CrmContractor)contractorHelper.GetBlCrmHandleContractor(created.id);
            Assert.Equal("Firma zmieniona", changed.name);
            Assert.Equal("221002003", new PhoneModelView().GetPhoneNumbers(crmHelper.DeserializeCoreAddresses(changed.addresses)).Single().Number);
            Assert.Single(crmHelper.DeserializeCoreAddresses(changed.addresses), a => a.extensionType.Equals(coreAddressExtensionType.administration)
                && ((CoreAdministrationAddress)a.extensionContent).tpe.Equals(coreAdministrationAddressType.residence));
        }

        [Fact]
        public void DeleteContractor()
        {
            var created = AddContractor("5250004001", "PL40100000000000000000000001");

            // Kontrahenci → Usuń: ContractorsController.UsunKontrahenta
            Assert.True(new ContractorsController(rest, new ContractorsRestHelper(rest)).UsunKontrahenta(created.id));
            // The stub answers a read of an unknown id with a handleFailure reply. The helper
            // therefore returns a CoreFailure here instead of a contractor.
            Assert.IsType<CoreFailure>(new ContractorRestHelper(rest).GetBlCrmHandleContractor(created.id));
        }

        [Fact]
        public void AddressClassificationGivesTemplatesAndKeepsKinds()
        {
            // With no addresses given, the helper returns one empty template of the requested
            // kind. It has no id yet, so the server has never stored it.
            var www = crmHelper.GetElectronicAddresses(null, coreElectronicAddressType.www).Single();
            Assert.Equal(coreElectronicAddressType.www, ((CoreElectronicAddress)www.extensionContent).tpe);
            Assert.Null(www.id);

            var email = new CoreAddress { extensionType = coreAddressExtensionType.electronic, extensionContent = new CoreElectronicAddress { tpe = coreElectronicAddressType.email, number = "a@b.pl" } };
            var addresses = new List<CoreAddress> { Residence("Polna", "1", null), email };
            // Assert.Same checks that these classification helpers return the very objects from
            // the list, not copies. Each clear helper keeps only the addresses of the other kind.
            Assert.Same(email, crmHelper.GetElectronicAddresses(addresses, coreElectronicAddressType.email).Single());
            Assert.Same(email, crmHelper.ClearAdministrationAddress(addresses).Single());
            Assert.Same(addresses[0], crmHelper.ClearElectronicAddress(addresses).Single());
            Assert.Equal("00-001 Warszawa ul. Polna 1", crmHelper.ConvertContractors(new List<CrmContractor> { new CrmContractor { addresses = addresses } }).Single().Address);

            // Telefon: a phone whose address has no content yet gets one of the chosen kind
            var phone = new PhoneController(WindowTypes.Add, new PhoneModelView { PhoneAddress = new CoreAddress() });
            phone.SelectedEnumType = coreElectronicAddressType.mobile;
            Assert.Equal(coreElectronicAddressType.mobile, ((CoreElectronicAddress)phone.Phone.PhoneAddress.extensionContent).tpe);
        }
    }
}

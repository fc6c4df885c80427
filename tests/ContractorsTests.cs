using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.controller.crm;
using pl.com.lanvilia.merp.ui.view.model.crm;
using Xunit;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;

namespace pl.com.lanvilia.merp.tests
{
    [Collection("server")]
    public class ContractorsTests
    {
        readonly StubServerFixture server;
        readonly CrmHelper crmHelper = new CrmHelper();

        public ContractorsTests(StubServerFixture server)
        {
            this.server = server;
        }

        T Send<T>(object message, object entityType, coreOperation.AlgebraicSum operation)
        {
            return server.Send(message, entityType, operation).ReturnMessage<T>(server.RestHelper);
        }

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

        // ContractorController.KontrahentDo (Add): bank account, then the phone, then the contractor with {id} references
        CrmContractor AddContractor(string nip, string bankNumber)
        {
            var bankAccount = Send<CrmBankAccount>(new CrmBankAccount { name = "Główne", number = bankNumber, currency = new coreCurrency.AlgebraicProduct { id = 80 } },
                crmEntityType.bankAccount, coreOperation.basic.createEntity);
            var phoneController = new PhoneController(WindowTypes.Add);
            phoneController.SelectedEnumType = coreElectronicAddressType.mobile;
            phoneController.Number = "600100200";
            phoneController.CreateAdress();
            var phone = new PhoneModelView(Send<CoreAddress>(phoneController.Phone.PhoneAddress, coreEntityType.address, coreOperation.basic.createEntity));
            var contractor = new CrmContractor
            {
                name = "Firma " + nip, shortcut = "F" + nip, nip = nip, tpe = crmContractorType.client, kind = crmContractorKind.firm,
                priceKind = new corePriceKind.AlgebraicProduct { id = 91 }, bankAccount = new CrmBankAccount { id = bankAccount.id },
                addresses = new List<CoreAddress> { Residence("Prosta", "5", "12"), new CoreAddress { id = phone.PhoneAddress.id } },
            };
            return Send<CrmContractor>(contractor, crmEntityType.contractor, coreOperation.basic.createEntity);
        }

        [Fact]
        public void ListFilterByNipAndConvertRows()
        {
            var created = AddContractor("5250001001", "PL10100000000000000000000001");
            AddContractor("5250001002", "PL10100000000000000000000002");

            // ContractorsRestHelper.GetBlCrmHandleContractors, ContractorsController.FilterData("Nip") → RefreshDataGrid
            Assert.True(Send<List<CrmContractor>>(new CrmContractor(), crmEntityType.contractor, coreOperation.basic.giveMeEntities).Count >= 2);
            var found = Send<List<CrmContractor>>(new CrmContractor { nip = "5250001001" }, crmEntityType.contractor, coreOperation.basic.giveMeEntities);
            var row = Assert.Single(crmHelper.ConvertContractors(found));
            Assert.Equal(created.id, row.Id);
            Assert.Equal("Warszawa", row.City);
            Assert.Equal("00-001 Warszawa ul. Prosta 5 m. 12", row.Address);
            Assert.Equal("Klient", row.Type);
            Assert.Empty(Send<List<CrmContractor>>(new CrmContractor { nip = "525000100" }, crmEntityType.contractor, coreOperation.basic.giveMeEntities));
        }

        [Fact]
        public void AddedContractorLoadsWithAddressesPhoneAndBankAccount()
        {
            var created = AddContractor("5250002001", "PL20100000000000000000000001");

            // ContractorRestHelper.GetBlCrmHandleContractor → CrmHelper.returnCrmContractor → ContractorController
            var loaded = Send<CrmContractor>(created.id, crmEntityType.contractor, coreOperation.basic.giveMeEntity);
            loaded.addresses = crmHelper.DeserializeCoreAddresses(loaded.addresses);
            var residence = (CoreAdministrationAddress)crmHelper.GetAdministrationAddresses(loaded.addresses, coreAdministrationAddressType.residence).Single().extensionContent;
            Assert.Equal("Polska", residence.country.name);
            var phone = Assert.Single(new PhoneModelView().GetPhoneNumbers(loaded.addresses));
            Assert.Equal("600100200", phone.Number);
            Assert.Equal("Komórkowy", phone.Type);
            Assert.Equal("PL20100000000000000000000001", loaded.bankAccount.number);
            Assert.Equal(crmContractorKind.firm, loaded.kind);
            Assert.Equal("Cena hurtowa", loaded.priceKind.name);
        }

        [Fact]
        public void EditRemovesPhoneAndChangesName()
        {
            var created = AddContractor("5250003001", "PL30100000000000000000000001");
            var contractor = Send<CrmContractor>(created.id, crmEntityType.contractor, coreOperation.basic.giveMeEntity);
            contractor.addresses = crmHelper.DeserializeCoreAddresses(contractor.addresses);
            var phone = new PhoneModelView().GetPhoneNumbers(contractor.addresses).Single();

            // KontrahentDo (Change): PhoneRestHelper.DeletePhone, then the contractor without it
            Assert.Equal(coreOperation.basic.entityRemoved.id, server.Send(phone.PhoneAddress.id, coreEntityType.address, coreOperation.basic.removeEntity).Operation);
            contractor.addresses.Remove(phone.PhoneAddress);
            contractor.name = "Firma zmieniona";
            Send<CrmContractor>(contractor, crmEntityType.contractor, coreOperation.basic.changeEntity);

            var changed = Send<CrmContractor>(created.id, crmEntityType.contractor, coreOperation.basic.giveMeEntity);
            Assert.Equal("Firma zmieniona", changed.name);
            Assert.Empty(new PhoneModelView().GetPhoneNumbers(crmHelper.DeserializeCoreAddresses(changed.addresses)));
            Assert.Single(crmHelper.DeserializeCoreAddresses(changed.addresses), a => a.extensionType.Equals(coreAddressExtensionType.administration));
        }

        [Fact]
        public void DeleteContractor()
        {
            var created = AddContractor("5250004001", "PL40100000000000000000000001");

            // ContractorsRestHelper.DeleteBlCrmContractorRemoved: entityRemoved, which NewRestHelper turns into a CrmContractor
            Assert.Equal(coreOperation.basic.entityRemoved.id, server.Send(created.id, crmEntityType.contractor, coreOperation.basic.removeEntity).Operation);
            Assert.True(server.Send(created.id, crmEntityType.contractor, coreOperation.basic.giveMeEntity).Failed);
        }

        [Fact]
        public void BankAccountNumberIsFoundOnlyByExactNumber()
        {
            AddContractor("5250005001", "PL50100000000000000000000001");

            // ContractorController.AddBankAccount → BankAccountsRestHelper.GetBankAccounts({number})
            Assert.Single(Send<List<CrmBankAccount>>(new CrmBankAccount { number = "PL50100000000000000000000001" }, crmEntityType.bankAccount, coreOperation.basic.giveMeEntities));
            Assert.Empty(Send<List<CrmBankAccount>>(new CrmBankAccount { number = "PL5010000000000000000000000" }, crmEntityType.bankAccount, coreOperation.basic.giveMeEntities));
        }

        [Fact]
        public void CountriesAndVoivodeshipsForTheForm()
        {
            // ContractorRestHelper.GetBlCoreHandleCountries / GetBlCoreGiveMeVoivodeships: no payload
            Assert.Contains(Send<List<coreCountry.AlgebraicProduct>>(null, coreEntityType.country, coreOperation.basic.giveMeEntities), c => c.name == "Polska");
            Assert.Equal(16, Send<List<coreVoivodeship.AlgebraicProduct>>(null, coreEntityType.voivodeship, coreOperation.basic.giveMeEntities).Count);
        }

        [Fact]
        public void PhoneControllerBuildsAddressFromNumberAndChosenType()
        {
            var typeFirst = new PhoneController(WindowTypes.Add);
            typeFirst.Name = "Biuro";
            typeFirst.SelectedEnumType = coreElectronicAddressType.mobile;
            typeFirst.Number = "601";
            typeFirst.CreateAdress();
            var content = (CoreElectronicAddress)typeFirst.Phone.PhoneAddress.extensionContent;
            Assert.Equal("601", content.number);
            Assert.Equal(coreElectronicAddressType.mobile, content.tpe);

            var numberOnly = new PhoneController(WindowTypes.Add);
            numberOnly.Number = "602";
            numberOnly.CreateAdress();
            content = (CoreElectronicAddress)numberOnly.Phone.PhoneAddress.extensionContent;
            Assert.Equal("602", content.number);
            Assert.Equal(coreElectronicAddressType.phone, content.tpe);
        }

        [Fact]
        public void PhoneModelViewReadsAnsweredAddress()
        {
            var answered = JObject.Parse("{'id':5,'extensionType':{'id':'coreAddressExtensionType.electronic'},'extensionContent':{'id':6,'number':'221','tpe':{'id':'coreElectronicAddressType.phone'}}}").ToObject<CoreAddress>();
            var phone = new PhoneModelView(answered);
            Assert.Equal("221", phone.Number);
            Assert.Equal("Telefon", phone.Type);
            Assert.IsType<CoreElectronicAddress>(phone.PhoneAddress.extensionContent);
        }

        [Fact]
        public void AddressClassificationGivesTemplatesAndKeepsKinds()
        {
            var www = crmHelper.GetElectronicAddresses(null, coreElectronicAddressType.www).Single();
            Assert.Equal(coreElectronicAddressType.www, ((CoreElectronicAddress)www.extensionContent).tpe);
            Assert.Null(www.id);

            var email = new CoreAddress { extensionType = coreAddressExtensionType.electronic, extensionContent = new CoreElectronicAddress { tpe = coreElectronicAddressType.email, number = "a@b.pl" } };
            var addresses = new List<CoreAddress> { Residence("Polna", "1", null), email };
            Assert.Same(email, crmHelper.GetElectronicAddresses(addresses, coreElectronicAddressType.email).Single());
            Assert.Same(email, crmHelper.ClearAdministrationAddress(addresses).Single());
            Assert.Same(addresses[0], crmHelper.ClearElectronicAddress(addresses).Single());
            Assert.Equal("00-001 Warszawa ul. Polna 1", crmHelper.ConvertContractors(new List<CrmContractor> { new CrmContractor { addresses = addresses } }).Single().Address);
        }
    }
}

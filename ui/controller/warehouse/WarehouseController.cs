/*
 * Backs a warehouse window for insert, update, select or delete. The window type given to the
 * constructor decides whether an existing warehouse is loaded and what WarehouseDo sends to the
 * REST layer. Country and voivodeship lists are fetched once for the selectors, and the residence
 * address is edited through SelectedCountry, SelectedVoivodeShip and ResidenceAddress. For Insert
 * the caller must set Warehouse before using it; for the other types the warehouse is loaded by id
 * and wrapped in WarehouseMock so its address can be handled as a list. Before Insert or Update,
 * UpdateAddresses rebuilds that list around the residence address and copies it onto the
 * warehouse.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.controller.audit;
using pl.com.lanvilia.merp.ui.controller.crm;
using Helper = pl.com.lanvilia.merp.ui.helper.Helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.view.model.crm;
using pl.com.lanvilia.merp.ui.view.model.warehouse;

#endregion

namespace pl.com.lanvilia.merp.ui.controller.warehouse
{
    /// <summary>
    ///     Warehouse operations controller
    /// </summary>
    public class WarehouseController
    {
        private readonly ICrmHelper crmHelper = new CrmHelper();

        //Pola do zarządania dodawaniem i edycją obiektu
        private long? id;
        private List<coreCountry.AlgebraicProduct> countriesList = new List<coreCountry.AlgebraicProduct>();
        private List<coreVoivodeship.AlgebraicProduct> voivodeShipList = new List<coreVoivodeship.AlgebraicProduct>();
        /// <summary>
        /// Created in the constructor for every type except Insert; for Insert it is first created
        /// in UpdateAddresses.
        /// </summary>
        private WarehouseMock warehouseMock;
        private Helper.Enum.WindowTypes WindowType;
        private SessionController sessionController;
        
        //Pola dot. Magazynu
        private WarehouseWarehouse warehouse;
        /// <summary>
        /// This blank residence-type administration address is what Insert edits; the other window
        /// types replace it with the loaded address.
        /// </summary>
        private CoreAddress residenceAddress = new CoreAddress
        {
            extensionContent = new CoreAdministrationAddress{tpe = coreAdministrationAddressType.residence},
            extensionType = coreAddressExtensionType.administration 
        };


        /// <summary>
        ///     Construction
        /// </summary>
        /// <param name="restHelper"></param>
        /// <param name="warehouseHelper"></param>
        /// <param name="id"></param>
        /// <param name="WindowType"></param>
        public WarehouseController(IRestHelper restHelper, IWarehouseHelper warehouseHelper, Helper.Enum.WindowTypes WindowType, long? id)
        {
            try
            {
                this.id = id;
                this.restHelper = restHelper;
                this.warehouseHelper = warehouseHelper;
                this.WindowType = WindowType;
                this.sessionController = new SessionController();
                // Countries and voivodeships come through a contractor helper that the controller
                // builds itself, separate from the injected restHelper.
                IContractorHelper contractorHelper = new ContractorRestHelper(new NewRestHelper(new RestService(), false));
                this.countriesList = contractorHelper.GetBlCoreHandleCountries();
                this.voivodeShipList = contractorHelper.GetBlCoreGiveMeVoivodeships();
                // Insert starts from an empty address and a caller-supplied warehouse, so nothing
                // is loaded for it.
                if (WindowType != Helper.Enum.WindowTypes.Insert)
                {
                    //Pobieranie obiektu do edycji i usuwania
                    object result = warehouseHelper.GetBlWarehouseGiveMeWarehouse(id);
                    if (restHelper.CheckRequest<WarehouseWarehouse>(result)) this.warehouse = (WarehouseWarehouse) result;
                    //Dodanie adresu zamieszkania
                    warehouseMock = new WarehouseMock(this.warehouse);

                    // The warehouse's single address, which WarehouseMock put into its list,
                    // passes through crmHelper before a residence address is picked from it.
                    var pomaddresses = this.crmHelper.DeserializeCoreAddresses(warehouseMock.addresses);
                    this.residenceAddress = this.crmHelper.GetAdministrationAddresses(pomaddresses, coreAdministrationAddressType.residence).FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                // Errors are only written to the console, so the controller keeps whatever had
                // been loaded before the failure.
                Console.WriteLine(e);
            }
        }

        #region Helpers
        
        /// <summary>
        ///     Rest helper
        /// </summary>
        private IRestHelper restHelper { get; set; }
        
        /// <summary>
        ///     Warehouse helper
        /// </summary>
        private IWarehouseHelper warehouseHelper { get; set; }

        #endregion
        
        #region Properties

        public List<warehouseWarehouseType.AlgebraicProduct> WarehouseTypes
        {
            // Requested from the session controller on every read, not cached here.
            get { return this.sessionController.GetWarehouseTypes(); }
        }

        public List<coreVoivodeship.AlgebraicProduct> VoivodeShips
        {
            get { return this.voivodeShipList;}
        }

        public List<coreCountry.AlgebraicProduct> Countries
        {
            get { return this.countriesList; }
        }

        public warehouseWarehouseType.AlgebraicProduct SelectedWarehouseType
        {
            // Reads and writes through warehouse, so for Insert Warehouse must be set before this
            // is bound.
            get { return this.warehouse.warehouseType; }
            set { this.warehouse.warehouseType = value; }
        }

        public coreVoivodeship.AlgebraicProduct SelectedVoivodeShip
        {
            // Returns the VoivodeShips entry whose name matches the stored one, so the selected
            // value is one of the listed objects. For example, a stored "mazowieckie" returns the
            // list's own "mazowieckie" instance.
            get { return this.setVoivodeShip(((CoreAdministrationAddress) this.residenceAddress.extensionContent).voivodeship); }
            set { ((CoreAdministrationAddress) this.residenceAddress.extensionContent).voivodeship = value; }
        }

        public coreCountry.AlgebraicProduct SelectedCountry
        {
            get { return this.setCountry(((CoreAdministrationAddress) this.residenceAddress.extensionContent).country); }
            set { ((CoreAdministrationAddress) this.residenceAddress.extensionContent).country = value; }
        }

        public WarehouseWarehouse Warehouse
        {
            get { return this.warehouse; }
            set { this.warehouse = value; }
        }

        public CoreAddress ResidenceAddress
        {
            get { return this.residenceAddress; }
            set { this.residenceAddress = value; }
        }

        #endregion

        #region Functions
        
        private void UpdateAddresses()
        {
            // For Insert no mock exists yet, so one is built from the caller-supplied warehouse.
            if (this.WindowType == Helper.Enum.WindowTypes.Insert) this.warehouseMock = new WarehouseMock(this.warehouse);
            
            // Replaces the list with the crmHelper result so the appended residence address does
            // not sit beside an older administration address.
            this.warehouseMock.addresses = this.crmHelper.ClearAdministrationAddress(this.warehouseMock.addresses);

            this.warehouseMock.addresses.Add(this.residenceAddress);

            // Only warehouse.address reaches the server, because WarehouseDo sends Warehouse and
            // not the mock.
            this.warehouse.address = residenceAddress;
        }

        private coreCountry.AlgebraicProduct setCountry(coreCountry.AlgebraicProduct country)
        {
            // Returns null when no country is stored and when no list entry has the same name.
            return country == null ? null : countriesList.Where(c => c.name == country.name).Select(c => c).FirstOrDefault();
        }

        private coreVoivodeship.AlgebraicProduct setVoivodeShip(coreVoivodeship.AlgebraicProduct voivodeShip)
        {
            return voivodeShip == null ? null : voivodeShipList.Where(c => c.name == voivodeShip.name).Select(c => c).FirstOrDefault();
        }

        /// <summary>
        ///     Goods DO operations
        /// </summary>
        /// <returns></returns>
        public bool WarehouseDo()
        {
            try
            {
                if (this.WindowType == Helper.Enum.WindowTypes.Insert)
                {
                    // Aktualizacja adresów
                    this.UpdateAddresses();
                    // Addresses are updated first so the created warehouse carries the edited
                    // residence address.
                    return this.restHelper.CheckRequest<WarehouseWarehouse>(this.warehouseHelper.AddBlWarehouseCreateWarehouse(this.Warehouse));
                }
                else if (this.WindowType == Helper.Enum.WindowTypes.Update)
                {
                    // Aktualizacja adresów
                    this.UpdateAddresses();
                    return this.restHelper.CheckRequest<WarehouseWarehouse>(this.warehouseHelper.ChangeBlWarehouseChangeWarehouse(this.Warehouse));
                }
                else if (this.WindowType == Helper.Enum.WindowTypes.Select)
                {
                    // Select is a read-only view, so there is nothing to send.
                    return false;
                }
                else if (this.WindowType == Helper.Enum.WindowTypes.Delete)
                {
                    // Deletion uses the id given to the constructor, not Warehouse.id.
                    return this.restHelper.CheckRequest<WarehouseWarehouse>(this.warehouseHelper.DeleteBlWarehouseRemoveWarehouse(id));
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any failure, whether from address handling or the request, becomes false after
                // being logged.
                Console.WriteLine(e);
                return false;
            }
            
        }

        #endregion
        
        #region Additional Classes

        /// <summary>
        /// Copies a warehouse's fields and adds an addresses list, so address helpers that work on
        /// lists can be applied to a type that holds a single address.
        /// </summary>
        public class WarehouseMock : WarehouseWarehouse
        {
            public List<CoreAddress> addresses = new List<CoreAddress>();

            public WarehouseMock(WarehouseWarehouse warehouse)
            {
                this.id = warehouse.id;
                this.name = warehouse.name;
                this.description = warehouse.description;
                this.code = warehouse.code;
                this.address = warehouse.address;
                this.isMain = warehouse.isMain;
                this.warehouseType = warehouse.warehouseType;

                // A warehouse with no address starts with an empty list.
                if (warehouse.address != null) this.addresses.Add(warehouse.address);
            }
        }

        #endregion
    }
}

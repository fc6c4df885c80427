/*
 * Drives the editing window for a PZ or WZ warehouse document. It holds the document, its
 * specification lines, the warehouse list and the chosen warehouse and contractor, and uses REST
 * helpers to fetch goods and contractors, read numbering counters and save. The constructor takes
 * the mode from WindowTypes; in ADD mode it sets the document type and a first number. The UI then
 * adds lines through GetGoods, removes them through deleteDocument, refreshes the grid and calls
 * saveDocument. saveDocument validates the input, builds one position per line and then either
 * creates the document or sends only the changed fields. Document numbers take the form
 * counter/month/year.
 */
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.controller.audit;
using pl.com.lanvilia.merp.ui.controller.crm;
using pl.com.lanvilia.merp.ui.helper;
using static pl.com.lanvilia.merp.ui.helper.Helper;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.auth;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.rest.warehouse.documents;
using pl.com.lanvilia.merp.ui.view.model.crm;
using pl.com.lanvilia.merp.ui.view.model.warehouse;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using static pl.com.lanvilia.merp.domain.model.core.corePriceType;
using static pl.com.lanvilia.merp.domain.model.warehouse.warehouseWarehouseDocumentKind;

namespace pl.com.lanvilia.merp.ui.controller.warehouse
{
    public class AdoptionWarehouseController
    {
        private IRestHelper restHelper;
        private IGoodsHelper goodsHelper { get; set; }
        private IDocumentsHelper documentsHelper;
        private IGoodsesHelper goodsesHelper { get; set; }

        private ICrmHelper crmHelper = new CrmHelper();
        private SessionController sessionController;

        private WarehousesController warehousesController;

        private IOnceHelper onceHelper;
        private IWarehousesHelper warehousesHelper;
        /// <summary>
        /// Read by GenerateDocumentNumber outside ADD mode: when the chosen date stays in
        /// startDate's month and year, the counter in front of its first '/' is reused.
        /// </summary>
        private string oldNumber;

        private WindowTypes windowsType;

        private List<WarehouseGoods> warehouseGoodses;



       
        private WarehouseWarehouseDocument warehouseWarehouseDocument;
        /// <summary>
        /// Set from outside through OldWarehouseWarehouseDocument. The UPGRADE branch of
        /// saveDocument compares its warehouse, date and contractor against the edited document, so
        /// it must be set before saving in that mode.
        /// </summary>
        private WarehouseWarehouseDocument oldWarehouseWarehouseDocument;
        private WarehouseWarehouseDocumentSpecification selectedWarehouseDocumentSpecification;

        private List<WarehouseWarehouse> warehouses;

       
        /// <summary>
        /// Set to the current time at construction and changeable through StartDate. On save it
        /// supplies the document date and the accounting month and year, and it decides whether
        /// renumbering needs a counter lookup.
        /// </summary>
        private DateTime startDate;

       

        private WarehouseWarehouse selectedWarehouse;

        private ContractorModelView contractorModelView;

        /// <summary>
        /// True only in ADD mode; it selects the counter-based branch of GenerateDocumentNumber.
        /// </summary>
        private bool isNew = false;
        /// <summary>
        /// Applied to every line added by GetGoods and to every line again in typePriceForEdit.
        /// </summary>
        private corePriceType.AlgebraicSum priceType = registration;



        /// <summary>
        /// Set to "PZ" or "WZ" in ADD mode and sent as the counter code; in other modes it stays
        /// null.
        /// </summary>
        private string code;

        

        private IContractorHelper contractorHelper { get; set; }

        

       
        



        public AdoptionWarehouseController(IRestHelper restHelper, IGoodsHelper goodsHelper, IContractorHelper contractorHelper, IWarehousesHelper warehousesHelper, WarehouseDocument typeDocument, WindowTypes winowTypes)
        {
            this.restHelper = restHelper;
            this.goodsHelper = goodsHelper;
            this.contractorHelper = contractorHelper;
            this.goodsesHelper = goodsesHelper;
            this.warehousesHelper = warehousesHelper;
            sessionController = new SessionController();
            documentsHelper = new DocumentsHelper(restHelper);
            onceHelper = new OnceRestHelper(restHelper);
            

            startDate = DateTime.Now;
            warehousesController = new WarehousesController(restHelper, warehousesHelper);
            warehouseWarehouseDocument = new WarehouseWarehouseDocument();
            // Created here so GetGoods, checkGoods, saveDocument and deleteDocument can use the
            // list without null checks.
            warehouseWarehouseDocument.warehouseDocumentSpecifications = new List<WarehouseWarehouseDocumentSpecification>();
            
            windowsType = winowTypes;
            // Loaded once, for the warehouse picker exposed through Warehouses.
            warehouses = (List<WarehouseWarehouse>) warehousesHelper.GetBlWarehouseGiveMeWarehouses(new WarehouseWarehouse());



            if (winowTypes == WindowTypes.ADD)
            {
                isNew = true;
                if (typeDocument == WarehouseDocument.PZ)
                {
                    code = "PZ";
                    // Uses the first document type the session returns for pz; the WZ branch does
                    // the same with wz. Any other typeDocument leaves both the type and code
                    // unset.
                    warehouseWarehouseDocument.warehouseDocumentType = ((List<WarehouseWarehouseDocumentType>)sessionController.GetWarehouseDocumentTypes(pz))[0];
                    
                }
                else if (typeDocument == WarehouseDocument.WZ)
                {
                    code = "WZ";
                    warehouseWarehouseDocument.warehouseDocumentType = ((List<WarehouseWarehouseDocumentType>)sessionController.GetWarehouseDocumentTypes(wz))[0];

                }
                
                // This number is provisional: saveDocument generates it again from startDate at
                // the moment of saving.
                warehouseWarehouseDocument.number = GenerateDocumentNumber(startDate);
            }
            else if(winowTypes == WindowTypes.UPGRADE)
            {
                // Kept for GenerateDocumentNumber, which reuses its counter when the month does
                // not change.
                oldNumber = warehouseWarehouseDocument.number;
            }

          



        }

        public CrmContractor crmContractor { get; set; }

        public List<WarehouseGoods> WarehouseGoodses { get { return warehouseGoodses; } set { warehouseGoodses = value; } }

        

        public WarehouseWarehouseDocument WarehouseWarehouseDocument { get => warehouseWarehouseDocument; set => warehouseWarehouseDocument = value; }

        public WarehouseWarehouseDocument OldWarehouseWarehouseDocument { get => oldWarehouseWarehouseDocument; set => oldWarehouseWarehouseDocument = value; }

        public WarehouseWarehouseDocumentSpecification SelectedWarehouseDocumentSpecification { get => selectedWarehouseDocumentSpecification; set => selectedWarehouseDocumentSpecification = value; }

        

        public List<WarehouseWarehouse> Warehouses => warehouses;

       
        public DateTime StartDate { get => startDate; set => startDate = value; }

        public WarehouseWarehouse SelectedWarehouse { get => selectedWarehouse; set => selectedWarehouse = value; }

        public ContractorModelView ContractorModelView { get => contractorModelView; set => contractorModelView = value; }

        /// <summary>
        /// Lines added by GetGoods already carry this price type; this loop stamps it onto every
        /// line, including lines placed in the document by any other route.
        /// </summary>
        public void typePriceForEdit()
        {
            foreach (WarehouseWarehouseDocumentSpecification specification in this.warehouseWarehouseDocument.warehouseDocumentSpecifications)
            {
                specification.PriceType = this.priceType;
            }
        }
        /// <summary>
        /// Takes the first residence address the CRM helper picks from the contractor's addresses
        /// and casts its extension content to CoreAdministrationAddress. It then stores city,
        /// street and house number, separated by single spaces, in the contractor's Address. A
        /// contractor must already be set.
        /// </summary>
        public void ConvertAddresses()
        {

            CoreAdministrationAddress administrationAddress = (CoreAdministrationAddress)this.crmHelper.GetAdministrationAddresses(this.warehouseWarehouseDocument.contractor.addresses, coreAdministrationAddressType.residence)[0].extensionContent;
            this.warehouseWarehouseDocument.contractor.Address = administrationAddress.city + " " + administrationAddress.street + " " + administrationAddress.houseNo;
        }
        /// <summary>
        /// A null id leaves the current contractor as it is. Otherwise the contractor is replaced
        /// by the CRM lookup result, and that result must have a residence address for
        /// ConvertAddresses to index.
        /// </summary>
        public void GetContractor(long? id)
        {
            if (id != null)
            {

                this.warehouseWarehouseDocument.contractor = this.crmHelper.returnCrmContractor(id, this.contractorHelper) as CrmContractor;
                this.ConvertAddresses();

            }
        }



        /// <summary>
        /// Adds one line with amount 1 and the controller's price type. Nothing is added when a
        /// line for that goods id already exists, in which case checkGoods shows a message, or when
        /// the fetched goods fail CheckRequest.
        /// </summary>
        public void GetGoods(long? id)
        {
            if (!checkGoods(id))
            { 
                object data = this.goodsHelper.GetBlWarehouseGiveMeGoods(id);
                if (restHelper.CheckRequest<WarehouseGoods>(data))
                {
                    this.warehouseWarehouseDocument.warehouseDocumentSpecifications.Add(new WarehouseWarehouseDocumentSpecification()
                    {
                        goods = data as WarehouseGoods,
                        amount = 1,
                        PriceType = this.priceType
                    });

                }
            }

        }

        /// <summary>
        /// Scans the lines by goods id before any REST call. On the first match it shows a message
        /// naming the goods and returns true, which keeps one line per goods.
        /// </summary>
        private bool checkGoods(long? id)
        {
            foreach (WarehouseWarehouseDocumentSpecification Specification in this.warehouseWarehouseDocument.warehouseDocumentSpecifications)
            {
                if (id == Specification.goods.id)
                {
                    System.Windows.MessageBox.Show(Specification.goods.name + " już został wprowadzony");
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// ItemsSource is cleared first so the grid rebinds; assigning the same list instance again
        /// would not show lines added or removed since the last binding.
        /// </summary>
        public void RefreshDataGrid(DataGrid dataGrid)
        {
            dataGrid.ItemsSource = null;
            dataGrid.ItemsSource = this.WarehouseWarehouseDocument.warehouseDocumentSpecifications;
        }


        /// <summary>
        /// Returns false after a message when the contractor, the lines or the warehouse is
        /// missing, checked in that order. It also returns false when the mode is neither ADD nor
        /// UPGRADE, and returns true after either save path.
        /// </summary>
        public bool saveDocument()
        {
            if (this.warehouseWarehouseDocument.contractor == null)
            {
                System.Windows.MessageBox.Show("Wybierz kontrahenta");
                return false;
            }
            else if (this.warehouseWarehouseDocument.warehouseDocumentSpecifications.Count == 0)
            {
                System.Windows.MessageBox.Show("Wybierz towar");
                return false;
            }
            else if (this.selectedWarehouse == null)
            {
                System.Windows.MessageBox.Show("Wybierz magazyn");
                return false;
            }
            // Each line gets exactly one position carrying its amount, with NetValue as the buy
            // price, and this replaces any positions it already had.
            foreach (WarehouseWarehouseDocumentSpecification specification in this.warehouseWarehouseDocument.warehouseDocumentSpecifications)
            {
                List<WarehouseWarehouseDocumentPosition> warehouseWarehouseDocumentPositions = new List<WarehouseWarehouseDocumentPosition>();
                warehouseWarehouseDocumentPositions.Add(new WarehouseWarehouseDocumentPosition()
                {
                    amount = specification.amount,
                    buyPrice = specification.NetValue
                });
            

                specification.warehouseDocumentPositions = warehouseWarehouseDocumentPositions;
            }

                if (windowsType == WindowTypes.ADD)
                {

               
                // The accounting period and the document date all come from startDate, so changing
                // StartDate before saving files the document in that month.
                warehouseWarehouseDocument.accountingYear = startDate.Year;
                warehouseWarehouseDocument.accountingMonth = startDate.Month;
                warehouseWarehouseDocument.sourceWarehouse = new WarehouseWarehouse { 
                    id = selectedWarehouse.id
                };
                warehouseWarehouseDocument.date = NewDateTime.ToString(startDate);
                
                // Numbered again at save time, so the number matches the counter state and
                // startDate at that moment.
                warehouseWarehouseDocument.number = GenerateDocumentNumber(startDate);
                WarehouseWarehouseDocument response = (WarehouseWarehouseDocument) documentsHelper.AddBlRegistryCreateWarehouseDocument(warehouseWarehouseDocument);

                    // After creation the number is rebuilt from the server's counterValue:
                    // counterValue 7 with accounting month 5 gives "7/5/" followed by the year.
                    // Only the id and the new number are sent in this change request.
                    WarehouseWarehouseDocument response2 = new WarehouseWarehouseDocument()
                    {
                        id = response.id,
                        number = response.counterValue + "/" + warehouseWarehouseDocument.accountingMonth + "/" + warehouseWarehouseDocument.accountingYear
                    };

                documentsHelper.ChangeBlRegistryChangeWarehouseDocument(response2);
                    

                    return true;
                }
                else if (windowsType == WindowTypes.UPGRADE)
                {
                // UPGRADE sends a partial update. Warehouse, date and contractor are each sent
                // only when they differ from OldWarehouseWarehouseDocument, and are set to null
                // otherwise. These fields are overwritten on the edited document object itself.
                if (oldWarehouseWarehouseDocument.sourceWarehouse.Id != selectedWarehouse.Id)
                {
                    warehouseWarehouseDocument.sourceWarehouse = new WarehouseWarehouse { 
                        id = selectedWarehouse.Id
                    };
                }
                else
                    warehouseWarehouseDocument.sourceWarehouse = null;
                // When the date changed, the accounting month and year are still cleared if they
                // match the old ones. When the date is unchanged, only the date is cleared and the
                // month and year are sent as they are.
                if (oldWarehouseWarehouseDocument.date != warehouseWarehouseDocument.date)
                {
                    if (oldWarehouseWarehouseDocument.accountingMonth == warehouseWarehouseDocument.accountingMonth)
                    {
                        warehouseWarehouseDocument.accountingMonth = null;
                    }
                    if (oldWarehouseWarehouseDocument.accountingYear == warehouseWarehouseDocument.accountingYear)
                    {
                        warehouseWarehouseDocument.accountingYear = null;
                    }
                }
                else
                {
                    warehouseWarehouseDocument.date = null;
                }
                // A changed contractor is sent as a CrmContractor that carries only its id.
                if (oldWarehouseWarehouseDocument.contractor.id != warehouseWarehouseDocument.contractor.id)
                {
                    warehouseWarehouseDocument.contractor =new CrmContractor
                    {
                        id = warehouseWarehouseDocument.contractor.id
                    };
                }
                else
                {
                    warehouseWarehouseDocument.contractor = null;
                }
                
                documentsHelper.ChangeBlRegistryChangeWarehouseDocument(warehouseWarehouseDocument);
                return true;
            }
                return false;


        }


        /// <summary>
        /// Does nothing when no line is selected. In UPGRADE mode the selected line is first
        /// deleted on the server by its id. In both modes the first local line with the same goods
        /// id is then removed.
        /// </summary>
        public void deleteDocument()
        {
            if (windowsType == WindowTypes.UPGRADE && this.SelectedWarehouseDocumentSpecification != null)
            {
                documentsHelper.DeleteRegistrySpecification(this.SelectedWarehouseDocumentSpecification.id);
            }
            if(this.SelectedWarehouseDocumentSpecification != null)
                this.warehouseWarehouseDocument.warehouseDocumentSpecifications.Remove(this.warehouseWarehouseDocument.warehouseDocumentSpecifications.Where(p => p.goods.id == this.SelectedWarehouseDocumentSpecification.goods.id).First());

            
        }

        /// <summary>
        /// When both number and date are given, the month and year are simply appended: number "12"
        /// with month 4 gives "12/4/" followed by the year. A null date means now. Otherwise the
        /// result depends on isNew, through the two branches below.
        /// </summary>
        public string GenerateDocumentNumber(DateTime? date, string number = null)
        {
            if (number != null && date != null)
            {
                return number + "/" + date.Value.Month + "/" + date.Value.Year;
            }
            List<CoreCounter> coreCounter = new List<CoreCounter>();
            CoreCounter counter = new CoreCounter();


            if (date == null)
            {
                date = DateTime.Now;

            }
            // Outside ADD mode, a date in a different month or year from startDate takes that
            // period's stored counter and adds one. Within the same period the old number's
            // counter is kept, because subtracting one and then adding one cancel out: "15/3/…"
            // yields 15 again.
            if (!isNew)
            {
           
                long? lastNumber = 0;
                if ((date.Value.Month != this.startDate.Month) || (date.Value.Year != this.startDate.Year))
                {

                    coreCounter = (List<CoreCounter>)onceHelper.GetCounter(new CoreCounter()
                    {
                        code = code,
                        month = date.Value.Month,
                        year = date.Value.Year
                    }, null, null);

                    // An empty counter response falls back to a new CoreCounter instead of
                    // indexing an empty list.
                    counter = coreCounter.Any() ? coreCounter[0] : new CoreCounter();
                    lastNumber = counter.number;

                }
                else
                {
                    lastNumber = GetCounterFromNumber(oldNumber) - 1;
                }
                // A missing counter counts as 0, so the number starts at 1.
                if (!lastNumber.HasValue) lastNumber = 0;

                return (lastNumber + 1) + "/" + date.Value.Month + "/" + date.Value.Year;
            }
            else
            {
                
                coreCounter = (List<CoreCounter>)onceHelper.GetCounter(new CoreCounter()
                {
                    code = code,
                    month = date.Value.Month,
                    year = date.Value.Year
                }, null, null);

                counter = coreCounter.Any() ? coreCounter[0] : new CoreCounter();


                // In ADD mode the next number is the stored counter for this code, month and year
                // plus one. For example, counter 41 in month 3 gives "42/3/" followed by the year,
                // and 1 is used when no counter number exists.
                long? nextNumber = counter.number.HasValue ? counter.number + 1 : 1;

                return nextNumber + "/" + date.Value.Month + "/" + date.Value.Year;
            }

        }
        /// <summary>
        /// Parses the text before the first '/' as the counter, so "42/3/…" gives 42. It returns 0
        /// when there is no '/' or the '/' is the first character, and throws on a null number or
        /// on non-numeric text before the '/'.
        /// </summary>
        public long? GetCounterFromNumber(string number)
        {
            int indexOf = number.IndexOf('/');
            return indexOf > 0 ? Convert.ToInt64(number.Substring(0, indexOf)) : 0;
        }

        
    }
}

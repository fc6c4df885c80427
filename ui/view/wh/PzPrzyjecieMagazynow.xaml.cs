/*
 * Window for a goods receipt (PZ) or goods issue (WZ) document. An AdoptionWarehouseController
 * holds the document and serves as the data context. Each constructor first runs startPZ and only
 * then touches named controls. Picking a contractor or goods opens a list inside a NoweOkno, and
 * its Closed handler passes the chosen id to the controller. Saving, deleting and grid edits all
 * go through the controller.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Configuration;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.viwes.window.helper;
using pl.com.lanvilia.merp.ui.view.window.@interface;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.view.crm;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Interaction logic for PzPrzyjecieMagazynow.xaml
    /// </summary>
    public partial class PzPrzyjecieMagazynow : Window
    {
        private bool debugMode;
        private WarehouseDocument typeDocument;
        private IRestService restService;
        private IRestHelper restHelper;
        private IGoodsHelper goodsHelper;
        private IGoodsesHelper goodsesHelper;
        private IWarehousesHelper warehousesHelper;
        private IContractorHelper contractorHelper;
        public AdoptionWarehouseController adoptionWarehouseController;
        private WindowTypes windowType;
        public long? contractorId;
        public long? goodsId;
        private Kontrahent oknoKontrahentAdd;
        private Kontrahenci kontrahenciWindow;
        private NoweOkno newWindow;
        TowaryIUslugi towaryIUslugi;
        Towar towar;


        /// <summary>
        /// Setup shared by both constructors. The controller is built from the current typeDocument
        /// and windowType fields, so any value a constructor wants passed must be assigned before
        /// this call.
        /// </summary>
        public void startPZ(bool debugMode = false)
        {
            this.debugMode = debugMode;
            this.Background = (SolidColorBrush)new BrushConverter().ConvertFromString(ConfigurationManager.AppSettings["backgroundWindow"]);
            restService = new RestService();
            restHelper = new NewRestHelper(restService, false);
            goodsHelper = new GoodsRestHelper(restHelper);
            warehousesHelper = new WarehousesRestHelper(restHelper);
            contractorHelper = new ContractorRestHelper(restHelper);
            goodsesHelper = new GoodsesRestHelper(restHelper);
            adoptionWarehouseController = new AdoptionWarehouseController(restHelper, goodsHelper, contractorHelper, warehousesHelper, typeDocument, windowType);
            // Both ids start at -1, not null. TowaryIUslugi stores any non-null id it receives,
            // and its double-click selection works only when that stored id is non-null.
            contractorId = -1;
            goodsId = -1;
            // Runs last, so label1, buttonSave and TextBoxAdres can be used only after startPZ
            // returns.
            InitializeComponent();
        }

        /// <summary>
        /// Opens a new document. Only PZ and WZ set a heading; any other kind leaves label1 empty.
        /// </summary>
        public PzPrzyjecieMagazynow(WarehouseDocument typeDocument, WindowTypes windowType, WarehouseWarehouseDocument warehouseWarehouseDocument = null, bool debugMode = false)
        {
            this.typeDocument = typeDocument;
            this.windowType = windowType;
            startPZ(debugMode);
            if (typeDocument == WarehouseDocument.PZ)
            {
                label1.Content = "Przyjęcie magazynowe";
            }
            else if (typeDocument == WarehouseDocument.WZ)
            {
                label1.Content = "Wydanie magazynowe";
            }
            this.DataContext = adoptionWarehouseController;
        }

        /// <summary>
        /// Opens an existing document: the current document is the object passed in, the old one
        /// a copy of it to compare with on save. Edit and Show run ConvertAddresses before reading
        /// the contractor's Address, and differ only in that Show hides Save.
        /// </summary>
        public PzPrzyjecieMagazynow(WarehouseWarehouseDocument warehouseWarehouseDocument, WindowTypes windowType, bool debugMode = false)
        {
            this.windowType = windowType;
            startPZ(debugMode);
            adoptionWarehouseController.WarehouseWarehouseDocument = warehouseWarehouseDocument;
            adoptionWarehouseController.OldWarehouseWarehouseDocument = DeepCopy.Clone(warehouseWarehouseDocument);
            adoptionWarehouseController.StartDate = Helper.NewDateTime.ToDateTime(warehouseWarehouseDocument.date) ?? adoptionWarehouseController.StartDate;
            adoptionWarehouseController.SelectedWarehouse = adoptionWarehouseController.Warehouses.Find(w => w.id == warehouseWarehouseDocument.sourceWarehouse.id);
            if (windowType == WindowTypes.Add)
            {
                buttonSave.Visibility = Visibility.Visible;
            }
            if (windowType == WindowTypes.Edit) 
            {
                adoptionWarehouseController.ConvertAddresses();
                TextBoxAdres.Text = adoptionWarehouseController.WarehouseWarehouseDocument.contractor.Address;
                buttonSave.Visibility = Visibility.Visible;
                adoptionWarehouseController.typePriceForEdit();
            }
            else if (windowType == WindowTypes.Show)
            {
                adoptionWarehouseController.ConvertAddresses();
                TextBoxAdres.Text = adoptionWarehouseController.WarehouseWarehouseDocument.contractor.Address;
                buttonSave.Visibility = Visibility.Hidden;
                adoptionWarehouseController.typePriceForEdit();
            }
            this.DataContext = adoptionWarehouseController;
        }
        /// <summary>
        /// Converts the backgroundWindow setting anew on every get.
        /// </summary>
        public SolidColorBrush BacgroundColor 
        {
            get
            {
                return (SolidColorBrush)new BrushConverter().ConvertFromString(ConfigurationManager.AppSettings["backgroundWindow"]);
            }
        }



        /// <summary>
        /// Opens an empty contractor form (id -1). Nothing in this window reacts when that form
        /// closes.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            oknoKontrahentAdd = new Kontrahent(WindowTypes.Add, -1, debugMode);
            oknoKontrahentAdd.Show();
         }

        /// <summary>
        /// The newWindow field is shared with the goods picker, so each Closed handler reads the
        /// selection from the window that raised it.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            newWindow = null;
            kontrahenciWindow = new Kontrahenci(contractorId, false);
            newWindow = new NoweOkno(kontrahenciWindow, "Kontrahenci");
            newWindow.Closed += newWindowKontrahenci_Closed;
            newWindow.Show();
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            newWindow = null;
            towaryIUslugi = new TowaryIUslugi(goodsId, false);
            newWindow = new NoweOkno(towaryIUslugi, "Towary");
            newWindow.Closed += newWindowTowaryIUslugi_Closed;
            newWindow.Show();
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            towar = new Towar(WindowTypes.Add, -1, debugMode);
            towar.Show();
        } 

        /// <summary>
        /// A null selection means the list closed without a choice, so the contractor is left
        /// unchanged. Otherwise the controller loads the contractor, and its name and address are
        /// copied into the read-only boxes.
        /// </summary>
        private void newWindowKontrahenci_Closed(object sender, System.EventArgs e)
        {
            CrmContractor crmContractor = (CrmContractor)((NoweOkno)sender).ReturnSelectedRow<Kontrahenci>();
            if(crmContractor != null)
            {
                contractorId = crmContractor.id;
                adoptionWarehouseController.GetContractor(contractorId);
                textBox2.Text = adoptionWarehouseController.WarehouseWarehouseDocument.contractor.name;
                TextBoxAdres.Text = adoptionWarehouseController.WarehouseWarehouseDocument.contractor.Address;
            }
        }

        /// <summary>
        /// The chosen goods are loaded through the controller, then dataGrid1 is redrawn so the new
        /// line shows.
        /// </summary>
        private void newWindowTowaryIUslugi_Closed(object sender, System.EventArgs e)
        {
            WarehouseGoods goods = (WarehouseGoods)((NoweOkno)sender).ReturnSelectedRow<TowaryIUslugi>();
            if (goods != null)
            {
                goodsId = goods.id;
                adoptionWarehouseController.GetGoods(goodsId);
                adoptionWarehouseController.RefreshDataGrid(dataGrid1);
            }
        }

        /// <summary>
        /// The window stays open when saveDocument returns false.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            if (adoptionWarehouseController.saveDocument())
                this.Close();
        }

        /// <summary>
        /// Runs on every committed or cancelled row edit.
        /// </summary>
        private void dataGridGoods_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            adoptionWarehouseController.RefreshDataGrid(dataGrid1);
        }

        private void DeleteButton_OnClick(object sender, RoutedEventArgs e)
        {
            adoptionWarehouseController.deleteDocument();
            adoptionWarehouseController.RefreshDataGrid(dataGrid1);
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}

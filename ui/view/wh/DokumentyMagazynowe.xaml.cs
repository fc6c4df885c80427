/*
 * Browses warehouse documents for the chosen warehouse and opens windows to create, edit, preview
 * and delete them. One RestService and NewRestHelper feed a DocumentsHelper and a
 * WarehousesRestHelper, which DocumentsWarehouseController uses. The controller is the DataContext
 * and holds the selected warehouse and document. Receipts and issues share the
 * PzPrzyjecieMagazynow window, told apart by the WarehouseDocument value, and closing it reloads
 * the grid for the selected warehouse. Three filter combo boxes rerun the controller's
 * FilterDocuments.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.rest.warehouse.documents;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.domain.model.warehouse;
namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Logika interakcji dla klasy DokumentyMagazynowe.xaml
    /// </summary>
    public partial class DokumentyMagazynowe : UserControl 
    {
        private IRestService restService;
        private IRestHelper restHelper;
        private IDocumentsHelper documentsHelper;
        private IWarehousesHelper warehousesHelper;
        private DocumentsWarehouseController documentsWarehouseController;
        
        
        
        public DokumentyMagazynowe([Optional]bool debugMode)
        {
            restService = new RestService();
            restHelper = new NewRestHelper(restService, debugMode);
            documentsHelper = new DocumentsHelper(restHelper);
            warehousesHelper = new WarehousesRestHelper(restHelper);
            // InitializeComponent runs before the controller exists, so the DataContext is set on
            // controls that are already created. The buttons disabled below must exist before that
            // call.
            InitializeComponent();
            documentsWarehouseController = new DocumentsWarehouseController(documentsHelper,warehousesHelper);
            DataContext = documentsWarehouseController;
            
            // Delete, print, edit and preview stay disabled until a document is selected in the
            // grid.
            buttonIsEnabled(false);
            
        }

    

        private void ButtonNowy_OnClick(object sender, RoutedEventArgs e)
        {
            // The New button opens the cmButton context menu from resources, placed under itself.
            // Each menu item then opens one document type.
            ContextMenu cm = this.FindResource("cmButton") as ContextMenu;
            cm.PlacementTarget = sender as Button;
            cm.IsOpen = true;
        }

        private void PzPrzyjecieMagazynow_OnClick(object sender, RoutedEventArgs e)
        {   
            // Opens a new goods receipt in Add mode with no document. The close handler reloads
            // the grid afterwards.
            PzPrzyjecieMagazynow pzprzyjeciemagazynow = new PzPrzyjecieMagazynow(WarehouseDocument.GoodsReceipt, WindowTypes.Add,null);
            pzprzyjeciemagazynow.Closed += new EventHandler(PzPrzyjecieMagazynowOnClosed);
            pzprzyjeciemagazynow.Show();
            
        }

        private void PzPrzyjecieMagazynowOnClosed(object sender, EventArgs eventArgs)
        {
            // The grid reloads with the selected warehouse (all warehouses when none is selected)
            // and the type and period filters.
            dataGrid1.ItemsSource = documentsWarehouseController.FilterDocuments();
        }

        private void WzWydanieMagazynowe_OnClick(object sender, RoutedEventArgs e)
        {
            // Goods issues reuse the receipt window, switched by WarehouseDocument.GoodsIssue.
            PzPrzyjecieMagazynow pzprzyjeciemagazynow = new PzPrzyjecieMagazynow(WarehouseDocument.GoodsIssue, WindowTypes.Add,null);
            pzprzyjeciemagazynow.Closed += new EventHandler(PzPrzyjecieMagazynowOnClosed);
            pzprzyjeciemagazynow.Show();
        }

        private void PWPrzychódWewnętrzny_Onclick(object sender, RoutedEventArgs e)
        {
            // The internal receipt, internal issue and transfer windows open with no arguments and
            // no close handler, so the grid is not reloaded after them.
            PWPrzychódWewnętrzny PWPrzychódWewnętrzny = new PWPrzychódWewnętrzny();
            PWPrzychódWewnętrzny.Show();
            
        }

        private void RWRozchódwewnętrzny_OnClick(object sender, RoutedEventArgs e)
        {
            RWRozchódWewnętrzny rwRozchódWewnętrzny = new RWRozchódWewnętrzny();
            rwRozchódWewnętrzny.Show();
        }

        private void MMPrzesunięcieMiedzymagazynowe_OnClick(object sender, RoutedEventArgs e)
        {
            MMPrzesunięcieMiedzymagazynowe mmprzesunięciemiedzymagazynowe = new MMPrzesunięcieMiedzymagazynowe();
            mmprzesunięciemiedzymagazynowe.Show();
        }

        private void buttonEdycja_Click(object sender, RoutedEventArgs e)
        {
            if (documentsWarehouseController.SelectedDocument != null)
            {
                // Edit passes the selected document itself, with false as the third argument, and
                // reloads the grid on close like the add windows.
                PzPrzyjecieMagazynow pzprzyjeciemagazynow = new PzPrzyjecieMagazynow(documentsWarehouseController.SelectedDocument, WindowTypes.Edit,false);
                pzprzyjeciemagazynow.Closed += new EventHandler(PzPrzyjecieMagazynowOnClosed);
                pzprzyjeciemagazynow.Show();
            }

        }

        private void ButtonDelete_OnClick(object sender, RoutedEventArgs e)
        {
            if (documentsWarehouseController.SelectedDocument != null)
            {
                if (MessageBox.Show("Czy napewno chcesz usunąć?", "Potwierdzenie", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // After deletion by id, the grid is reloaded with the same filters as after
                    // the add and edit windows.
                    documentsWarehouseController.deleteDocument(documentsWarehouseController.SelectedDocument.id);
                    dataGrid1.ItemsSource = documentsWarehouseController.FilterDocuments();
                }
                
            }

        }

        private void buttonPodglad_Click(object sender, RoutedEventArgs e)
        {
            if (documentsWarehouseController.SelectedDocument != null)
            {
                // Preview registers no close handler, so closing it leaves the grid untouched.
                PzPrzyjecieMagazynow pzprzyjeciemagazynow = new PzPrzyjecieMagazynow(documentsWarehouseController.SelectedDocument, WindowTypes.Show,false);
                pzprzyjeciemagazynow.Show();
            }
        }

        private void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection change only ever enables the buttons, so a later empty selection leaves
            // them enabled.
            if(documentsWarehouseController.SelectedDocument != null)buttonIsEnabled(true);
        }

        private void  buttonIsEnabled(bool trueOrFalse)
        {
            buttonDelete.IsEnabled = trueOrFalse;
            buttonDrukuj.IsEnabled = trueOrFalse;
            buttonEdycja.IsEnabled = trueOrFalse;
            buttonPodglad.IsEnabled = trueOrFalse;
        }

        private void comboBoxMagazyny_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (documentsWarehouseController.SelectedWarehouse != null)
            {
                // Changing the warehouse refilters in the controller and lets it refresh
                // dataGrid1. The period and type boxes instead assign the result of
                // FilterDocuments to ItemsSource directly.
                documentsWarehouseController.FilterDocuments();
                documentsWarehouseController.refreshGrid(dataGrid1);
            }
            
        }

        /// <summary>
        /// Stays true until the period box's first SelectionChanged. That first event is skipped,
        /// and only later ones refilter.
        /// </summary>
        private bool startComboBoxZokresu = true;
        private void comboBoxZokresu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(startComboBoxZokresu == false)dataGrid1.ItemsSource = documentsWarehouseController.FilterDocuments();
            startComboBoxZokresu = false;

        }
        /// <summary>
        /// The document type box uses the same first-event skip.
        /// </summary>
        private bool startComboBoxRodzaj = true;
        private void ComboBoxRodzajDokum_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(startComboBoxRodzaj == false)dataGrid1.ItemsSource = documentsWarehouseController.FilterDocuments();
            startComboBoxRodzaj = false;
        }
    }
}

/*
 * Edits one product group. The constructor wires RestService, NewRestHelper,
 * AssortmentGroupRestHelper and AssortmentGroupController, then binds the controller as
 * DataContext. The save button calls AssortmentGroupDo and closes the window.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Logika interakcji dla klasy GrupaTowaru.xaml
    /// </summary>
    public partial class GrupaTowaru : Window
    {
        private IRestHelper restHelper;
        private IRestService restService;
        private AssortmentGroupController assortmentGroupController;
        private IAssortmentGroupHelper assortmentGroupHelper;
        public GrupaTowaru()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Because of Optional, callers may leave out id and debugMode, which then arrive as null
        /// and false. debugMode is passed only to NewRestHelper.
        /// </summary>
        public GrupaTowaru(WindowTypes windowType, [Optional]long? id,[Optional]bool debugMode)
            : this()
        {
            restService = new RestService();
            restHelper = new NewRestHelper(restService,debugMode);
            assortmentGroupHelper = new AssortmentGroupRestHelper(restHelper);
            assortmentGroupController = new AssortmentGroupController(restHelper, assortmentGroupHelper, windowType, id);
            // In Add mode the controller gets a new AlgebraicProduct group prefilled with code L
            // and the same text for name and description, so the form opens showing those values.
            if (windowType == WindowTypes.Add) { assortmentGroupController.AssortmentGroup = new merp.domain.model.warehouse.warehouseAssortmentGroup.AlgebraicProduct() { code="L",description="Listwy",name="Listwy"}; } 
            DataContext = assortmentGroupController;
            InitializeComponent();
        }

        private void buttonZapisz_Click(object sender, RoutedEventArgs e)
        {
            assortmentGroupController.AssortmentGroupDo();
            Close();
        }
    }
}

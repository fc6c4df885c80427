/*
 * Lists product groups from a controller bound as DataContext and lets the user add, edit, view or
 * delete them through GrupaTowaru windows, or choose one group. A non-null
 * SelectedAssortmentGroupId switches the control into choosing mode. A double-click then stores
 * the selected group's id and closes the host window, and ReturnSelectedRow fetches that group
 * through the helper. Closing any child window, and every delete, reloads the grid.
 */
using pl.com.lanvilia.merp.ui.view.window.@interface;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using pl.com.lanvilia.merp.ui.rest.warehouse;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Interaction logic for GrupyTowarow.xaml
    /// </summary>
    public partial class GrupyTowarow : UserControl, DynamicWindowInterface
    {
        private bool debugMode;
        private IRestService restService;
        private IRestHelper restHelper;
        private IAssortmentGroupHelper assortmentGroupHelper;
        private AssortmentsGroupController assortmentsGroupController;
        private AssortmentGroupController assortmentGroupController;
        private long? SelectedAssortmentGroupId;
        private GrupaTowaru grupaTowaruWindow;

        public GrupyTowarow([System.Runtime.InteropServices.Optional] bool debugMode)
        {
            this.restService = new RestService();
            this.restHelper = new pl.com.lanvilia.merp.ui.rest.NewRestHelper(restService);
            this.assortmentGroupHelper = new AssortmentGroupRestHelper(restHelper);
            this.assortmentsGroupController = new AssortmentsGroupController(restHelper, assortmentGroupHelper);
            this.debugMode = debugMode;

            DataContext = assortmentsGroupController;

            InitializeComponent();
        }

        /// <summary>
        /// Only the current value of the ref argument is copied into the field, so later selections
        /// are not written back to the caller's variable and must be read through
        /// ReturnSelectedRow. Any non-null value, even -1, enables choosing mode.
        /// </summary>
        public GrupyTowarow(ref long? assortmentGroupId) : this(false)
        {
            SelectedAssortmentGroupId = assortmentGroupId;
        }

        public dynamic ReturnSelectedRow<T>()
        {
            // A negative id such as -1 returns null without a lookup; a null id makes the lifted
            // comparison false and is passed to GetAssortmentGroup as is.
            if (SelectedAssortmentGroupId < 0 && SelectedAssortmentGroupId != null) return null;
            else return assortmentGroupHelper.GetAssortmentGroup(SelectedAssortmentGroupId);
        }

        private void DataGridAssortments_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedAssortmentGroupId != null)
            {
                this.SelectedAssortmentGroupId = this.assortmentsGroupController.SelectedAssortmentGroup.id;
                Window window = Window.GetWindow(this);
                window.Close();
            }
            else
                this.OpenWindow(ref this.grupaTowaruWindow, WindowTypes.SHOW, this.assortmentsGroupController.SelectedAssortmentGroup.id);

        }

        private void windowAssortment_Closed(object sender, EventArgs e)
        {
            RefreshDataGrid();
        }

        private void RefreshDataGrid()
        {
            assortmentsGroupController.RefreshDataGrid(dataGrid1);
        }

        private void OpenWindow(ref GrupaTowaru window, WindowTypes action, long? id)
        {
            window = new GrupaTowaru(action, id, debugMode);
            window.Show();
            // Closing the child window, whatever it did, reloads the grid.
            window.Closed += windowAssortment_Closed;
        }

        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            // ADD passes -1 as the id because no group exists yet.
            this.OpenWindow(ref this.grupaTowaruWindow, WindowTypes.ADD, -1);
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            this.OpenWindow(ref this.grupaTowaruWindow, WindowTypes.MODIFY, this.assortmentsGroupController.SelectedAssortmentGroup.id);
        }

        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            // Deletes the selected group through a one-off controller built with the DELETE type,
            // then reloads the grid.
            this.assortmentGroupController = new AssortmentGroupController(restHelper, this.assortmentGroupHelper, WindowTypes.DELETE, this.assortmentsGroupController.SelectedAssortmentGroup.id);
            this.assortmentGroupController.AssortmentGroupDo();
            RefreshDataGrid();
        }
    }
}

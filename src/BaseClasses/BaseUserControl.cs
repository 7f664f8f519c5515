/*
 * A generic WPF base control that pairs a read-only grid of T records with an edit form, reading
 * and writing the records through a REST data context. On load, a subclass's Initialize supplies
 * the controls and BindGrid sets up the columns. Handlers are then attached, the form is reset to
 * New mode, and all records are fetched into the grid. Selecting a row switches to Edit mode and
 * loads a clone of that row into DataContext. Save creates or updates according to FormMode, and
 * Delete removes after confirmation, each followed by a refetch and a reset. EnableForm disables
 * the control and shows the wait image around each async call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using AzurePricing.Enums;
using AzurePricing.Utilities;

namespace AzurePricing.BaseClasses {
    public abstract class BaseUserControl<T> : UserControl where T : BaseEntity, new() {

        #region Private Members

        /// <summary>
        /// Data access for T used by load, save, delete and refresh; created once in the
        /// constructor.
        /// </summary>
        private CalcRESTDataContext<T> dc = null;

        #endregion Private Members   

        #region Protected members

        /// <summary>
        /// Backing field for FormMode; set through the property so the Delete button state follows
        /// it.
        /// </summary>
        private FormMode _formMode;
        /// <summary>
        /// These are public fields so UC_Loaded can pass them by ref to Initialize, where a
        /// subclass assigns its own controls. PanelMain, LabelMessage and ImageMessage are not
        /// passed, so they must be assigned some other way; SetMessage skips a null label.
        /// </summary>
        public DockPanel PanelMain;
        public Label LabelMessage;        
        public Button ButtonClose;
        public TextBox TextBoxID;
        public DataGrid GridResult;
        public Button ButtonNew;
        public Button ButtonReset;
        public Button ButtonSave;
        public Button ButtonDelete;
        public Button ButtonRefresh;
        public Image ImageWait;
        public Image ImageMessage;


        #endregion Protected members

        #region Properties

        /// <summary>
        /// The last list fetched by GetDataAndBindToGrid, also set as the grid's ItemsSource.
        /// </summary>
        public IEnumerable<T> DataCollection { get; set; }

        public FormMode FormMode
        {
            get { return _formMode; }

            set { _formMode = value;
                // Delete is enabled only in Edit mode; this dereferences ButtonDelete, so it must
                // be assigned before SetNew first sets FormMode.
                ButtonDelete.IsEnabled = _formMode == FormMode.Edit;
            }
        }
        #endregion Properties

        #region Constructor       
        /// <summary>
        /// Control wiring waits for Loaded, where Initialize supplies the controls.
        /// </summary>
        public BaseUserControl() {
            this.Loaded += UC_Loaded;
            dc = new CalcRESTDataContext<T>();
        }
        #endregion Constructor     

        #region Abstract

        /// <summary>
        /// Called once on load, after Initialize; the subclass defines the grid's columns, which
        /// are needed because AutoGenerateColumns is turned off.
        /// </summary>
        public abstract void BindGrid();
        #endregion Abstract

        #region Private Methods     
        
        // Utility to reset the form
        private void Reset() {
            // Reloads the form for the current mode: New gives a fresh T, and Edit gives a clone
            // of the selected row, so edits stay off the grid's item until saved. Edit with no
            // selection, or a row that is not a T, leaves the form unchanged.
            switch (FormMode) {
                case FormMode.New:
                    SetData(new T());
                    break;
                case FormMode.Edit:
                    if (GridResult.SelectedItem != null) {
                        var item = GridResult.SelectedItem as T;
                        if (item != null) SetData(item.Clone() as T);
                    }
                    break;                
            }
        }
        #endregion Private Methods

        #region Protected Overriden Methods
        /// <summary>
        /// The default implementations read the bound DataContext; the cast throws if DataContext
        /// holds something other than a T.
        /// </summary>
        public virtual T GetData() {
            return (T)DataContext;
        }

        public virtual T GetFormData()
        {
            return (T)DataContext;
        }
        /// <summary>
        /// Hook for subclasses that fill controls by hand; SetData calls it after DataContext is
        /// set.
        /// </summary>
        public virtual void SetFormData(T t)
        {
        }
        public virtual void SetData(T t)
        {
            DataContext = t;
            SetFormData(t);
        }

        /// <summary>
        /// The default does nothing. The arguments are this control's own fields passed by ref, so
        /// an override's assignments land in them.
        /// </summary>
        public virtual void Initialize(ref Button ButtonClose, ref DataGrid GridResult,
                                       ref TextBox TextBoxID,
                                       ref Button ButtonNew,
                                       ref Button ButtonReset,
                                       ref Button ButtonSave,
                                       ref Button ButtonDelete,
                                       ref Button ButtonRefresh,
                                       ref Image ImageWait
                                       ) {            
        }             

        /// <summary>
        /// Passing enable as false lets callers that already disabled the form keep it disabled
        /// through the fetch and re-enable it after their later steps. If GetAllAsync throws, the
        /// form is not re-enabled here; the callers' catch blocks do that.
        /// </summary>
        public virtual async Task<bool> GetDataAndBindToGrid(bool enable = true)
        {
            if (enable) EnableForm(false);
            DataCollection = await dc.GetAllAsync();            
            GridResult.ItemsSource = DataCollection;
            if(enable)EnableForm(true);
            return true;
        }
        #endregion Protected Overriden Methods

        #region Events

        // Event handler for UC Loaded Event
        public async void UC_Loaded(object sender, RoutedEventArgs e) {
            try {
                
                // Order matters: the controls must exist before BindGrid, the handler wiring, and
                // SetNew, which uses GridResult and ButtonDelete.
                Initialize(ref ButtonClose, ref GridResult,
                           ref TextBoxID,
                           ref ButtonNew,
                           ref ButtonReset,
                           ref ButtonSave,
                           ref ButtonDelete,
                           ref ButtonRefresh,
                           ref ImageWait
                           );
                BindGrid();
                if (GridResult != null) {
                    GridResult.SelectionChanged += this.gridResult_SelectionChanged;
                    // The grid is a read-only single-row picker; editing happens in the form, on a
                    // cloned item.
                    GridResult.IsReadOnly = true;
                    GridResult.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                    GridResult.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                    GridResult.SelectionMode = DataGridSelectionMode.Single;
                    GridResult.SelectionUnit = DataGridSelectionUnit.FullRow;
                    GridResult.AutoGenerateColumns = false;
                }
                if (ButtonClose != null) ButtonClose.Click += btnClose_Click;
                if (ButtonNew != null) ButtonNew.Click += btnNew_Click;
                if (ButtonReset != null) ButtonReset.Click += btnReset_Click;
                if (ButtonSave != null) ButtonSave.Click += btnSave_Click;
                if (ButtonDelete != null) ButtonDelete.Click += btnDelete_Click;
                // The ID is shown but cannot be edited.
                if (TextBoxID != null) TextBoxID.IsEnabled = false;
                if (ButtonRefresh != null) ButtonRefresh.Click += btnRefresh_Click;                
                // reset the form
                SetNew();
                // get all data in UC and bind to grid
                await GetDataAndBindToGrid();
                SetMessage("Data loaded successfully", MessageBoxImage.Asterisk);
            }
            catch (Exception ex) {
                SetMessage("Error occured while loading data: {" + ex.Message + "}", MessageBoxImage.Error);
                EnableForm(true);
            }

        }

        private void SetMessage(string message, MessageBoxImage image) {
            if (LabelMessage != null)
            {
                // Appends " . . ." to the text, e.g. "Data loaded successfully . . .".
                LabelMessage.Content = message + " . . .";
            }
        }

        private void EnableForm(bool enable = true)
        {
            // Disabling the whole control blocks input during async calls; the wait image shows
            // while the control is disabled.
            IsEnabled = enable;
            ImageWait.Visibility = enable ? Visibility.Hidden : Visibility.Visible;
        }

        private void SetNew() {
            
            // Clearing the selection first raises SelectionChanged with no added items, so the
            // handler does not switch back to Edit.
            GridResult.UnselectAll();
            FormMode = FormMode.New;
            Reset();            
        }

        // Event handler for Close Button Event
        public void btnClose_Click(object sender, RoutedEventArgs e) {
            // Removes this control from its host; PanelMain must be the panel that contains it.
            PanelMain.Children.Remove(this);
        }

        // Event handler for NEW Button Event
         public void btnNew_Click(object sender, RoutedEventArgs e) {
           
            SetNew();
        }

        // Event handler for Reset Button Event
        public void btnReset_Click(object sender, RoutedEventArgs e) {
            Reset();
        }

        // Event handler for Save Button Event
        public async void btnSave_Click(object sender, RoutedEventArgs e) {
            try
            {
                EnableForm(false);
                switch (FormMode)
                {
                    case Enums.FormMode.New:
                        // GetFormData returns the form's current entity; in Edit mode that is the
                        // clone made in Reset.
                        await dc.CreateAsync(GetFormData());
                        break;
                    case Enums.FormMode.Edit:
                        await dc.UpdateAsync(GetFormData());
                        break;
                }
                // Refetches with enable set to false, so the form stays disabled until the message
                // and reset are done.
                await GetDataAndBindToGrid(false);
                // The message reads FormMode before SetNew changes it back to New.
                SetMessage("Data " + (FormMode == FormMode.New ? "added" : "updated") + " successfully", MessageBoxImage.Information);
                SetNew();
                EnableForm(true);
            }
            catch (Exception ex)
            {
                SetMessage("Error occured while " + (FormMode == FormMode.New ? "adding" : "updating") + " data: {" + ex.Message + "}", MessageBoxImage.Error);
                EnableForm(true);
            }                               
        }

        // Event handler for Delete Button Event
        public async void btnDelete_Click(object sender, RoutedEventArgs e) {
            try {
                // Requires a selected row of type T, and the confirmation dialog blocks until it
                // is answered. The entity sent for removal is the form's data, not the grid row
                // itself.
                if (GridResult.SelectedItem != null) {
                    var oldData = GridResult.SelectedItem as T;
                    if (oldData != null) {
                        if (MessageBox.Show("Do you really want to delete selected record ?", "Delete Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                            EnableForm(false);
                            await dc.RemoveAsync(GetFormData());
                            await GetDataAndBindToGrid(false);
                            SetMessage("Data removed successfully", MessageBoxImage.Information);
                            SetNew();
                            EnableForm(true);
                        }
                    }
                }
            }
            catch (Exception ex) {
                SetMessage("Error occured while removing data: {" + ex.Message + "}", MessageBoxImage.Error);
                EnableForm(true);
            }
        }       

        // Event handler for Refresh Button Event
        public async void btnRefresh_Click(object sender, RoutedEventArgs e) {
            try {
                EnableForm(false);
                // The form is reset before the fetch, so it is cleared even if the fetch fails.
                SetNew();
                // get all data in UC and bind to grid
                await GetDataAndBindToGrid(false);
                SetMessage("Data refreshed successfully", MessageBoxImage.Information);
                EnableForm(true);            
            }
            catch (Exception ex) {
                SetMessage("Error while Refreshing data: {" + ex.Message + "}", MessageBoxImage.Error);
                EnableForm(true);
            }
        }            

        // Event handler for datagrid SelectionChanged Event
        public void gridResult_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Only selections that add an item switch to Edit; deselections, such as the one from
            // UnselectAll in SetNew, leave the mode as it is.
            if (e.AddedItems != null && e.AddedItems.Count > 0) {
                FormMode = FormMode.Edit;
                Reset();            
            }
        }
        #endregion Events

        #region Utility
        /// <summary>
        /// Walks up Parent until it finds a MainWindowSDI and sets that window's title; e.g. str
        /// "VM" gives "Azure Pricing - VM".
        /// </summary>
        public void SetTitle(System.Windows.FrameworkElement ctrl, string str) {
            if (ctrl.Parent is MainWindowSDI) {                                
                ((MainWindowSDI)(ctrl.Parent)).Title = "Azure Pricing - " + str;
            } else {
                SetTitle((System.Windows.FrameworkElement)ctrl.Parent, str);
            }
        }

        #endregion Utility
    }
}

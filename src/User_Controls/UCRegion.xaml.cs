/*
 * Region editing screen built on the generic BaseUserControl for Region. The constructor stores
 * the host panel, message label and message image in members inherited from the base. Initialize
 * hands this control's own buttons, grid, ID box and wait image back through ref parameters and
 * sets the title. SetFormData and GetFormData move a Region into and out of the text boxes, and
 * BindGrid adds the result grid's columns.
 */
using AzurePricing.Entities;
using System;

namespace AzurePricing.User_Controls
{
    /// <summary>
    /// Interaction logic for UCRegion.xaml
    /// </summary>
    public partial class UCRegion : BaseClasses.BaseUserControl<Region>
    {
        public UCRegion(System.Windows.Controls.DockPanel pnlMain,
                    System.Windows.Controls.Label lblMessage, System.Windows.Controls.Image imgMessage)
        {
            InitializeComponent();

            this.PanelMain = pnlMain;
            this.LabelMessage = lblMessage;
            this.ImageMessage = imgMessage;
        }

        /// <summary>
        /// Each ref parameter is overwritten with this control's own XAML element, so the caller
        /// ends up holding references to the controls declared in UCRegion.xaml.
        /// </summary>
        public override void Initialize(ref System.Windows.Controls.Button ButtonClose,
                                        ref System.Windows.Controls.DataGrid GridResult,
                                        ref System.Windows.Controls.TextBox TextBoxID,
                                        ref System.Windows.Controls.Button ButtonNew,
                                        ref System.Windows.Controls.Button ButtonReset,
                                        ref System.Windows.Controls.Button ButtonSave,
                                        ref System.Windows.Controls.Button ButtonDelete,
                                        ref System.Windows.Controls.Button ButtonRefresh,
                                        ref System.Windows.Controls.Image ImageWait)
        {
            ButtonClose = btnClose;
            GridResult = gridResult;
            TextBoxID = txtRegionID;
            ButtonNew = btnNew;
            ButtonReset = btnReset;
            ButtonSave = btnSave;
            ButtonDelete = btnDelete;
            ButtonRefresh = btnRefresh;
            ImageWait = imgWait;

            this.txtDescription.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;

            this.SetTitle(this, "Region Setup");
        }

        public override void SetFormData(Region t)
        {
            txtRegionID.Text = t.ID.ToString();
            txtRegionName.Text = t.Name;
            txtDescription.Text = t.Desc;
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException unless txtRegionID holds integer text; for
        /// example an empty box fails, while "7" gives ID 7. Name and Desc are taken as typed,
        /// empty strings included.
        /// </summary>
        public override Region GetFormData()
        {
            Region t = new Region()
            {
                ID = Convert.ToInt32(txtRegionID.Text),
                Name = txtRegionName.Text,
                Desc = txtDescription.Text
            };

            return t;
        }

        /// <summary>
        /// Columns are appended, not replaced, so each call adds three more. ID and Name have fixed
        /// widths of 70 and 150 units. Description is the only star-sized column, so it takes
        /// whatever width is left.
        /// </summary>
        public override void BindGrid()
        {
            System.Windows.Controls.DataGridTextColumn colRegionID = new System.Windows.Controls.DataGridTextColumn();
            colRegionID.Header = "Region ID";
            colRegionID.Binding = new System.Windows.Data.Binding("ID");
            colRegionID.Width = new System.Windows.Controls.DataGridLength(70);
            gridResult.Columns.Add(colRegionID);

            System.Windows.Controls.DataGridTextColumn colRegionName = new System.Windows.Controls.DataGridTextColumn();
            colRegionName.Header = "Region Name";
            colRegionName.Binding = new System.Windows.Data.Binding("Name");
            colRegionName.Width = new System.Windows.Controls.DataGridLength(150);
            gridResult.Columns.Add(colRegionName);

            System.Windows.Controls.DataGridTextColumn colDesc = new System.Windows.Controls.DataGridTextColumn();
            colDesc.Header = "Description";
            colDesc.Binding = new System.Windows.Data.Binding("Desc");
            colDesc.Width = new System.Windows.Controls.DataGridLength(150, System.Windows.Controls.DataGridLengthUnitType.Star);
            gridResult.Columns.Add(colDesc);
        }
    }
}

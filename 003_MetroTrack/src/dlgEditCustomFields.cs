/*
 * Shows a dialog for editing two parallel lists of custom fields, one for tools and one for jobs,
 * each as a three-column grid of label, enabled flag and name. The constructor builds the layout,
 * moves both grids into the two pages of a custom tab control, fills the rows from the shared
 * config singleton, sizes the tab control to its content and locks the name cells of disabled
 * rows. Edits stay in the grids until OK copies every row back into the config and saves it;
 * Cancel writes nothing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using MetroTrack.Config;

using TordaVik.Managers;

namespace MetroTrack
{
    public partial class dlgEditCustomFields : Form
    {
        private const int HORIZONTAL_SPACE = 10; /// in pixel
        /// <summary>
        /// These indices must match the order of values passed to Rows.Add in
        /// UpdateControlsFromConfig: label, enabled flag, name.
        /// </summary>
        private const int COLUMN_ID_INDEX = 0; /// index
        private const int COLUMN_ENABLED_INDEX = 1; /// index
        private const int COLUMN_NAME_INDEX = 2; /// index

        /// <summary>
        /// The call order matters: sizing reads _tabControl, which SetupGraphics creates, and both
        /// sizing and the enabled-state pass read the rows that UpdateControlsFromConfig adds.
        /// </summary>
        public dlgEditCustomFields()
        {
            InitializeComponent();
            SetupGraphics();
            SetStrings();
            UpdateControlsFromConfig();
            UpdateControlsSizeAndLocation();
            UpdateColumnNameStateFromEnabledState();
        }

        /// <summary>
        /// Both grids end up as children of this control's pages, so its height decides how much of
        /// the grids is visible.
        /// </summary>
        private TordaVik.UC.CustomTabControl _tabControl;
        private TabPage _gaugePage;
        private TabPage _jobPage;
        /// <summary>
        /// Used both as the tab header height here and as the grids' column header height in the
        /// designer, so the sizing code counts it twice.
        /// </summary>
        private const int TAB_HEADER_HEIGTH = 30;

        private void SetupGraphics()
        {
            this.BackColor = clAppearance.BackColorLevel2;
            // Runs before the tab control exists, so the tab control gets its colors from its own
            // SetupGraphics call further down.
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2,
                clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
            dtgridviewTool.ColumnHeadersDefaultCellStyle = clGraphicalSettings.GetInstance().HeaderStyle;
            dtgridviewTool.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dtgridviewJob.ColumnHeadersDefaultCellStyle = clGraphicalSettings.GetInstance().HeaderStyle;
            dtgridviewJob.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dtgridviewJob.DefaultCellStyle.BackColor = clAppearance.CELL_BACKCOLOR;
            dtgridviewTool.DefaultCellStyle.BackColor = clAppearance.CELL_BACKCOLOR;

            // Fill docking makes each grid take its whole tab page, so the designer's location and
            // size no longer apply.
            dtgridviewTool.Dock = DockStyle.Fill;
            dtgridviewJob.Dock = DockStyle.Fill;
            dtgridviewJob.BackgroundColor = clAppearance.BackColorLevel3;
            dtgridviewTool.BackgroundColor = clAppearance.BackColorLevel3;

            _tabControl = new TordaVik.UC.CustomTabControl();
            _gaugePage = new TabPage();
            _jobPage = new TabPage();

            // Adding a grid to a tab page moves it out of the form's own Controls, since a control
            // has only one parent.
            _gaugePage.Controls.Add(dtgridviewTool);
            _jobPage.Controls.Add(dtgridviewJob);
            _tabControl.Dock = DockStyle.Top;
            _tabControl.SizeMode = TabSizeMode.Fixed;
            _tabControl.ItemSize = new Size(200, TAB_HEADER_HEIGTH);
            _tabControl.TabPages.Add(_gaugePage);
            _tabControl.TabPages.Add(_jobPage);
            // Caption order follows the page order: tool page first, job page second.
            string[] buttonCaptions = new string[] { clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_TOOL_TEXT"), clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_JOB_TEXT") };
            _tabControl.SetupGraphics(clAppearance.BackColorLevel3, clAppearance.BackColorLevel1, clAppearance.BackColorLevel2, clAppearance.TitleColor,
                clGraphicalSettings.GetInstance().FontTextSmall, buttonCaptions);
            this.Controls.Add(_tabControl);
        }

        private void SetStrings()
        {
            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            this.Text = clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_CAPTION");
            columnCustomFieldNameTool.HeaderText = clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_LBL_TEXT");
            columnEnabledTool.HeaderText = clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_ENABLED_TEXT");
            columnValueTool.HeaderText = clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_NAME_TEXT");

            columnCustomFieldNameJob.HeaderText = clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_LBL_TEXT");
            columnEnabledjob.HeaderText = clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_ENABLED_TEXT");
            columnValueJob.HeaderText = clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_NAME_TEXT");
        }

        /// <summary>
        /// Update the controls based on data from the config
        /// </summary>
        private void UpdateControlsFromConfig()
        {
            dtgridviewTool.Rows.Clear();
            dtgridviewJob.Rows.Clear();
            // The tool count also drives the job list, which is read with the same index, so the
            // job list must hold at least that many fields.
            for (int i = 0; i < clConfig.GetInstance().CustomFieldsTool.NumberOfCustomFields; i++)
            {
                // The label cell reads as the localized text plus "#" and the 1-based position,
                // e.g. index 0 gives "...#1".
                dtgridviewTool.Rows.Add(
                    clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_LBL_TEXT") + "#" + (i + 1).ToString(),
                    (clConfig.GetInstance().CustomFieldsTool.CustomFields[i] as clCustomField).Defined,
                    (clConfig.GetInstance().CustomFieldsTool.CustomFields[i] as clCustomField).Name);

                dtgridviewJob.Rows.Add(
                    clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOM_FIELDS_LBL_TEXT") + "#" + (i + 1).ToString(),
                    (clConfig.GetInstance().CustomFieldsJob.CustomFields[i] as clCustomField).Defined,
                    (clConfig.GetInstance().CustomFieldsJob.CustomFields[i] as clCustomField).Name);
            }
        }

        /// <summary>
        /// Update the config based on data from the controls
        /// </summary>
        private void UpdateConfigFromControls()
        {
            // Row i maps back to field i because users cannot add or delete rows, so each grid
            // keeps the row count set at load.
            for (int i = 0; i < clConfig.GetInstance().CustomFieldsTool.NumberOfCustomFields; i++)
            {
                (clConfig.GetInstance().CustomFieldsTool.CustomFields[i] as clCustomField).Defined = (bool)dtgridviewTool.Rows[i].Cells[COLUMN_ENABLED_INDEX].Value;
                (clConfig.GetInstance().CustomFieldsTool.CustomFields[i] as clCustomField).Name = (string)dtgridviewTool.Rows[i].Cells[COLUMN_NAME_INDEX].Value;
                (clConfig.GetInstance().CustomFieldsJob.CustomFields[i] as clCustomField).Defined = (bool)dtgridviewJob.Rows[i].Cells[COLUMN_ENABLED_INDEX].Value;
                (clConfig.GetInstance().CustomFieldsJob.CustomFields[i] as clCustomField).Name = (string)dtgridviewJob.Rows[i].Cells[COLUMN_NAME_INDEX].Value;
            }
            // Saves only after both lists have been written, so the stored config holds tool and
            // job edits together.
            clConfig.GetInstance().Save();
        }

        /// <summary>
        /// Update the controls size and location
        /// </summary>
        private void UpdateControlsSizeAndLocation()
        {
            // Space left above the buttons. For example, with a 373-pixel client, a 45-pixel OK
            // button and a vertical space of 10, this gives 373 - 20 - 45 = 308.
            int tmpHeight = this.ClientRectangle.Height - 2 * clAppearance.VERTICAL_SPACE - btnOK.Height;
            int contentHeight = TAB_HEADER_HEIGTH + dtgridviewTool.ColumnHeadersHeight + _tabControl.Margin.Vertical;
            // Only the tool grid's rows are counted; the job grid is filled with the same number
            // of rows, each of the same 25-pixel template height.
            foreach (DataGridViewRow r in dtgridviewTool.Rows)
                contentHeight += r.Height;
            contentHeight += dtgridviewTool.Margin.Vertical;
            // The tab control shrinks to fit few rows but is capped by the space above the buttons
            // when there are many, since the grids show no scroll bars.
            _tabControl.Height = System.Math.Min(tmpHeight, contentHeight);

            btnOK.Location = new System.Drawing.Point(clAppearance.HORIZONTAL_SPACE, this.ClientRectangle.Height - btnOK.Height - clAppearance.VERTICAL_SPACE);
            // Cancel is aligned to OK's top so both buttons sit on the same line.
            btnCancel.Location = new System.Drawing.Point(this.ClientRectangle.Width - btnCancel.Width - clAppearance.HORIZONTAL_SPACE, btnOK.Top);
        }

        /// <summary>
        /// Set the column state to disable on all rows where the enable cell is not checked
        /// </summary>
        private void UpdateColumnNameStateFromEnabledState()
        {
            // A disabled field's name stays in the cell and is still written back on OK; it is
            // only made read-only and grayed here.
            foreach (DataGridViewRow r in dtgridviewTool.Rows)
            {
                if ((bool)r.Cells[COLUMN_ENABLED_INDEX].Value == true)
                {
                    r.Cells[COLUMN_NAME_INDEX].ReadOnly = false;
                    r.Cells[COLUMN_NAME_INDEX].Style.BackColor = Color.White;
                }
                else
                {
                    r.Cells[COLUMN_NAME_INDEX].ReadOnly = true;
                    r.Cells[COLUMN_NAME_INDEX].Style.BackColor = Color.LightGray;
                }
            }
            // Same rule for the job grid; both grids are refreshed on every call.
            foreach (DataGridViewRow r in dtgridviewJob.Rows)
            {
                if ((bool)r.Cells[COLUMN_ENABLED_INDEX].Value == true)
                {
                    r.Cells[COLUMN_NAME_INDEX].ReadOnly = false;
                    r.Cells[COLUMN_NAME_INDEX].Style.BackColor = Color.White;
                }
                else
                {
                    r.Cells[COLUMN_NAME_INDEX].ReadOnly = true;
                    r.Cells[COLUMN_NAME_INDEX].Style.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// OK carries DialogResult.OK from the designer, so a modal dialog closes after this
        /// handler returns and the config has been saved.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            UpdateConfigFromControls();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // No config object is touched before OK, so closing here leaves the stored fields as
            // they were.
            Close();
        }

        private void dlgEditCustomFields_SizeChanged(object sender, EventArgs e)
        {
            UpdateControlsSizeAndLocation();
        }

        private void dlgEditCustomFields_Load(object sender, EventArgs e)
        {
            // Repeats the sizing once the form is about to be shown, with its final client size.
            UpdateControlsSizeAndLocation();
        }

        /// <summary>
        /// Both grids share this handler. CellValidated fires when focus leaves the cell, so
        /// toggling a checkbox unlocks or locks the name only after the user moves to another cell.
        /// </summary>
        private void dtgridviewTool_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == COLUMN_ENABLED_INDEX)
            {
                UpdateColumnNameStateFromEnabledState();
            }
        }
    }
}

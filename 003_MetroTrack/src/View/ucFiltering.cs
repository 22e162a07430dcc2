/*
 * Lets the user build a list of advanced-search filters. A button strip at the top opens a context
 * menu of tool and job properties, and each property has a submenu of values that already exist in
 * the model. Picking a value adds a filter to the shared clAdvancedSearchFiltersManager singleton,
 * rebuilds the grid below from that manager and notifies the registered filtering observers.
 * Clicking a row's remove cell takes that filter out again the same way. The control also watches
 * the global config and rebuilds its filter definitions and menu when units change.
 */
#region Using
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using MetroTrack.Interfaces;
using MetroTrack.Data.Advanced_Search;
using TordaVik;
using TordaVik.Managers;
using TordaVik.UC;
using MetroTrack.Config;
#endregion
namespace MetroTrack.View
{
    /// <summary>
    /// Acts as a subject toward IFilteringObserver instances and as an observer of clConfig.
    /// </summary>
    public class ucFiltering : System.Windows.Forms.UserControl, IFilteringSubject, IConfigObserver
    {
        #region Members
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnPropertyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnPropertyValue;
        private CustomComboBox _cmbAddFilter;
        private IModel _model;
        /// <summary>
        /// Nine fixed tool properties followed by one entry per defined custom tool field, in that
        /// order.
        /// </summary>
        private clAbstractAdvancedSearchItem[] _advancedSearchItemsTool;
        /// <summary>
        /// Holds exactly two job properties: well and client.
        /// </summary>
        private clAbstractAdvancedSearchItem[] _advancedSearchItemsJob;
        private Color _backColor;
        /// <summary>
        /// Holds IFilteringObserver entries, notified in the order they were added.
        /// </summary>
        private System.Collections.ArrayList _observers;
        private System.Windows.Forms.DataGridView dtgridFilters;
        private System.Windows.Forms.ContextMenuStrip ctmnuFilter;
        private System.Windows.Forms.ToolStripMenuItem totoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem titiToolStripMenuItem;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Constructor
        public ucFiltering(IModel pModel)
        {
            _model = pModel;
            _observers = new System.Collections.ArrayList();
            // The button strip is created before InitializeComponent but added to Controls only
            // afterwards, next to the designer's grid.
            _cmbAddFilter = new CustomComboBox(clLanguageManager.GetInstance().GetString("GAUGE_PROPERTIES_BTN_ADVANCED_SEARCH_TEXT"));
            this.InitializeComponent();
            this.Controls.Add(_cmbAddFilter);
            // DefineFilterItems must run before any menu is built, because SetupContextMenu
            // iterates both item arrays.
            this.DefineFilterItems();
            // DefinedComponents clears and refills dtgridFilters' columns, so it needs the grid
            // created by InitializeComponent. It must also run before RefreshDisplay or
            // SetupGraphics, which size and style the columns it creates.
            this.DefinedComponents();
            // From here on, config changes can reach UpdateDatabaseRequired.
            clConfig.GetInstance().AddObserver(this);
        }

        #endregion

        #region Methods
        private void DefineFilterItems()
        {
            // Sized from the config count. For example, with 3 custom fields the array has 12
            // slots: 0-8 hold the fixed items and 9-11 the custom ones. Calling this again
            // replaces both arrays entirely.
            this._advancedSearchItemsTool = new clAbstractAdvancedSearchItem[9 + clConfig.GetInstance().CustomFieldsTool.GetNumberOfDefinedFields()];
            this._advancedSearchItemsJob = new clAbstractAdvancedSearchItem[2];

            // creates units in which we want specific string to be displayed :
            clUnitRecord lDays = new clUnitRecord(TordaVik.GaugeStructure.teMainUnit.U_TIME, 1, 0, clLanguageManager.GetInstance().GetString("DAYS_TEXT"));
            // Gives memory size a count unit with its own display text instead of a configured
            // unit.
            clUnitRecord lkPoints = new clUnitRecord(TordaVik.GaugeStructure.teMainUnit.U_COUNT, 1, 0, clLanguageManager.GetInstance().GetString("MEMORY_CAPCITY_KPOINTS"));

            // TOOL types
            int lIndex = 0;
            _advancedSearchItemsTool[lIndex] = new clToolTypeAdvancedSearchItem("ToolID", clLanguageManager.GetInstance().GetString("TOOL_TYPE_TEXT"), SELECTION.SELECTION_TOOL);
            lIndex++;
            _advancedSearchItemsTool[lIndex] = new clGaugeStatusAdvancedSearchItem("GaugeStatus", clLanguageManager.GetInstance().GetString("TOOL_GAUGE_STATUS_TEXT"), SELECTION.SELECTION_TOOL);
            lIndex++;
            _advancedSearchItemsTool[lIndex] = new clSensorTypeAdvancedSearchItem("SensorType", clLanguageManager.GetInstance().GetString("LBL_SENSOR_TYPE_TEXT"), SELECTION.SELECTION_TOOL);// 2
            lIndex++;
            // Pressure, temperature and length items take their unit lists from clConfig, which is
            // why a units change triggers a rebuild through RefreshContextMenu.
            _advancedSearchItemsTool[lIndex] = new clUnitsAdvancedSearch("PressureRange", clLanguageManager.GetInstance().GetString("TOOL_PRESSURE_RANGE_TEXT"), clConfig.GetInstance().GetPressureUnits(), SELECTION.SELECTION_TOOL, 1);
            lIndex++;
            _advancedSearchItemsTool[lIndex] = new clUnitsAdvancedSearch("TemperatureRange", clLanguageManager.GetInstance().GetString("TOOL_TEMPERATURE_RANGE_TEXT"), clConfig.GetInstance().GetTemperatureUnits(), SELECTION.SELECTION_TOOL, 2);
            lIndex++;
            _advancedSearchItemsTool[lIndex] = new clBooleanAdvancedSearchItem("RedundantMemories", clLanguageManager.GetInstance().GetString("TOOL_REDUNDANCY_TEXT"), SELECTION.SELECTION_TOOL);
            lIndex++;
            _advancedSearchItemsTool[lIndex] = new clUnitsAdvancedSearch("MemorySize", clLanguageManager.GetInstance().GetString("TOOL_MEMORY_SIZE_TEXT"), lkPoints, SELECTION.SELECTION_TOOL, -1);
            lIndex++;
            _advancedSearchItemsTool[lIndex] = new clUnitsAdvancedSearch("Od", clLanguageManager.GetInstance().GetString("TOOL_OD_TEXT"), clConfig.GetInstance().GetLengthUnits(), SELECTION.SELECTION_TOOL, -1);
            lIndex++;
            _advancedSearchItemsTool[lIndex] = new clAdvancedSearchItem("GaugeOwner", clLanguageManager.GetInstance().GetString("TOOL_GAUGE_OWNER_TEXT"), SELECTION.SELECTION_TOOL);
            lIndex++;
            // The loop reads the first GetNumberOfDefinedFields entries of this index array. Each
            // entry becomes a property named "CustomFields_" plus the index, so index 4 gives
            // "CustomFields_4". The display name comes from that custom field's Name.
            int[] lCustomTools = clConfig.GetInstance().CustomFieldsTool.GetDefinedFieldsIndexes();

            // The loop bound is the same count used to size the array, so lIndex ends exactly at
            // the array length.
            for (int i = 0; i < clConfig.GetInstance().CustomFieldsTool.GetNumberOfDefinedFields(); i++)
            {
                _advancedSearchItemsTool[lIndex] = new clAdvancedSearchItem("CustomFields_" + lCustomTools[i].ToString(), (clConfig.GetInstance().CustomFieldsTool.CustomFields[lCustomTools[i]] as clCustomField).Name, SELECTION.SELECTION_TOOL);
                lIndex++;
            }

            // JOB types
            lIndex = 0;
            _advancedSearchItemsJob[lIndex] = new clAdvancedSearchItem("WellRecord", clLanguageManager.GetInstance().GetString("SEARCH_CRITERIA_WELL_TEXT"), SELECTION.SELECTION_JOB);
            lIndex++;
            _advancedSearchItemsJob[lIndex] = new clAdvancedSearchItem("Client", clLanguageManager.GetInstance().GetString("CUSTOMER_NAME_TEXT"), SELECTION.SELECTION_JOB);
        }
        /// <summary>
        /// Applies the colours and font to every child control first, then overrides the button
        /// strip, grid and columns. The specific settings therefore win over the blanket ones.
        /// </summary>
        internal void SetupGraphics(Color pBackColor, Font pFont, Color pForeColor)
        {
            this._backColor = pBackColor;
            this.BackColor = pBackColor;
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, pBackColor, pBackColor, pBackColor, pForeColor);
            
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, pFont);
            this._cmbAddFilter.SetupGraphics(clAppearance.BackColorLevel3, clGraphicalSettings.GetInstance().FontTextSmall, clAppearance.TitleColor, 2, System.Drawing.SystemColors.ControlDark, clAppearance.BackColorLevel3HighLighted, clAppearance.BUTTON_COLOR);

            dtgridFilters.ColumnHeadersDefaultCellStyle = clGraphicalSettings.GetInstance().HeaderStyle;
            dtgridFilters.BackgroundColor = pBackColor;
            dtgridFilters.DefaultCellStyle.BackColor = clAppearance.CELL_BACKCOLOR;

            this.ctmnuFilter.ForeColor = pForeColor;
            this.ctmnuFilter.Font = pFont;
            // The context menu is rebuilt so its items pick up the font and colour just set on it.
            // Layout is then redone for the current size.
            this.SetupContextMenu();
            this.RefreshDisplay();
            // The action cell shows the "-" written by RefreshDataGridViewAccordingToFilterList,
            // drawn large, bold and red as the remove marker.
            this._columnAction.DefaultCellStyle.Font = new Font("Arial", 14, FontStyle.Bold);
            this._columnAction.DefaultCellStyle.ForeColor = Color.Red;
            // Replaces the header text set in DefinedComponents with the remove label.
            this._columnAction.HeaderText = clLanguageManager.GetInstance().GetString("UC_FILTERING_REMOVE_TEXT");
            this._columnAction.ToolTipText = clLanguageManager.GetInstance().GetString("UC_FILTERING_REMOVE_TEXT");
            // The selection background equals the normal background, so a selected row does not
            // recolour its action cell.
            this._columnAction.DefaultCellStyle.SelectionBackColor = clGraphicalSettings.GetInstance().BackColorDisabled;
            this._columnAction.DefaultCellStyle.BackColor = clGraphicalSettings.GetInstance().BackColorDisabled;
            // Name and value cells keep a white background when their row is selected.
            this._columnPropertyName.DefaultCellStyle.SelectionBackColor = Color.White;
            this._columnPropertyValue.DefaultCellStyle.SelectionBackColor = Color.White;


            this._columnAction.DefaultCellStyle.SelectionForeColor = Color.Red;
            this._columnPropertyName.DefaultCellStyle.SelectionForeColor = clAppearance.TitleColor;
            this._columnPropertyValue.DefaultCellStyle.SelectionForeColor = clAppearance.TitleColor;
        }
        /// <summary>
        /// Wires the button strip's click and replaces the grid's columns with three text columns,
        /// in the order name, value, action.
        /// </summary>
        private void DefinedComponents()
        {
            this._cmbAddFilter.Click += new EventHandler(cmbAddFilter_Click);
            this._cmbAddFilter.Text = clLanguageManager.GetInstance().GetString("GAUGE_PROPERTIES_BTN_ADVANCED_SEARCH_TEXT");

            dtgridFilters.Columns.Clear();
            // remove button
            this._columnAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnAction.HeaderText = clLanguageManager.GetInstance().GetString("UC_FILTERING_ACTION_TEXT");
            this._columnAction.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this._columnPropertyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnPropertyName.HeaderText = clLanguageManager.GetInstance().GetString("UC_FILTERING_FILTER_NAME_TEXT");
            this._columnPropertyValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnPropertyValue.HeaderText = clLanguageManager.GetInstance().GetString("UC_FILTERING_FILTER_VALUE_TEXT");
            // The value column takes the space left over when the grid resizes.
            this._columnPropertyValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dtgridFilters.Columns.Add(_columnPropertyName);
            dtgridFilters.Columns.Add(_columnPropertyValue);
            dtgridFilters.Columns.Add(_columnAction);
        }
        /// <summary>
        /// Stacks the button strip above the grid and splits the grid width between the columns.
        /// With a width of 674, the action column gets 25, the name column gets (674 - 25) / 2 =
        /// 324 and the value column gets 674 - 25 - 324 = 325. The odd pixel from integer division
        /// goes to the value column. The grid height is whatever remains below the strip and the
        /// vertical spacing.
        /// </summary>
        private void RefreshDisplay()
        {
            this._cmbAddFilter.Size = new Size(ClientRectangle.Width, 25);
            this._cmbAddFilter.Location = new Point(0, 0);

            dtgridFilters.Location = new Point(_cmbAddFilter.Left, _cmbAddFilter.Bottom + clAppearance.VERTICAL_SPACE);
            dtgridFilters.Width = this.ClientRectangle.Width;
            dtgridFilters.Height = this.ClientRectangle.Height - _cmbAddFilter.Height - clAppearance.VERTICAL_SPACE;

            this._columnAction.Width = 25;
            this._columnPropertyName.Width = (dtgridFilters.Width - this._columnAction.Width) / 2;
            this._columnPropertyValue.Width = dtgridFilters.Width - this._columnAction.Width - this._columnPropertyName.Width;
        }
        /// <summary>
        /// Rebuilds the whole menu from the item arrays, asking the model for each property's
        /// current values.
        /// </summary>
        private void SetupContextMenu()
        {
            // Clearing drops the designer's placeholder entry and any items from the previous
            // build, so entries are not duplicated on each opening.
            this.ctmnuFilter.Items.Clear();


            this.ctmnuFilter.Items.Add(new ToolStripLabel("----- " + clLanguageManager.GetInstance().GetString("MNU_ITEM_TOOL_PARAMETERS_TEXT") + " -----"));
            foreach (clAbstractAdvancedSearchItem lAStoolItem in this._advancedSearchItemsTool)
            {
                ToolStripMenuItem lTsToolMenuItem = new ToolStripMenuItem();
                lTsToolMenuItem.Text = lAStoolItem.Name;
                lTsToolMenuItem.Tag = lAStoolItem;
                System.Collections.ArrayList lExistingValues = _model.GetExistingValuesFromPropertyName(lAStoolItem.PropertyName, false, lAStoolItem.DataType, true);
                // ArrayList.Sort uses the default comparer, so every value returned for a property
                // must be comparable with the others.
                lExistingValues.Sort();
                foreach (object lExistingVal in lExistingValues)
                {
                    ToolStripMenuItem lTsSubMenu = new ToolStripMenuItem();
                    // Each submenu entry gets its own clone carrying one value. The template item
                    // in the array stays without a chosen value.
                    clAbstractAdvancedSearchItem lASToolSubItem = lAStoolItem.Clone();
                    lASToolSubItem.PropertyValue = lExistingVal;
                    lTsSubMenu.Text = lASToolSubItem.GetPropertyValueFriendlyName();
                    lTsSubMenu.Tag = lASToolSubItem;
                    lTsSubMenu.Click += new EventHandler(mTsSubItem_Click);

                    lTsToolMenuItem.DropDownItems.Add(lTsSubMenu);
                }
                // A property with no existing values still appears, just without a dropdown.
                this.ctmnuFilter.Items.Add(lTsToolMenuItem);

            }

            // An empty label separates the tool section from the job section.
            this.ctmnuFilter.Items.Add(new ToolStripLabel(""));
            this.ctmnuFilter.Items.Add(new ToolStripLabel("----- " + clLanguageManager.GetInstance().GetString("MNU_ITEM_JOB_PARAMETERS_TEXT") + " -----"));
            
            foreach (clAbstractAdvancedSearchItem lAsJobItem in this._advancedSearchItemsJob)
            {
                ToolStripMenuItem lTsJobMenuItem = new ToolStripMenuItem();
                lTsJobMenuItem.Text = lAsJobItem.Name;
                lTsJobMenuItem.Tag = lAsJobItem;
                System.Collections.ArrayList lExistingValues = _model.GetExistingValuesFromPropertyName(lAsJobItem.PropertyName, false, lAsJobItem.DataType, true);
                lExistingValues.Sort();
                foreach (object lExistingVal in lExistingValues)
                {
                    ToolStripMenuItem lTsSubMenu = new ToolStripMenuItem();
                    clAbstractAdvancedSearchItem lASJobSubItem = lAsJobItem.Clone();
                    lASJobSubItem.PropertyValue = lExistingVal;
                    lTsSubMenu.Text = lASJobSubItem.GetPropertyValueFriendlyName();
                    lTsSubMenu.Tag = lASJobSubItem;
                    lTsSubMenu.Click += new EventHandler(mTsSubItem_Click);

                    lTsJobMenuItem.DropDownItems.Add(lTsSubMenu);
                }
                this.ctmnuFilter.Items.Add(lTsJobMenuItem);
            }
        }
        /// <summary>
        /// Rebuilds the rows from the filter manager, one row per filter in each category.
        /// </summary>
        private void RefreshDataGridViewAccordingToFilterList()
        {
            dtgridFilters.Rows.Clear();
            foreach (string lSearchKey in clAdvancedSearchFiltersManager.GetInstance().GetDefinedFilterCategory())
            {
                List<clAbstractAdvancedSearchItem> lasFilters = clAdvancedSearchFiltersManager.GetInstance().GetDefinedFilterFromKey(lSearchKey);
                foreach (clAbstractAdvancedSearchItem lAs in lasFilters)
                {
                    dtgridFilters.Rows.Add(new object[]{lAs.Name, lAs.GetPropertyValueFriendlyName(), "-"});
                    dtgridFilters.Rows[dtgridFilters.Rows.Count - 1].Cells[this._columnAction.Index].ToolTipText = clLanguageManager.GetInstance().GetString("UC_FILTERING_REMOVE_TEXT");
                    // The row's Tag is the manager's own stored filter, looked up by property name
                    // and value string. This lets removal hand the manager the instance it holds.
                    dtgridFilters.Rows[dtgridFilters.Rows.Count - 1].Tag = clAdvancedSearchFiltersManager.GetInstance().GetFilterFromKeyAndValue(lAs.PropertyName, lAs.PropertyValue.ToString());
                }
            }
        }
        #endregion
        #region Events
        // called from the context menu subitems :
        private void mTsSubItem_Click(object sender, EventArgs e)
        {
            // Reached only from submenu entries, whose Tag is the clone made in SetupContextMenu.
            ToolStripItem lTsItem = sender as ToolStripItem;
            clAbstractAdvancedSearchItem lSearchItem = lTsItem.Tag as clAbstractAdvancedSearchItem;

            // Adds the filter, redraws the grid, then notifies, so observers see the updated
            // filter list.
            clAdvancedSearchFiltersManager.GetInstance().AddFilter(lSearchItem);
            this.RefreshDataGridViewAccordingToFilterList();
            this.NotifyNewFilteredList();
        }
        private void dtgridFilters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks in the name or value cells are ignored. Only the action column removes a
            // filter.
            if (e.ColumnIndex == this._columnAction.Index)
            {
                // remove whatever there is in the row :
                clAbstractAdvancedSearchItem lAsItem = dtgridFilters.Rows[e.RowIndex].Tag as clAbstractAdvancedSearchItem;
                clAdvancedSearchFiltersManager.GetInstance().RemoveFilter(lAsItem);
                this.RefreshDataGridViewAccordingToFilterList();
                this.NotifyNewFilteredList();
            }
        }

        private void cmbAddFilter_Click(object pSender, EventArgs e)
        {
            // Opens the menu just below the button strip. The menu is rebuilt first so its values
            // reflect the model's current data.
            Point lPt = this.PointToScreen(new Point(this._cmbAddFilter.Left, this._cmbAddFilter.Bottom));
            this.SetupContextMenu();
            this.ctmnuFilter.Show(lPt.X, lPt.Y);
        }
        /// <summary>
        /// Layout depends on ClientRectangle, so it is redone on load and on every resize.
        /// </summary>
        private void ucFiltering_Load(object sender, EventArgs e)
        {
            RefreshDisplay();
        }

        private void ucFiltering_SizeChanged(object sender, EventArgs e)
        {
            RefreshDisplay();
        }
        #endregion
        #region IFilteringSubject

        /// <summary>
        /// Null is ignored, but duplicates are not checked, so an observer added twice is notified
        /// twice.
        /// </summary>
        public void AddObserver(IFilteringObserver pObserver)
        {
            if (pObserver != null && _observers != null)
                _observers.Add(pObserver);
        }

        /// <summary>
        /// ArrayList.Remove takes out only the first occurrence of the observer.
        /// </summary>
        public void RemoveObserver(IFilteringObserver pObserver)
        {
            if (pObserver != null && _observers != null)
            {
                if (this._observers.IndexOf(pObserver) >= 0)
                    _observers.Remove(pObserver);
            }
        }

        /// <summary>
        /// For observers that are UserControls owned by another thread, Control.Invoke runs
        /// UpdateAppliedFilters synchronously on that control's thread. Other observers are called
        /// directly on the current thread.
        /// </summary>
        public void NotifyNewFilteredList()
        {
            foreach (IFilteringObserver io in _observers)
            {
                if (io is UserControl)
                {
                    UserControl control = (UserControl)io;
                    if (control.InvokeRequired)
                    {
                        control.Invoke(new delegateUpdateIFilteringObservers(io.UpdateAppliedFilters));
                    }
                    else
                    {
                        io.UpdateAppliedFilters();
                    }

                }
                else
                {
                    io.UpdateAppliedFilters();
                }
            }
        }

        #endregion
        #region IconfigObserver
        /// <summary>
        /// Only a units change is handled. Other change types do nothing here.
        /// </summary>
        public void UpdateDatabaseRequired(CONFIG_CHANGED pChangeType)
        {
            switch (pChangeType)
            {
                case CONFIG_CHANGED.CONFIG_CHANGED_UNITS:
                    // Invoke runs the rebuild on this control's UI thread and blocks the config
                    // caller until it finishes.
                    Invoke(new RefreshMenu(this.RefreshContextMenu));
                    break;
            }
        }
        /// <summary>
        /// Rebuilds the item arrays with the new unit lists before rebuilding the menu from them.
        /// </summary>
        private void RefreshContextMenu()
        {
            this.DefineFilterItems();
            this.SetupContextMenu();
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer container, which owns the context menu, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the grid so users cannot add, delete or resize rows. Cells change only from
        /// code, selection is one full row at a time, and headers are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtgridFilters = new System.Windows.Forms.DataGridView();
            this.ctmnuFilter = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.totoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.titiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dtgridFilters)).BeginInit();
            this.ctmnuFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtgridFilters
            // 
            this.dtgridFilters.AllowUserToAddRows = false;
            this.dtgridFilters.AllowUserToDeleteRows = false;
            this.dtgridFilters.AllowUserToResizeRows = false;
            this.dtgridFilters.BackgroundColor = System.Drawing.Color.White;
            this.dtgridFilters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dtgridFilters.ColumnHeadersHeight = 30;
            this.dtgridFilters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtgridFilters.ColumnHeadersVisible = false;
            this.dtgridFilters.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dtgridFilters.EnableHeadersVisualStyles = false;
            this.dtgridFilters.Location = new System.Drawing.Point(15, 35);
            this.dtgridFilters.MultiSelect = false;
            this.dtgridFilters.Name = "dtgridFilters";
            this.dtgridFilters.RowHeadersVisible = false;
            this.dtgridFilters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgridFilters.Size = new System.Drawing.Size(506, 75);
            this.dtgridFilters.TabIndex = 13;
            this.dtgridFilters.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtgridFilters_CellClick);
            // 
            // ctmnuFilter
            // 
            this.ctmnuFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.totoToolStripMenuItem});
            this.ctmnuFilter.Name = "contextMenuStrip1";
            this.ctmnuFilter.Size = new System.Drawing.Size(106, 26);
            // 
            // totoToolStripMenuItem
            // 
            this.totoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.titiToolStripMenuItem});
            this.totoToolStripMenuItem.Name = "totoToolStripMenuItem";
            this.totoToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.totoToolStripMenuItem.Text = "toto";
            // 
            // titiToolStripMenuItem
            // 
            this.titiToolStripMenuItem.Name = "titiToolStripMenuItem";
            this.titiToolStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.titiToolStripMenuItem.Text = "titi";
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewButtonColumn1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dataGridViewButtonColumn1.HeaderText = "Action";
            this.dataGridViewButtonColumn1.MinimumWidth = 15;
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Text = "Remove";
            this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
            this.dataGridViewButtonColumn1.Width = 15;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.HeaderText = "Filter property";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.HeaderText = "Filter Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // ucFiltering
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtgridFilters);
            this.Name = "ucFiltering";
            this.Size = new System.Drawing.Size(674, 150);
            this.Load += new System.EventHandler(this.ucFiltering_Load);
            this.SizeChanged += new System.EventHandler(this.ucFiltering_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dtgridFilters)).EndInit();
            this.ctmnuFilter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }

}

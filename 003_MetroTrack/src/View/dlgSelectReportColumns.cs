using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TordaVik.Managers;
using MetroTrack.Config;
using MetroTrack.Reports;

namespace MetroTrack.View
{
    /// <summary>
    /// Chooses the columns of each report, in the order they are printed. Checked columns come
    /// first, in their configured order, followed by the other available ones. OK stores the
    /// choices of every report looked at and saves the configuration.
    /// </summary>
    public class dlgSelectReportColumns : Form
    {
        #region Fields
        /// <summary>
        /// One entry per column set; both gauge history reports share one set.
        /// </summary>
        private static readonly REPORT_TYPE[] REPORT_TYPES = { REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS, REPORT_TYPE.REPORT_TYPE_THIS_GAUGE_HISTORY,
            REPORT_TYPE.REPORT_TYPE_CUSTOMER_HISTORY, REPORT_TYPE.REPORT_TYPE_WELL_HISTORY, REPORT_TYPE.REPORT_TYPE_JOB_HISTORY, REPORT_TYPE.REPORT_TYPE_BATTERY };

        private ComboBox cmbboxReport;
        private CheckedListBox chklstColumns;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// The columns behind the list rows, in row order.
        /// </summary>
        private List<clColumn> _items = new List<clColumn>();
        /// <summary>
        /// The choices made so far, by report; reports not looked at are left as configured.
        /// </summary>
        private Dictionary<REPORT_TYPE, ArrayList> _selections = new Dictionary<REPORT_TYPE, ArrayList>();
        private int _currentReport = -1;
        #endregion

        #region Constructor
        public dlgSelectReportColumns()
        {
            InitializeComponent();
            SetStrings();
            SetupGraphics();
            foreach (REPORT_TYPE lType in REPORT_TYPES)
                cmbboxReport.Items.Add(clReport.GetInstance().GetSelectionHeader(lType));
            cmbboxReport.SelectedIndexChanged += new EventHandler(cmbboxReport_SelectedIndexChanged);
            cmbboxReport.SelectedIndex = 0;
        }
        #endregion

        #region Column list helpers
        /// <summary>
        /// Fills pList with the reference columns: first those of pSelected, checked and in its
        /// order, then the others unchecked. A reference column matches a selected one by ID, and
        /// also by property name when pMatchProperty is set. Reference columns not displayed are
        /// not offered.
        /// </summary>
        internal static void FillColumns(CheckedListBox pList, List<clColumn> pItems, ArrayList pSelected, ArrayList pReference, bool pMatchProperty)
        {
            pList.Items.Clear();
            pItems.Clear();
            List<clColumn> lOffered = new List<clColumn>();
            foreach (clColumn lColumn in pReference)
                if (lColumn.Displayed)
                    lOffered.Add(lColumn);

            foreach (clColumn lSelected in pSelected)
            {
                clColumn lMatch = lOffered.Find(c => c.ID == lSelected.ID && (!pMatchProperty || c.PropertyName == lSelected.PropertyName));
                if (lMatch != null && !pItems.Contains(lMatch))
                {
                    pItems.Add(lMatch);
                    pList.Items.Add(lMatch.LongName(), true);
                }
            }
            foreach (clColumn lColumn in lOffered)
            {
                if (!pItems.Contains(lColumn))
                {
                    pItems.Add(lColumn);
                    pList.Items.Add(lColumn.LongName(), false);
                }
            }
        }

        /// <summary>
        /// The checked columns in list order, numbered from 0 by their position.
        /// </summary>
        internal static ArrayList CollectColumns(CheckedListBox pList, List<clColumn> pItems)
        {
            ArrayList lColumns = new ArrayList();
            foreach (int lIndex in pList.CheckedIndices)
            {
                clColumn lColumn = pItems[lIndex];
                lColumn.Position = lColumns.Count;
                lColumns.Add(lColumn);
            }
            return lColumns;
        }
        #endregion

        #region Methods
        private void SetStrings()
        {
            Text = clLanguageManager.GetInstance().GetString("MNU_REPORT_SELECT_COLUMNS_TEXT");
        }

        private void SetupGraphics()
        {
            BackColor = clAppearance.BackColorLevel2;
            clGraphicalSettings.GetInstance().ApplyColors(Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
        }

        private void InitializeComponent()
        {
            cmbboxReport = new ComboBox();
            cmbboxReport.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbboxReport.Location = new Point(12, 12);
            cmbboxReport.Size = new Size(300, 21);

            chklstColumns = new CheckedListBox();
            chklstColumns.CheckOnClick = true;
            chklstColumns.Location = new Point(12, 45);
            chklstColumns.Size = new Size(300, 380);

            btnOK = clMessageBox.NewButton("OK_TEXT", DialogResult.OK);
            btnOK.Location = new Point(12, 437);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel = clMessageBox.NewButton("CANCEL_TEXT", DialogResult.Cancel);
            btnCancel.Location = new Point(194, 437);

            ClientSize = new Size(324, 494);
            Controls.AddRange(new Control[] { cmbboxReport, chklstColumns, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            clMessageBox.SetFixedDialog(this);
        }

        /// <summary>
        /// Keeps the choice shown for the current report before another is shown or saved.
        /// </summary>
        private void KeepCurrentSelection()
        {
            if (_currentReport >= 0)
                _selections[REPORT_TYPES[_currentReport]] = CollectColumns(chklstColumns, _items);
        }
        #endregion

        #region Events
        private void cmbboxReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeepCurrentSelection();
            _currentReport = cmbboxReport.SelectedIndex;
            REPORT_TYPE lType = REPORT_TYPES[_currentReport];
            ArrayList lSelected;
            if (!_selections.TryGetValue(lType, out lSelected))
                lSelected = clReport.GetInstance().GetConfiguration(lType);
            FillColumns(chklstColumns, _items, lSelected, clReport.GetInstance().GetReferenceColumns(lType), false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            KeepCurrentSelection();
            foreach (KeyValuePair<REPORT_TYPE, ArrayList> lSelection in _selections)
                clReport.GetInstance().UpdateConfiguration(lSelection.Value, lSelection.Key);
            clConfig.GetInstance().Save();
        }
        #endregion
    }
}

/*
 * Drives the configuration dialogs of the main window through queued answers that fill in private
 * controls and press OK. Each test then reloads clConfig from its saved file to check what was
 * stored, and restores the changed settings in a finally block. Field and MenuItem are also used
 * by the other window tests.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MetroTrack;
using MetroTrack.Config;
using MetroTrack.DAL;
using MetroTrack.Data;
using MetroTrack.View;
using global::TordaVik.GaugeStructure;
using Xunit;

namespace Tests.MetroTrack
{
    public class ConfigurationTests
    {
        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null and
        /// throw, and a wrong T throws InvalidCastException.
        /// </summary>
        internal static T Field<T>(object pOwner, string pName)
        {
            return (T)pOwner.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pOwner);
        }

        /// <summary>
        /// Menus are found by their translated text, so the lookup depends on which strings the
        /// language manager holds. First throws when no item matches.
        /// </summary>
        internal static ToolStripMenuItem MenuItem(frmMetroTrack pWindow, string pMenuKey, string pItemKey)
        {
            string lMenu = global::TordaVik.Managers.clLanguageManager.GetInstance().GetString(pMenuKey);
            string lItem = global::TordaVik.Managers.clLanguageManager.GetInstance().GetString(pItemKey);
            MenuStrip lStrip = Field<MenuStrip>(pWindow, "mainMenu");
            return lStrip.Items.OfType<ToolStripMenuItem>().First(m => m.Text == lMenu)
                .DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == lItem);
        }

        /// <summary>
        /// Seeds a new folder with one saved tool record, so a window pointed at it lists only that
        /// serial.
        /// </summary>
        private static string Seed(long pSerialNumber)
        {
            string lFolder = clMainWindowHarness.NewFolder();
            clDataAccessLayer lRecords = new clDataAccessLayer(lFolder);
            Assert.True(lRecords.AddElement(new clToolRecord { SerialNumber = pSerialNumber }));
            Assert.True(lRecords.Save());
            return lFolder;
        }

        [Fact]
        public void SystemSetupReloadsTheRecordsFromTheNewFolderAndKeepsBackupAndEtirhDays()
        {
            string lOther = Seed(4242), lBackup = Path.Combine(clMainWindowHarness.NewFolder(), "bk");
            clMainWindowHarness.Run(clMainWindowHarness.NewFolder(), lWindow =>
            {
                // Backup is off in memory and the last backup is two days old, so switching it on
                // in the dialog makes a backup due at once.
                clConfig.GetInstance().BackupConfig.Enabled = false;
                clConfig.GetInstance().BackupConfig.LastBackup = DateTime.Now.AddDays(-2);
                clMainWindowHarness.Answers.Enqueue(f =>
                {
                    Field<TextBox>(f, "txtBoxDatabasePathValue").Text = lOther;
                    Field<CheckBox>(f, "chkBoxEnableBackup").Checked = true;
                    Field<TextBox>(f, "txtBoxBackupPathValue").Text = lBackup;
                    // Today plus 3.25 hours is 03:15, which is checked below as BackupTime.
                    Field<DateTimePicker>(f, "dtPicker").Value = DateTime.Today.AddHours(3.25);
                    Field<TextBox>(f, "txtBoxETIRHWarningValue").Text = "100";
                    Field<TextBox>(f, "txtBoxETIRHErrorValue").Text = "200";
                    Field<Button>(f, "btnOK").PerformClick();
                });
                MenuItem(lWindow, "MENU_CONFIGURATION_TEXT", "MENU_CONFIGURATION_SYSTEM_TEXT").PerformClick();
                ComboBox lGauges = Field<ComboBox>(Field<ucGaugeSettings>(lWindow, "_gaugeSettings"), "cmbBoxGaugeList");
                // Only 4242 listed shows that the records were reloaded from lOther and not kept
                // from the window's own folder.
                Assert.Equal(new object[] { "4242" }, lGauges.Items.Cast<object>().ToArray());
            });
            try
            {
                // Loading from file shows that the dialog's values were saved, not only set in
                // memory.
                clConfig.GetInstance().Load();
                Assert.Equal(lOther, clConfig.GetInstance().DatabasePath);
                Assert.True(clConfig.GetInstance().BackupConfig.Enabled);
                Assert.Equal(TimeSpan.FromHours(3.25), clConfig.GetInstance().BackupConfig.BackupTime);
                Assert.Equal(new[] { 100, 200 }, new[] { clConfig.GetInstance().EtirhWarningValue, clConfig.GetInstance().EtirhErrorValue });
                // Switching the backup on with the last backup two days old backs up at once.
                Assert.True(File.Exists(Path.Combine(lBackup, DateTime.Now.ToString("yyyy_MM_dd"), "Tools.mtt")));
            }
            finally
            {
                // The values are saved back, so later loads in other tests do not pick up this
                // test's values.
                clConfig.GetInstance().BackupConfig.Enabled = false;
                clConfig.GetInstance().EtirhWarningValue = 300;
                clConfig.GetInstance().EtirhErrorValue = 600;
                clConfig.GetInstance().Save();
            }
        }

        /// <summary>
        /// Settings saved under one culture load under another; the settings after the last
        /// backup's date are kept.
        /// </summary>
        [Fact]
        public void SettingsSavedUnderOneCultureLoadUnderAnother()
        {
            // The thread culture and printer name are kept so the finally block can restore both.
            CultureInfo lCulture = Thread.CurrentThread.CurrentCulture;
            string lPrinter = clConfig.GetInstance().ReportConfig.PrinterName;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                clConfig.GetInstance().BackupConfig.LastBackup = new DateTime(2026, 1, 13, 15, 0, 0);
                clConfig.GetInstance().ReportConfig.PrinterName = "P1";
                clConfig.GetInstance().Save();
                // fr-FR writes dates day first and decimals with a comma, so a load that read
                // values in the current culture could misread the en-US file.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                // The in-memory name is changed so that only a successful load can bring back
                // "P1".
                clConfig.GetInstance().ReportConfig.PrinterName = "x";
                Assert.True(clConfig.GetInstance().Load());
                Assert.Equal("P1", clConfig.GetInstance().ReportConfig.PrinterName);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = lCulture;
                clConfig.GetInstance().ReportConfig.PrinterName = lPrinter;
                clConfig.GetInstance().Save();
            }
        }

        [Fact]
        public void UnitsSetupChangesAndSavesTheConfiguredUnits()
        {
            clMainWindowHarness.Run(clMainWindowHarness.NewFolder(), lWindow =>
            {
                // Pressure is set to bar before the dialog opens, so choosing psia is a real
                // change.
                clConfig.GetInstance().SetPressureUnits(new clUnitRecord(teMainUnit.U_PRESSURE, 1.0, 0.0, "bar"));
                clMainWindowHarness.Answers.Enqueue(f =>
                {
                    // The first unit combo is the pressure one.
                    ComboBox lPressure = Field<ComboBox[]>(f, "_unitCombos")[0];
                    lPressure.SelectedIndex = lPressure.Items.IndexOf("psia");
                    Field<Button>(f, "btnOK").PerformClick();
                });
                MenuItem(lWindow, "MENU_CONFIGURATION_TEXT", "MENU_CONFIGURATION_UNITS_TEXT").PerformClick();
            });
            try
            {
                // Resetting to bar in memory means the psia checked below can come only from the
                // saved file.
                clConfig.GetInstance().SetPressureUnits(new clUnitRecord(teMainUnit.U_PRESSURE, 1.0, 0.0, "bar"));
                clConfig.GetInstance().Load();
                Assert.Equal("psia", clConfig.GetInstance().GetPressureUnits().Name);
                // 14.5038 is the number of psi in one bar.
                Assert.Equal(14.5038, clConfig.GetInstance().GetPressureUnits().Ca);
            }
            finally
            {
                clConfig.GetInstance().SetPressureUnits(new clUnitRecord(teMainUnit.U_PRESSURE, 1.0, 0.0, "bar"));
                clConfig.GetInstance().Save();
            }
        }

        [Fact]
        public void ADefinedCustomFieldCanBeChosenAsTheOnlyGaugeListColumn()
        {
            // A clone of the columns list is kept because the dialog changes the config's list,
            // and the finally block puts the clone back.
            object lSavedColumns = clConfig.GetInstance().MainDisplayConfig.GaugeListColumns.Clone();
            clMainWindowHarness.Run(clMainWindowHarness.NewFolder(), lWindow =>
            {
                clMainWindowHarness.Answers.Enqueue(f =>
                {
                    // Row 0 is custom field 0: cell 1 defines it and cell 2 names it "Rig". The
                    // finally block clears Defined on that same field.
                    DataGridView lTool = Field<DataGridView>(f, "dtgridviewTool");
                    lTool.Rows[0].Cells[1].Value = true;
                    lTool.Rows[0].Cells[2].Value = "Rig";
                    Field<Button>(f, "btnOK").PerformClick();
                });
                MenuItem(lWindow, "MENU_CONFIGURATION_TEXT", "MNU_EDIT_CUSTOM_FIELDS_TEXT").PerformClick();
                clMainWindowHarness.Answers.Enqueue(f =>
                {
                    CheckedListBox lColumns = Field<CheckedListBox>(f, "chklstGaugeColumns");
                    // Every column except "Rig" is unchecked, so "Rig" is left as the only column.
                    for (int i = 0; i < lColumns.Items.Count; i++)
                        lColumns.SetItemChecked(i, (string)lColumns.Items[i] == "Rig");
                    Field<Button>(f, "btnOK").PerformClick();
                });
                MenuItem(lWindow, "MENU_CONFIGURATION_TEXT", "MNU_MAIN_SELECT_COLUMNS_TEXT").PerformClick();
                DataGridView lList = Field<DataGridView>(Field<ucGaugeDisplay>(lWindow, "_gaugeDisplay"), "dataGridView1");
                // Only visible columns count, so the grid may keep hidden ones.
                Assert.Equal(new[] { "Rig" }, lList.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray());
            });
            // Reloading from file shows that the custom field's name was saved.
            clConfig.GetInstance().Load();
            try { Assert.Equal("Rig", ((clCustomField)clConfig.GetInstance().CustomFieldsTool.CustomFields[0]).Name); }
            finally
            {
                ((clCustomField)clConfig.GetInstance().CustomFieldsTool.CustomFields[0]).Defined = false;
                // The clone goes back and is saved together with the undefined field, so later
                // tests start without the "Rig" column.
                clConfig.GetInstance().MainDisplayConfig.GaugeListColumns = (System.Collections.ArrayList)lSavedColumns;
                clConfig.GetInstance().Save();
            }
        }
    }
}

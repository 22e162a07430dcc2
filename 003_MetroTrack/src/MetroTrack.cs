/*
 * Main window that wires the program together and relays events between its parts. The constructor
 * reads language and settings, builds the model, report data manager and controller, starts two
 * TCP proxy servers, and builds the menus and tab pages in code. The servers hand incoming bytes
 * to DataReceived, which passes them to the controller. The model, debugger and config report
 * changes through observer callbacks, and the model callbacks are marshalled to the UI thread with
 * Invoke. A one-shot timer runs an empty search after startup, and closing the form runs CleanUp
 * to save the config, stop the servers and detach every observer this form registered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using TordaVik.Managers;
using TordaVik.Debugger;
using TordaVik.Security;
using TordaVik.MetrowinProxy.TCP;
using TordaVik.UC;
using TordaVik.Utils;

using MetroTrack.Model;
using MetroTrack.Interfaces;
using MetroTrack.Controler;
using MetroTrack.Backup;
using MetroTrack.View;
using MetroTrack.View.Maintenance;
using MetroTrack.Config;
using MetroTrack.Data;
using MetroTrack.Reports;

namespace MetroTrack
{
   [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
   public partial class frmMetroTrack : Form, IModelObserver, IDebuggerObserver, ITCPServerObserver, IMainView, IConfigObserver
   {
      /// <summary>
      /// The whole setup sits in one try block, so an exception stops construction partway, shows
      /// its text, and leaves later fields null. CleanUp and Timer_Callback check for null for this
      /// reason.
      /// </summary>
      public frmMetroTrack()
      {
         try
         {
            // Normal mode matches the maintenance menu being hidden in SetupMenu and the unchecked
            // context-menu item.
            _currentMode = APPLICATION_MODE.APPLICATION_MODE_NORMAL;
            // The ini file must be initialized before the language lookup below reads its current
            // section.
            clIniFile.GetInstance().Initialize(clIniFile.GetInstance().GetMetroWinIniPath());

            // The language manager is loaded from the assembly's embedded resources before any
            // localized string is requested.
            clLanguageManager.GetInstance().Initialize((new ResourceManager("MetroTrack.MetroTrack", typeof(frmMetroTrack).Assembly)));

            // A non-empty language in the ini section takes priority. For example, "fr" there is
            // applied now and also written into the saved config. An empty value falls back to the
            // language stored in the config.
            string lLanguageFromMetrowin = clIniFile.GetInstance().IniReadValue(clIniFile.GetInstance().GetCurrentMetrowinSection(), "Language");

            if (lLanguageFromMetrowin != string.Empty)
               clLanguageManager.GetInstance().SetLanguage(lLanguageFromMetrowin);

            // The config must be loaded before Language, DatabasePath or MetrowinPath are read or
            // overwritten.
            clConfig.GetInstance().Load();
            if (lLanguageFromMetrowin != string.Empty)
            {
               clConfig.GetInstance().Language = lLanguageFromMetrowin;
               // Saving right away keeps the stored language in step with the ini value.
               clConfig.GetInstance().Save();
            }
            else
               clLanguageManager.GetInstance().SetLanguage(clConfig.GetInstance().Language);

            // InitializeComponent must run before SetupMainForm, which adds items and controls to
            // mainMenu and splitContainer1.
            InitializeComponent();

            // The model opens the configured database and receives this form as its second
            // argument. It is then registered for config changes, and the cast throws if the model
            // does not implement IConfigObserver.
            mModel = new clModel(clConfig.GetInstance().DatabasePath, this);
            clConfig.GetInstance().AddObserver((IConfigObserver)mModel);

            // The report manager and controller both wrap the same model instance, so all views
            // and reports share one data set.
            mReportDataManager = new clReportDataManager(mModel);

            mControler = new clControler(mModel, mReportDataManager);

            // Each server is fetched by its port constant. Both report back to this form, and
            // DataReceived tells them apart by the sender port.
            _metrowinProxyServerData = clMetrowinTCPProxy.GetInstance().GetServer(clMetrowinTCPProxy.SOCKET_PORT_DATA);
            _metrowinProxyServerConfiguration = clMetrowinTCPProxy.GetInstance().GetServer(clMetrowinTCPProxy.SOCKET_PORT_CONFIG);

            _metrowinProxyServerData.AddObserver(this);
            _metrowinProxyServerConfiguration.AddObserver(this);

            // mControler is already assigned at this point, so DataReceived can route data to it
            // as soon as a server starts.
            _metrowinProxyServerData.Start();
            _metrowinProxyServerConfiguration.Start();

            // Create binds the backup manager to the model, and Initialize runs after it.
            clBackupManager.GetInstance().Create(mModel);
            clBackupManager.GetInstance().Initialize();

            // SetupMainForm creates _gaugeSettings, so it must run before that control is
            // registered as a config observer below.
            SetupMainForm();

            (mModel as IModelSubject).AddObserver(this);

            clDebugger.GetInstance().AddObserver(this);

            clConfig.GetInstance().AddObserver(this);
            clConfig.GetInstance().AddObserver(_gaugeSettings);

            // The result is not used, and the method can show dialogs while the form is still
            // being constructed.
            EnableMetroTrackIntoMWFile();

            // A due time of 1000 ms with an infinite period fires once on a thread-pool thread.
            // Keeping the timer in a field keeps it referenced until then.
            _timerInitMMI = new System.Threading.Timer(Timer_Callback, "MMI Init", 1000, Timeout.Infinite);
         }
         catch (Exception lEx)
         {
            // Any startup failure is only reported, and the form still opens with whatever parts
            // were built.
            MessageBox.Show(lEx.ToString());
         }
      }

      #region Private methods
      /// <summary>
      /// Lower bound in pixels for tab width. RefreshButtons and SetupControls never set ItemSize
      /// narrower than this.
      /// </summary>
      private const int MIN_TAB_TEXT_WIDTH = 300;
      /// <summary>
      /// Fixed tab height in pixels, used for ItemSize.
      /// </summary>
      private const int MIN_TAB_TEXT_HEIGHT = 30;

      private IControler mControler;
      private IModel mModel;
      private IReportDataManager mReportDataManager;
      /// <summary>
      /// Toggled only by SwitchMaintenanceModeState.
      /// </summary>
      private APPLICATION_MODE _currentMode;
      #region Menus
      /// <summary>
      /// Kept as a field so SwitchMaintenanceModeState can show or hide it.
      /// </summary>
      private ToolStripMenuItem mItemMaintenance;
      #endregion
      #region Tabs & pages
      /// <summary>
      /// Fills Panel1 of the split container. It is also a config observer, so CleanUp must detach
      /// it.
      /// </summary>
      private ucGaugeSettings _gaugeSettings;
      /// <summary>
      /// Hosted in the job tab page.
      /// </summary>
      private ucJobDisplay _jobDisplay;
      /// <summary>
      /// Hosted in the gauge tab page.
      /// </summary>
      private ucGaugeDisplay _gaugeDisplay;
      #endregion

      //Servers
      private clMetrowinTCPProxyServer _metrowinProxyServerData;
      /// <summary>
      /// Server on the config port. The data-port server is in the field above.
      /// </summary>
      private clMetrowinTCPProxyServer _metrowinProxyServerConfiguration;
      /// <summary>
      /// Created in SetupControls and resized by RefreshDisplay. RefreshButtons changes its
      /// ItemSize.
      /// </summary>
      private CustomTabControl _tabControl;
      /// <summary>
      /// Tab page that holds _gaugeDisplay.
      /// </summary>
      private TabPage _gaugePage;
      /// <summary>
      /// Tab page that holds _jobDisplay. Its Text is set by RefreshButtons.
      /// </summary>
      private TabPage _jobPage;
      /// <summary>
      /// Holds the one-shot startup search timer.
      /// </summary>
      private System.Threading.Timer _timerInitMMI;

      /// <summary>
      /// Colors are applied to the existing controls in SetupGraphics before SetupControls adds the
      /// gauge settings and tab control, so those later controls only get the colors set on them
      /// directly.
      /// </summary>
      private void SetupMainForm()
      {
         SetupMenu();
         SetupGraphics();
         SetupControls();

         // The designer buttons in Panel2 stay hidden, and the tab control added in SetupControls
         // takes their place visually.
         btnGaugeList.Visible = false;
         btnJobList.Visible = false;
      }

      /// <summary>
      /// Looks for the Metrowin.opt file and makes sure it has an MTT entry. It tries, in order,
      /// the folder of this executable, a fixed folder under Program Files, the path taken from a
      /// registry command line, and finally a file the user picks. The path it finds is stored in
      /// the config, or an empty string if none is found. It always returns true.
      /// </summary>
      private bool EnableMetroTrackIntoMWFile()
      {
         clMWOptReader lOptReader = new clMWOptReader();
         // The previously configured file is read first. The search below still runs, and its
         // result replaces MetrowinPath at the end.
         if (clConfig.GetInstance().MetrowinPath != string.Empty && File.Exists(clConfig.GetInstance().MetrowinPath))
            lOptReader.Load(clConfig.GetInstance().MetrowinPath);

         string lFullPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Metrowin.opt");
         if (File.Exists(lFullPath))
            lOptReader.Load(lFullPath);
         else
         {
            // Second candidate: a fixed subfolder of the Program Files folder.
            lFullPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Metrolog\\Metrowin\\Metrowin.opt");
            if (File.Exists(lFullPath))
               lOptReader.Load(lFullPath);
            else
            {
               // The path is reset so that a failed registry lookup reaches the File.Exists check
               // below with an empty string. File.Exists returns false for an empty string.
               lFullPath = string.Empty;
               string lRegistryPathOfMetrowinExe = "HKEY_CLASSES_ROOT\\CLSID\\{70529682-7A87-11D2-9A44-444553540000}\\LocalServer32";
               // Reads the default value of the COM LocalServer32 key. Registry.GetValue returns
               // null when the key is absent and string.Empty when the value is absent.
               string lValue = (string) Microsoft.Win32.Registry.GetValue(lRegistryPathOfMetrowinExe, string.Empty, string.Empty);  
               int lAutomatizationPosition = 0;
               // IndexOf returns -1 when the switch is missing. The check below needs a position
               // above 0, so there must be text before "/Automation".
               if (lValue != null)
                  lAutomatizationPosition = lValue.IndexOf("/Automation");
               
               if(lAutomatizationPosition > 0)
               {
                  // Keeps the command line up to the switch and turns the executable name into the
                  // .opt name in the same folder.
                  lFullPath = lValue.Substring(0, lAutomatizationPosition);
                  lFullPath = lFullPath.Replace(".exe", ".opt");
               }

               if (File.Exists(lFullPath)) 
                  lOptReader.Load(lFullPath);
               else
               {
                  lFullPath = string.Empty;
                  MessageBox.Show(clLanguageManager.GetInstance().GetString("FIND_METROWIN_PATH_TEXT"),
                     clLanguageManager.GetInstance().GetString("FIND_METROWIN_PATH_CAPTION"),
                     MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                  // Last resort: the user picks Metrowin.exe, and the .opt file is looked for
                  // beside it. Cancelling leaves lFullPath empty.
                  OpenFileDialog lOpenFile = new OpenFileDialog();
                  // InitialDirectory is given the executable's file path, not its folder.
                  lOpenFile.InitialDirectory = Application.ExecutablePath;
                  lOpenFile.Multiselect = false;
                  lOpenFile.Filter = "Metrowin application|Metrowin.exe";
                  if (lOpenFile.ShowDialog() == DialogResult.OK)
                  {
                     lFullPath = Path.Combine(Path.GetDirectoryName(lOpenFile.FileName), "Metrowin.opt");
                     if (File.Exists(lFullPath))
                        lOptReader.Load(lFullPath);
                     else
                     {
                        // A chosen folder without the .opt file also ends with an empty path after
                        // the error message.
                        lFullPath = string.Empty;
                        MessageBox.Show(clLanguageManager.GetInstance().GetString("FIND_METROWIN_PATH_ERROR_TEXT"), clLanguageManager.GetInstance().GetString("ERROR_TEXT"),
                        MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                     }
                  }
               }
            }
         }

         // The config keeps the path that was found, or an empty string when nothing was found.
         clConfig.GetInstance().MetrowinPath = lFullPath;

         if (lFullPath != string.Empty)
         {
            // The file is rewritten only when the reader reports no MTT entry. An existing entry
            // leaves the file untouched.
            if (!lOptReader.HasMTT())
            {
               lOptReader.AddMTT();
               lOptReader.Save(lFullPath);
            }
         }

         return true;
      }

      /// <summary>
      /// Places the gauge settings control in Panel1, and a two-page tab control in Panel2 that
      /// holds the gauge list and job list displays. Tab width is measured from the localized
      /// titles before the pages are added.
      /// </summary>
      private void SetupControls()
      {
         _gaugeSettings = new ucGaugeSettings(mModel, mControler);
         _gaugeSettings.Dock = DockStyle.Fill;
         _gaugeSettings.BackColor = clAppearance.BackColorLevel1;
         splitContainer1.Panel1.Controls.Add(_gaugeSettings);
         splitContainer1.BackColor = clAppearance.BackColorLevel1;

         // The titles are listed in page order, gauge first and then job, and passed to
         // SetupGraphics on the tab control.
         string[] lTitles = new string[2];
         lTitles[0] = clLanguageManager.GetInstance().GetString("GAUGE_PROPERTIES_LBL_GAUGE_LIST_TEXT");
         lTitles[1] = clLanguageManager.GetInstance().GetString("JOB_LIST_TEXT");

         _tabControl = new CustomTabControl();
         _tabControl.SizeMode = TabSizeMode.Fixed;

         // The Graphics object is only used to measure text in the small font, and it is disposed
         // right after.
         Graphics lGraphics = this.CreateGraphics();
         int lTabMaxXSize = MIN_TAB_TEXT_WIDTH;

         foreach(string lTitle in lTitles)
         {
            // The width is the larger of MIN_TAB_TEXT_WIDTH and the widest title, rounded up. For
            // example, titles measuring 180.3 and 340.6 pixels give 341.
            lTabMaxXSize = (int)Math.Max(lTabMaxXSize, Math.Ceiling(lGraphics.MeasureString(lTitle, clGraphicalSettings.GetInstance().FontTextSmall).Width));
         }
         lGraphics.Dispose();

         // Fixed size mode makes every tab use this one width and the 30-pixel height.
         _tabControl.ItemSize = new Size(lTabMaxXSize, MIN_TAB_TEXT_HEIGHT);

         _gaugePage = new TabPage();
         _jobPage = new TabPage();
         _tabControl.TabPages.Add(_gaugePage);
         _tabControl.TabPages.Add(_jobPage);

         _tabControl.SetupGraphics(clAppearance.BackColorLevel3, clAppearance.BackColorLevel1, clAppearance.BackColorLevel2,
            clAppearance.TitleColor, clGraphicalSettings.GetInstance().FontTextSmall, lTitles);

         splitContainer1.Panel2.Controls.Add(_tabControl); 

         _jobDisplay = new ucJobDisplay(mModel, mControler);
         _jobDisplay.Dock = DockStyle.Fill;

         _gaugeDisplay = new ucGaugeDisplay(mModel, mControler);
         _gaugeDisplay.Dock = DockStyle.Fill;

         _jobPage.Controls.Add(_jobDisplay);
         _gaugePage.Controls.Add(_gaugeDisplay);
      }

      /// <summary>
      /// Sets the localized window title as "&lt;product text&gt; : &lt;caption text&gt;" and
      /// applies the level colors to the controls that already exist. The menu strip then gets the
      /// column-header color.
      /// </summary>
      private void SetupGraphics()
      {
         this.Text = clLanguageManager.GetInstance().GetString("METROTRACK_TEXT") + " : " + clLanguageManager.GetInstance().GetString("MAIN_CAPTION_TEXT");

         this.BackColor = clAppearance.BackColorLevel1;
         clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel1, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3,
            clAppearance.TitleColor);

         mainMenu.BackColor = clGraphicalSettings.GetInstance().BackColorColumnHeader;
      }

      /// <summary>
      /// Runs once on a thread-pool thread. An empty search string makes the model produce a search
      /// result, which returns through SearchResultUpdated and is then invoked on the UI thread.
      /// </summary>
      private void Timer_Callback(object pArgs)
      {
         // This guards against a constructor that failed before the model was created.
         if (mModel != null)
            mModel.SearchFromString(string.Empty);
      }

      /// <summary>
      /// Insets the tab control inside Panel2 by the spacing constants on each side. At designer
      /// size Panel2 is 786 − 320 − 1 = 465 pixels high, so the tab control is 465 − 2 ×
      /// VERTICAL_SPACE high.
      /// </summary>
      private void RefreshDisplay()
      {
         _tabControl.Size = new Size(splitContainer1.Panel2.ClientRectangle.Width - 2 * clAppearance.HORIZONTAL_SPACE,
            splitContainer1.Panel2.ClientRectangle.Height - 2 * clAppearance.VERTICAL_SPACE);

         _tabControl.Location = new Point(clAppearance.HORIZONTAL_SPACE, clAppearance.VERTICAL_SPACE);
      }

      /// <summary>
      /// Builds the File, Report, Configuration, Help and Maintenance menus in code. Texts come
      /// from the language manager, and every item gets the debug font and the common fore color.
      /// Most items delegate to the controller, and the Maintenance menu starts hidden.
      /// </summary>
      private void SetupMenu()
      {
         #region File Menu
         /// Create "Save" menu item
         ToolStripMenuItem lMenuItemSave = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_FILE_SAVE_TEXT"));
         // Saving goes through the controller, not directly to the model.
         lMenuItemSave.Click += new EventHandler((object sender, EventArgs e) =>
         {
            mControler.SaveData();
         });

         /// Create "Export database" menu item
         ToolStripMenuItem lMenuItemExport = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_FILE_EXPORT_TEXT"));
         lMenuItemExport.Click += new EventHandler((object sender, EventArgs e) =>
         {
            ExportDatabasesCallBack();
         });

         /// Create "Import database" menu item
         ToolStripMenuItem lMenuItemImportDatabase = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_FILE_IMPORT_TEXT"));
         lMenuItemImportDatabase.Click += new EventHandler((object sender, EventArgs e) =>
         {
            ImportDatabasesCallBack();
         });

         /// Create "Import legacy Metrowin records" menu item
         ToolStripMenuItem lMenuItemImportExistingRecords = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_FILE_IMPORT_METROWIN_RECORDS_TEXT"));
         // These two handlers read the Shift and Ctrl keys at click time to choose the import
         // options.
         lMenuItemImportExistingRecords.Click += new EventHandler(Menu_ImportMetrowinFile_Click);

         /// Create "Import legacy Metrowin records from folder" menu item
         ToolStripMenuItem lMenuItemImportExistingRecordsFromFolder = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_FILE_FOLDER_IMPORT_METROWIN_RECORDS_TEXT"));
         lMenuItemImportExistingRecordsFromFolder.Click += new EventHandler(Menu_ImportMetrowinFileFolder_Click);

         /// Create "Quit" menu item
         ToolStripMenuItem lMenuItemExit = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_FILE_QUIT_TEXT"));
         lMenuItemExit.Click += new EventHandler((object sender, EventArgs e) =>
         {
            this.Close();
         });

         /// Create "File" menu and add each item inside it
         ToolStripMenuItem lMenuitemFile = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_FILE_TEXT"));
         lMenuitemFile.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemExport.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemImportDatabase.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemImportExistingRecords.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemImportExistingRecordsFromFolder.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemSave.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemExit.Font = clGraphicalSettings.GetInstance().FontDebug;

         lMenuitemFile.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemExport.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemImportDatabase.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemImportExistingRecords.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemImportExistingRecordsFromFolder.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemSave.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemExit.ForeColor = clGraphicalSettings.GetInstance().ForeColor;

         ToolStripSeparator lSeparator = new ToolStripSeparator();
         ToolStripSeparator lSeparator2 = new ToolStripSeparator();
         ToolStripSeparator lSeparator3 = new ToolStripSeparator();

         // The separators split the drop-down into three groups: save, database export/import, and
         // record import, with Quit at the end.
         lMenuitemFile.DropDownItems.AddRange(new ToolStripItem[] { lMenuItemSave, lSeparator, lMenuItemExport, lMenuItemImportDatabase,
            lSeparator2, lMenuItemImportExistingRecords, lMenuItemImportExistingRecordsFromFolder, lSeparator3, lMenuItemExit });
          #endregion
          #region Report Menu
         ToolStripMenuItem lMenuItemReportGaugesStatus = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_REPORT_GAUGES_STATUS_TEXT"));
         lMenuItemReportGaugesStatus.Click += new EventHandler((object sender, EventArgs e) =>
         {
            // Each report entry asks the controller for a report of one REPORT_TYPE.
            mControler.GetReport(REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS);
         });

         ToolStripMenuItem lMenuItemGaugeHistory = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_REPORT_GAUGE_HISTORY_TEXT"));
         lMenuItemGaugeHistory.Click += new EventHandler((object sender, EventArgs e) =>
         {
            mControler.GetReport(REPORT_TYPE.REPORT_TYPE_THIS_GAUGE_HISTORY);
         });

         ToolStripMenuItem lMenuItemAllGaugesHistory = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_REPORT_ALL_GAUGE_HISTORY_TEXT"));
         lMenuItemAllGaugesHistory.Click += new EventHandler((object sender, EventArgs e) =>
         {
            mControler.GetReport(REPORT_TYPE.REPORT_TYPE_GAUGES_HISTORY);
         });

         ToolStripMenuItem lMenuItemCustomerHistory = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_REPORT_CUSTOMER_HISTORY_TEXT"));
         lMenuItemCustomerHistory.Click += new EventHandler((object sender, EventArgs e) =>
         {
            mControler.GetReport(REPORT_TYPE.REPORT_TYPE_CUSTOMER_HISTORY);
         });

         ToolStripMenuItem lMenuItemWellHistory = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_REPORT_WELL_HISTORY_TEXT"));
         lMenuItemWellHistory.Click += new EventHandler((object sender, EventArgs e) =>
         {
            mControler.GetReport(REPORT_TYPE.REPORT_TYPE_WELL_HISTORY);
         });

         ToolStripMenuItem lMenuItemJobHistory = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_REPORT_JOB_HISTORY_TEXT"));
         lMenuItemJobHistory.Click += new EventHandler((object sender, EventArgs e) => 
         {
            mControler.GetReport(REPORT_TYPE.REPORT_TYPE_JOB_HISTORY);
         });

         ToolStripMenuItem lMenuItemBattery = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_REPORT_BATTERY_TEXT"));
         lMenuItemBattery.Click += new EventHandler((object sender, EventArgs e) => 
         {
            mControler.GetReport(REPORT_TYPE.REPORT_TYPE_BATTERY);
         });

         ToolStripMenuItem lMenuItemDoAReport = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_REPORT_TEXT"));
         lMenuItemReportGaugesStatus.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemGaugeHistory.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemAllGaugesHistory.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemCustomerHistory.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemWellHistory.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemJobHistory.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemBattery.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemDoAReport.Font = clGraphicalSettings.GetInstance().FontDebug;

         lMenuItemReportGaugesStatus.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemGaugeHistory.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemAllGaugesHistory.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemCustomerHistory.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemWellHistory.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemJobHistory.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemBattery.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemDoAReport.ForeColor = clGraphicalSettings.GetInstance().ForeColor;

         lMenuItemDoAReport.DropDownItems.AddRange(new ToolStripItem[] { lMenuItemReportGaugesStatus, lMenuItemGaugeHistory, lMenuItemAllGaugesHistory, lMenuItemCustomerHistory, lMenuItemWellHistory, lMenuItemJobHistory });
         #endregion
         #region Configuration Menu
         ToolStripMenuItem lMenuItemConfigurationSystem = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_CONFIGURATION_SYSTEM_TEXT"));
         lMenuItemConfigurationSystem.Click += new EventHandler((object sender, EventArgs e) =>
         {
            // Each configuration entry opens the controller's configuration window for one
            // CONFIGURATION_WINDOW value.
            mControler.DisplayConfigurationWindow(CONFIGURATION_WINDOW.CONFIGURATION_WINDOW_SYSTEM);
         });

         ToolStripMenuItem lMenuItemConfigurationUnits = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_CONFIGURATION_UNITS_TEXT"));
         lMenuItemConfigurationUnits.Click += new EventHandler((object sender, EventArgs e) => 
         {
            mControler.DisplayConfigurationWindow(CONFIGURATION_WINDOW.CONFIGURATION_WINDOW_UNITS);
         });

         ToolStripMenuItem lMenuItemConfigurationReport = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_CONFIGURATION_REPORT_TEXT"));
         lMenuItemConfigurationReport.Click += new EventHandler((object sender, EventArgs e) =>
         {
            mControler.DisplayConfigurationWindow(CONFIGURATION_WINDOW.CONFIGURATION_WINDOW_REPORT);
         });

         ToolStripSeparator lConfigurationMenuSeparator = new ToolStripSeparator();
         ToolStripMenuItem lMenuItemSelectReportColumns = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MNU_REPORT_SELECT_COLUMNS_TEXT"));
         lMenuItemSelectReportColumns.Click += new EventHandler((object sender, EventArgs e) =>
         {
            // Column selection for reports uses its own dialog in this form instead of a
            // controller window.
            SelectReportCallBack();
         });

         ToolStripMenuItem lMenuItemEditCustomReports = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MNU_EDIT_CUSTOM_FIELDS_TEXT"));
         lMenuItemEditCustomReports.Click += new EventHandler((object sender, EventArgs e) =>
         {
            mControler.DisplayConfigurationWindow(CONFIGURATION_WINDOW.CONFIGURATION_WINDOW_CUSTOM_REPORTS);
         });

         ToolStripMenuItem lMenuItemMainSelectColumns = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MNU_MAIN_SELECT_COLUMNS_TEXT"));
         lMenuItemMainSelectColumns.Click += new EventHandler((object sender, EventArgs e) =>
         {
            mControler.DisplayConfigurationWindow(CONFIGURATION_WINDOW.CONFIGURATION_WINDOW_MAIN_COLUMNS);
         });

         ToolStripSeparator lFirstConfigurationSeparator = new ToolStripSeparator();

         ToolStripMenuItem lMenuItemConfiguration = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_CONFIGURATION_TEXT"));
         lMenuItemConfigurationSystem.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemConfigurationUnits.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemConfigurationReport.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemSelectReportColumns.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemEditCustomReports.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemMainSelectColumns.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemConfiguration.Font = clGraphicalSettings.GetInstance().FontDebug;

         lMenuItemConfigurationSystem.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemConfigurationUnits.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemConfigurationReport.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemSelectReportColumns.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemEditCustomReports.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemMainSelectColumns.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemConfiguration.ForeColor = clGraphicalSettings.GetInstance().ForeColor;

         lMenuItemConfiguration.DropDownItems.AddRange(new ToolStripItem[] { lMenuItemConfigurationSystem, lMenuItemConfigurationUnits, lMenuItemConfigurationReport, 
            lConfigurationMenuSeparator, lMenuItemSelectReportColumns, lMenuItemMainSelectColumns, lFirstConfigurationSeparator, lMenuItemEditCustomReports });
         #endregion
         #region Help Menu
         ToolStripMenuItem lMenuItemHelpAbout = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_HELP_ABOUT_TEXT"));
         lMenuItemHelpAbout.Click += new EventHandler((object sender, EventArgs e) =>
         {
            // A new About dialog is created on each click and shown modally.
            dlgAbout lAbout = new dlgAbout();
            lAbout.ShowDialog();
         });

         ToolStripMenuItem lMenuItemHelpContents = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_HELP_CONTENTS_TEXT"));

         ToolStripMenuItem lMenuItemHelp = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MENU_HELP_TEXT"));
         lMenuItemHelpAbout.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemHelpContents.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemHelp.Font = clGraphicalSettings.GetInstance().FontDebug;

         lMenuItemHelpAbout.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemHelpContents.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemHelp.ForeColor = clGraphicalSettings.GetInstance().ForeColor;

         lMenuItemHelp.DropDownItems.AddRange(new ToolStripItem[] { lMenuItemHelpAbout });
         #endregion
         #region Maintenance Menu
         // The root item is a field so that the maintenance-mode toggle can change its visibility
         // later.
         mItemMaintenance = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MAINTENANCE_TEXT"));

         ToolStripMenuItem lMenuItemEditToolDatabase = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MNU_MAINTENANCE_VIEW_TOOL_DATABASE_TEXT"));
         lMenuItemEditToolDatabase.Click += new EventHandler((object sender, EventArgs e) =>
         {
            // Each maintenance editor is a modal dialog built on the shared model. The job editor
            // also gets the controller.
            dlgEditToolDatabase lEdit = new dlgEditToolDatabase(mModel);
            lEdit.ShowDialog();
         });

         ToolStripMenuItem lMenuItemEditJobDatabase = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MNU_MAINTENANCE_VIEW_JOB_DATABASE_TEXT"));
         lMenuItemEditJobDatabase.Click += new EventHandler((object sender, EventArgs e) =>
         {
            dlgEditJobDatabase lEditJob = new dlgEditJobDatabase(mModel, mControler);
            lEditJob.ShowDialog();
         });

         ToolStripMenuItem lMenuItemEditCustomerDatabase = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MNU_MAINTENANCE_VIEW_CUSTOMER_DATABASE_TEXT"));
         lMenuItemEditCustomerDatabase.Click += new EventHandler((object sender, EventArgs e) =>
         {
            dlgEditCustomerDatabase lEditCustomer = new dlgEditCustomerDatabase(mModel);
            lEditCustomer.ShowDialog();
         });

         ToolStripMenuItem lMenuItemEditWellDatabase = new ToolStripMenuItem(clLanguageManager.GetInstance().GetString("MNU_MAINTENANCE_VIEW_WELL_DATABASE_TEXT"));
         lMenuItemEditWellDatabase.Click += new EventHandler((object sender, EventArgs e) =>
         {
            dlgEditWellDatabase lEditWell = new dlgEditWellDatabase(mModel);
            lEditWell.ShowDialog();
         });

         mItemMaintenance.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemEditToolDatabase.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemEditJobDatabase.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemEditCustomerDatabase.Font = clGraphicalSettings.GetInstance().FontDebug;
         lMenuItemEditWellDatabase.Font = clGraphicalSettings.GetInstance().FontDebug;

         // Hidden at start to match normal mode.
         mItemMaintenance.Visible = false;

         mItemMaintenance.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemEditToolDatabase.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemEditJobDatabase.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemEditCustomerDatabase.ForeColor = clGraphicalSettings.GetInstance().ForeColor;
         lMenuItemEditWellDatabase.ForeColor = clGraphicalSettings.GetInstance().ForeColor;

         mItemMaintenance.DropDownItems.AddRange(new ToolStripItem[] { lMenuItemEditToolDatabase, lMenuItemEditJobDatabase, lMenuItemEditCustomerDatabase, lMenuItemEditWellDatabase });

         #endregion
         #region Main menu
         // Menus appear left to right in the order they are added, with Maintenance last.
         mainMenu.Items.Add(lMenuitemFile);
         mainMenu.Items.Add(lMenuItemDoAReport);
         mainMenu.Items.Add(lMenuItemConfiguration);
         mainMenu.Items.Add(lMenuItemHelp);
         mainMenu.Items.Add(mItemMaintenance);
         #endregion
      }

      /// <summary>
      /// Saves the config first, then detaches and stops each server, detaches and cleans up the
      /// model, and detaches this form, the gauge settings and the debugger link. Each null check
      /// covers a constructor that failed partway.
      /// </summary>
      private void CleanUp()
      {
         clConfig.GetInstance().Save();

         if (_metrowinProxyServerData != null)
         {
            // The observer is removed before Stop, so the closing form is no longer registered
            // while the server shuts down.
            _metrowinProxyServerData.RemoveObserver(this);
            _metrowinProxyServerData.Stop();
         }

         if (_metrowinProxyServerConfiguration != null)
         {
            _metrowinProxyServerConfiguration.RemoveObserver(this);
            _metrowinProxyServerConfiguration.Stop();
         }

         if (mModel != null)
         {
            (mModel as IModelSubject).RemoveObserver(this);

            clConfig.GetInstance().RemoveObserver((IConfigObserver)mModel);

            mModel.CleanUp();
         }

         clConfig.GetInstance().RemoveObserver(this);

         if (_gaugeSettings != null)
         {
            _gaugeSettings.CleanUp();
            clConfig.GetInstance().RemoveObserver(_gaugeSettings);
         }

         clDebugger.GetInstance().RemoveObserver(this);
      }

      /// <summary>
      /// Flips between normal and maintenance mode. Maintenance shows the Maintenance menu and adds
      /// the extended debug flag, and going back reverses both. Any other mode value leaves
      /// everything unchanged.
      /// </summary>
      private void SwitchMaintenanceModeState()
      {
         switch (_currentMode)
         {
            case APPLICATION_MODE.APPLICATION_MODE_NORMAL:
               _currentMode = APPLICATION_MODE.APPLICATION_MODE_MAINTENANCE;
               mItemMaintenance.Visible = true;
               clDebugger.GetInstance().AddDebugMode((uint)(DebuggingCode.DEBUG_MODE_LOG_YUKON_EXTENDED));
               break;
            case APPLICATION_MODE.APPLICATION_MODE_MAINTENANCE:
               _currentMode = APPLICATION_MODE.APPLICATION_MODE_NORMAL;
               mItemMaintenance.Visible = false;
               clDebugger.GetInstance().RemoveDebugMode((uint)(DebuggingCode.DEBUG_MODE_LOG_YUKON_EXTENDED));
               break;
         }
      }

      /// <summary>
      /// Exports only if the dialog returns OK, using the folder and database ID chosen in it.
      /// </summary>
      private void ExportDatabasesCallBack()
      {
         dlgSelectExport lDlgSelectExport = new dlgSelectExport();
         if (lDlgSelectExport.ShowDialog() == DialogResult.OK)
         {
            mControler.ExportDatabase(lDlgSelectExport.ExportFolderFullPath, lDlgSelectExport.DatabaseID);
         }
      }

      /// <summary>
      /// A new import controller is built for each request with the three flags, the model and this
      /// form. This form also answers its duplicate-record prompts.
      /// </summary>
      private void ImportExistingRecordsCallBack(bool pUseFoder, bool pOnlyNewRecords, bool pUseLastFolder)
      {
         clImportMetrowinFilesControler lImportControler = new clImportMetrowinFilesControler(pUseFoder, pOnlyNewRecords, pUseLastFolder, mModel, this);
         lImportControler.ImportFiles();
      }

      /// <summary>
      /// Lets the user pick one or more .mtt files, and passes all of them to the controller in one
      /// call.
      /// </summary>
      private void ImportDatabasesCallBack()
      {
         /// Choose database files to import
         OpenFileDialog lOpenFileDialog = new OpenFileDialog();
         lOpenFileDialog.Multiselect = true;
         lOpenFileDialog.InitialDirectory = Application.ExecutablePath;
         lOpenFileDialog.Filter = "Metrotrack database files (*.mtt)|*.mtt";
         if (lOpenFileDialog.ShowDialog() == DialogResult.OK)
         {
            mControler.ImportDatabase(lOpenFileDialog.FileNames);
         }
      }

      private void SelectReportCallBack()
      {
         dlgSelectReportColumns lDlgSelectReportColumns = new dlgSelectReportColumns();
         lDlgSelectReportColumns.ShowDialog();
      }
      #endregion
      #region IModelObserver
      public void UpdateObservers()
      {
      }
      public void GaugeSelectionUpdated()
      {
         // Invoke blocks the notifying thread until the UI thread has run the callback, and it
         // needs the window handle to exist.
         this.Invoke(new DelegateCrossThreadAction(GaugeSelectionUpdated_CallBack));
      }
      public void JobSelectionUpdated()
      {
         this.Invoke(new DelegateCrossThreadAction(JobSelectionUpdated_CallBack));
      }
      public void DatabaseUpdated()
      {
         this.Invoke(new DelegateCrossThreadAction(DatabaseUpdated_Callback));
      }
      public void SearchResultUpdated()
      {
         this.Invoke(new DelegateCrossThreadAction(SearchResultUpdated_CallBack));
      }
      #endregion
      #region Callbacks

      /// <summary>
      /// An empty selection shows the localized error message and stops. Otherwise every selected
      /// gauge goes to the settings panel, while the list display and the job tab title use only
      /// the first gauge.
      /// </summary>
      private void GaugeSelectionUpdated_CallBack()
      {
         List<clToolRecord> lSelectedGauges = mModel.GetCurrentGaugeSelection();
         if (lSelectedGauges.Count == 0)
         {
            clMessageBox lMsg = new clMessageBox(clLanguageManager.GetInstance().GetString("ERROR_TEXT"),
                                                 clLanguageManager.GetInstance().GetString("-1004"),
                                                 System.Windows.Forms.MessageBoxButtons.OK);
            lMsg.ShowDialog();
            return;
         }

         _gaugeSettings.RefreshGaugeProperties(lSelectedGauges);
         _gaugeDisplay.ResfreshGaugeSelection(lSelectedGauges[0]);

         RefreshButtons(lSelectedGauges[0].SerialNumber);
      }

      private void JobSelectionUpdated_CallBack()
      {
         // The job display receives the whole current selection, which may be empty.
         List<clJobRecord> lSelectedJobs = mModel.GetCurrentJobSelection();
         _jobDisplay.RefreshJobSelection(lSelectedJobs);
      }

      /// <summary>
      /// A database change reloads the settings panel and then refreshes the gauge list, the same
      /// way a new search result does.
      /// </summary>
      private void DatabaseUpdated_Callback()
      {
         _gaugeSettings.RefreshFromDatabaseUpdated();
         SearchResultUpdated_CallBack();
      }

      private void SearchResultUpdated_CallBack()
      {
         _gaugeDisplay.RefreshGaugeList(mModel.GetCurrentSearchResult());
      }
      #endregion
      #region  Graphic callbacks
      #region Buttons
      /// <summary>
      /// Sets the job tab title, including the serial number when it is zero or more, then resizes
      /// the tabs to fit that title. The width is the larger of 300 and the measured title. For
      /// example, a title measuring 412.2 pixels gives 413. The height stays unchanged.
      /// </summary>
      private void RefreshButtons(long pSerialNumber)
      {
         string lJobPageTitle = clLanguageManager.GetInstance().GetString("JOB_LIST");

         if (pSerialNumber >= 0)
         {
            lJobPageTitle = clLanguageManager.GetInstance().GetString("JOB_LIST_FOR_GAUGE_NUMBER_TEXT") + pSerialNumber.ToString();
         }

         _jobPage.Text = lJobPageTitle;

         Graphics lGraphics = this.CreateGraphics();
         Size lTabTextSize = _tabControl.ItemSize;
         lTabTextSize.Width = Math.Max(MIN_TAB_TEXT_WIDTH, (int)Math.Ceiling(lGraphics.MeasureString(lJobPageTitle, clGraphicalSettings.GetInstance().FontTextSmall).Width));
         lGraphics.Dispose();
         _tabControl.ItemSize = lTabTextSize;
      }
      #endregion
      #endregion

      #region Form events

      /// <summary>
      /// KeyData includes modifier keys, so a plain D and Shift+D take different branches. D
      /// enables file and action logging and adds a developer log file listener in the startup
      /// folder. Ctrl+Shift+W adds the extended, file and action flags, S adds command logging, L
      /// adds memory logging, and Shift+D resets all debug modes.
      /// </summary>
      private void Form1_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyData == (Keys.D))
         {
            clDebugger.GetInstance().AddDebugMode((uint)(DebuggingCode.DEBUG_MODE_LOG_TO_FILE | DebuggingCode.DEBUG_MODE_LOG_ACTIONS));
            clExtendedTextWriterListener lExtendedWriter = new clExtendedTextWriterListener(Path.Combine(Application.StartupPath, "Log_dev.txt"), (EXTENDED_TRACE_LEVEL.DEVELOPPER_ERRORS), 10000, true);
            clExtendedTrace.GetInstance().AddListener(lExtendedWriter);
         }
         else if (e.KeyData == (Keys.W | Keys.Shift | Keys.Control))
         {
            clDebugger.GetInstance().AddDebugMode((uint)(DebuggingCode.DEBUG_MODE_LOG_YUKON_EXTENDED |
                                                         DebuggingCode.DEBUG_MODE_LOG_TO_FILE |
                                                         DebuggingCode.DEBUG_MODE_LOG_ACTIONS));
         }
         else if (e.KeyData == (Keys.S))
         {
            clDebugger.GetInstance().AddDebugMode((uint)(DebuggingCode.DEBUG_MODE_LOG_COMMANDS));
         }
         else if (e.KeyData == (Keys.L))
         {
            clDebugger.GetInstance().AddDebugMode((uint)(DebuggingCode.DEBUG_MODE_LOG_MEMORY));
         }
         else if (e.KeyData == (Keys.D | Keys.Shift))
         {
            clDebugger.GetInstance().ResetDebugMode();
         }
      }
      /// <summary>
      /// CleanUp runs every time the closing event fires.
      /// </summary>
      private void MetroTrack_FormClosing(object sender, FormClosingEventArgs e)
      {
         CleanUp();
      }

      /// <summary>
      /// Imports single files. Holding Shift asks for new records only.
      /// </summary>
      private void Menu_ImportMetrowinFile_Click(object sender, EventArgs e)
      {
         bool lShiftDown = false;

         if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            lShiftDown = true;

         ImportExistingRecordsCallBack(false, lShiftDown, false);
      }

      /// <summary>
      /// Imports from a folder. Shift asks for new records only, and Ctrl asks to reuse the last
      /// folder.
      /// </summary>
      private void Menu_ImportMetrowinFileFolder_Click(object sender, EventArgs e)
      {
         bool lCtrlDown = false;
         bool lShiftDown = false;

         if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            lCtrlDown = true;

         if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            lShiftDown = true;

         ImportExistingRecordsCallBack(true, lShiftDown, lCtrlDown);
      }

      /// <summary>
      /// A left click with both Ctrl and Shift held opens the maintenance context menu, but only in
      /// developer mode or after authentication succeeds. A right click with the same keys turns on
      /// extended, file and action logging and adds a developer log listener.
      /// </summary>
      private void Panel_MouseDown(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Left && (Control.ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control))
         {
            // The point is built from the form location, the menu location and the click offset
            // inside the sender. The menu is shown one menu-height below that point.
            int lXCoordinate = Location.X + mainMenu.Location.X + e.Location.X;
            int lYCoordinate = Location.Y + mainMenu.Location.Y + e.Location.Y;
            if (clDebugger.GetInstance().IsDevelopperMode || clAsk.AskForAuthentification(lXCoordinate, lYCoordinate))
            {
               // The check mark shows the current mode before the menu opens.
               tsSetMaintenanceMode.Checked = _currentMode == APPLICATION_MODE.APPLICATION_MODE_MAINTENANCE;
               contextMenuStrip1.Show(lXCoordinate, lYCoordinate + contextMenuStrip1.Height);
            }
         }

         if (e.Button == MouseButtons.Right && (Control.ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control))
         {
            clDebugger.GetInstance().AddDebugMode((uint)DebuggingCode.DEBUG_MODE_LOG_YUKON_EXTENDED | (uint)DebuggingCode.DEBUG_MODE_LOG_TO_FILE | (uint)DebuggingCode.DEBUG_MODE_LOG_ACTIONS);
            clExtendedTextWriterListener lExtendedWriter = new clExtendedTextWriterListener(Path.Combine(Application.StartupPath, "Log_dev.txt"), (EXTENDED_TRACE_LEVEL.DEVELOPPER_ERRORS), 10000, true);
            clExtendedTrace.GetInstance().AddListener(lExtendedWriter);
         }
      }
      #endregion 
      #region ContextMenu
      private void tsSetMaintenanceMode_Click(object sender, EventArgs e)
      {         
         // Each click flips the mode. The check mark is refreshed the next time the menu opens.
         SwitchMaintenanceModeState();
      }

      private void viewDatabaseStatsToolStripMenuItem_Click(object sender, EventArgs e)
      {
         dlgViewDatabasesStats lDlgView = new dlgViewDatabasesStats(mModel);
         // The stats dialog reads the shared model and is shown modally.
         lDlgView.ShowDialog();
      }
      #endregion

      private void btnJobList_Click(object sender, EventArgs e)
      {

      }

      private void btnGaugeList_Click(object sender, EventArgs e)
      {

      }

      private void MetroTrack_Load(object sender, EventArgs e)
      {
         // Both load and resize refit the tab control to Panel2.
         RefreshDisplay();
      }

      private void MetroTrack_SizeChanged(object sender, EventArgs e)
      {
         RefreshDisplay();
      }

      #region IDebuggerObserver Members

      /// <summary>
      /// The debug message window opens only when the new mode equals exactly the extended flag. A
      /// value that also has other bits set, such as extended plus file logging, does not match.
      /// The window is shown modeless.
      /// </summary>
      public void NotifyDebugMode(uint pNewDebugMode)
      {
         if (pNewDebugMode == ((uint)DebuggingCode.DEBUG_MODE_LOG_YUKON_EXTENDED))
         {
            dlgDebugMessage lDlgDebugMessage = new dlgDebugMessage();
            lDlgDebugMessage.Show();
         }
      }
      #endregion
      #region ITCPServerObserver methods
      /// <summary>
      /// Handles bytes from either proxy server, chosen by port. Data messages go to the controller
      /// and are answered with a one-byte acknowledgement. Config messages are answered with the
      /// reference temperature. Any other port gets an empty array.
      /// </summary>
      public byte[] DataReceived(byte[] pDataReceived, int pSender)
      {
         switch (pSender)
         {
            case clMetrowinTCPProxy.SOCKET_PORT_DATA:  // Data from Metrowin
               clExtendedTrace.GetInstance().TraceMessage("Message from Metrowin received. Nb bytes : " + pDataReceived.Length.ToString(), EXTENDED_TRACE_LEVEL.DEVELOPPER_ERRORS, 0);

               bool lAdded = false;
               if (mControler != null)
               {
                  lAdded = mControler.AddNewRecordFromMetrowin(pDataReceived);
               }

               // The acknowledgement is 1 when the controller added the record, and 0 when it did
               // not or when no controller exists.
               byte[] lAcknowledgeMessage = new byte[1];
               if (lAdded)
                  lAcknowledgeMessage[0] = 1;
               else
                  lAcknowledgeMessage[0] = 0;
               return lAcknowledgeMessage;
            case clMetrowinTCPProxy.SOCKET_PORT_CONFIG:  // Config message from Metrowin
               clExtendedTrace.GetInstance().TraceMessage("Config message from Metrowin received. Nb bytes : " + pDataReceived.Length.ToString(), EXTENDED_TRACE_LEVEL.DEVELOPPER_ERRORS, 0);

               if (mControler != null)
                  mControler.AddConfigFromMetrowin(pDataReceived);

               // The reply is the four bytes of the temperature cast to float, in BitConverter's
               // machine byte order.
               return System.BitConverter.GetBytes((float)clConfig.GetInstance().EtirhReferenceTemperature);
         }

         return new byte[0];
      }

      /// <summary>
      /// Runs the overwrite prompt on the UI thread through Invoke and blocks the caller until the
      /// user answers. The returned object is cast back to DIALOG_RESULT.
      /// </summary>
      public DIALOG_RESULT DisplayIDRExistsWarningMessage(string pIDR)
      {
         object[] lParams = new object[1];
         lParams[0] = pIDR;

         return (DIALOG_RESULT)this.Invoke(new DelegateDisplayWarning(DisplayRecordIDRExistsWarning_CallBack), lParams);
      }
      #endregion
      #region Private methods implementation for ITCPServerObserver
      /// <summary>
      /// Shows a four-button prompt with the record identifier on its own line. It is kept above
      /// other windows so it cannot be hidden while the caller waits.
      /// </summary>
      private DIALOG_RESULT DisplayRecordIDRExistsWarning_CallBack(string pIDR)
      {
         cl4ButtonsMessageBox lMsg = new cl4ButtonsMessageBox(clLanguageManager.GetInstance().GetString("MSG_ADD_RECORD_TEXT"),
                                                              clLanguageManager.GetInstance().GetString("MSG_JOB_OVERWRITE_TEXT") + "\r\n" + pIDR);
         lMsg.TopMost = true;
         lMsg.ShowDialog();
         return lMsg.Result;
      }
      #endregion

      #region IConfigObserver members
      /// <summary>
      /// Only changes to the main columns or the units rebuild the display columns. Other change
      /// types are ignored here. The call runs directly when already on the UI thread.
      /// </summary>
      public void UpdateDatabaseRequired(CONFIG_CHANGED pChangeType)
      {
         if (pChangeType == CONFIG_CHANGED.CONFIG_CHANGED_MAIN_COLUMNS || pChangeType == CONFIG_CHANGED.CONFIG_CHANGED_UNITS)
         {
            if (this.InvokeRequired)
               this.Invoke(new DelegateCrossThreadAction(RefreshDisplayCallBack));
            else
               RefreshDisplayCallBack();
         }
      }

      /// <summary>
      /// Both list displays rebuild their columns from the current config.
      /// </summary>
      private void RefreshDisplayCallBack()
      {
         _gaugeDisplay.RefreshColumns();
         _jobDisplay.RefreshColumns();
      }
      #endregion
   }
}

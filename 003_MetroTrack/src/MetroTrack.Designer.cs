namespace MetroTrack
{
   partial class frmMetroTrack
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMetroTrack));
         this.mainMenu = new System.Windows.Forms.MenuStrip();
         this.splitContainer1 = new System.Windows.Forms.SplitContainer();
         this.btnGaugeList = new System.Windows.Forms.Button();
         this.btnJobList = new System.Windows.Forms.Button();
         this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.tsSetMaintenanceMode = new System.Windows.Forms.ToolStripMenuItem();
         this.viewDatabaseStatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         this.contextMenuStrip1.SuspendLayout();
         this.SuspendLayout();
         // 
         // mainMenu
         // 
         this.mainMenu.Location = new System.Drawing.Point(0, 0);
         this.mainMenu.MinimumSize = new System.Drawing.Size(0, 30);
         this.mainMenu.Name = "mainMenu";
         this.mainMenu.Size = new System.Drawing.Size(1292, 30);
         this.mainMenu.TabIndex = 0;
         this.mainMenu.Text = "menuStrip1";
         this.mainMenu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
         this.mainMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseDown);
         // 
         // splitContainer1
         // 
         this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
         this.splitContainer1.IsSplitterFixed = true;
         this.splitContainer1.Location = new System.Drawing.Point(0, 30);
         this.splitContainer1.Name = "splitContainer1";
         this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
         // 
         // splitContainer1.Panel2
         // 
         this.splitContainer1.Panel2.Controls.Add(this.btnGaugeList);
         this.splitContainer1.Panel2.Controls.Add(this.btnJobList);
         this.splitContainer1.Size = new System.Drawing.Size(1292, 786);
         this.splitContainer1.SplitterDistance = 320;
         this.splitContainer1.SplitterWidth = 1;
         this.splitContainer1.TabIndex = 1;
         // 
         // btnGaugeList
         // 
         this.btnGaugeList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnGaugeList.Location = new System.Drawing.Point(156, 3);
         this.btnGaugeList.Name = "btnGaugeList";
         this.btnGaugeList.Size = new System.Drawing.Size(150, 34);
         this.btnGaugeList.TabIndex = 0;
         this.btnGaugeList.Text = "button1";
         this.btnGaugeList.UseVisualStyleBackColor = true;
         this.btnGaugeList.Click += new System.EventHandler(this.btnGaugeList_Click);
         // 
         // btnJobList
         // 
         this.btnJobList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnJobList.Location = new System.Drawing.Point(0, 3);
         this.btnJobList.Name = "btnJobList";
         this.btnJobList.Size = new System.Drawing.Size(150, 34);
         this.btnJobList.TabIndex = 0;
         this.btnJobList.Text = "button1";
         this.btnJobList.UseVisualStyleBackColor = true;
         this.btnJobList.Click += new System.EventHandler(this.btnJobList_Click);
         // 
         // contextMenuStrip1
         // 
         this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSetMaintenanceMode,
            this.viewDatabaseStatsToolStripMenuItem});
         this.contextMenuStrip1.Name = "contextMenuStrip1";
         this.contextMenuStrip1.Size = new System.Drawing.Size(195, 70);
         // 
         // tsSetMaintenanceMode
         // 
         this.tsSetMaintenanceMode.Name = "tsSetMaintenanceMode";
         this.tsSetMaintenanceMode.Size = new System.Drawing.Size(194, 22);
         this.tsSetMaintenanceMode.Text = "Set maintenance mode";
         this.tsSetMaintenanceMode.Click += new System.EventHandler(this.tsSetMaintenanceMode_Click);
         // 
         // viewDatabaseStatsToolStripMenuItem
         // 
         this.viewDatabaseStatsToolStripMenuItem.Name = "viewDatabaseStatsToolStripMenuItem";
         this.viewDatabaseStatsToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
         this.viewDatabaseStatsToolStripMenuItem.Text = "View database stats";
         this.viewDatabaseStatsToolStripMenuItem.Click += new System.EventHandler(this.viewDatabaseStatsToolStripMenuItem_Click);
         // 
         // MetroTrack
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.ClientSize = new System.Drawing.Size(1292, 816);
         this.Controls.Add(this.splitContainer1);
         this.Controls.Add(this.mainMenu);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MainMenuStrip = this.mainMenu;
         this.Name = "MetroTrack";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "MetroTrack";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MetroTrack_FormClosing);
         this.Load += new System.EventHandler(this.MetroTrack_Load);
         this.SizeChanged += new System.EventHandler(this.MetroTrack_SizeChanged);
         this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
         this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseDown);
         this.splitContainer1.Panel2.ResumeLayout(false);
         this.splitContainer1.ResumeLayout(false);
         this.contextMenuStrip1.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private System.Windows.Forms.MenuStrip mainMenu;
      private System.Windows.Forms.SplitContainer splitContainer1;
      private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
      private System.Windows.Forms.ToolStripMenuItem tsSetMaintenanceMode;
      private System.Windows.Forms.Button btnGaugeList;
      private System.Windows.Forms.Button btnJobList;
      private System.Windows.Forms.ToolStripMenuItem viewDatabaseStatsToolStripMenuItem;
   }
}

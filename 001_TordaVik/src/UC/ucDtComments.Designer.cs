namespace TordaVik.UC
{
    partial class ucDtComments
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

        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.columnDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsActions = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnAddComment = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRemoveComment = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tsActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnDateTime,
            this.columnComment});
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(500, 183);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // columnDateTime
            // 
            this.columnDateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnDateTime.HeaderText = "Date Time";
            this.columnDateTime.Name = "columnDateTime";
            this.columnDateTime.Width = 5;
            // 
            // columnComment
            // 
            this.columnComment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnComment.HeaderText = "Comment";
            this.columnComment.Name = "columnComment";
            // 
            // tsActions
            // 
            this.tsActions.Dock = System.Windows.Forms.DockStyle.Left;
            this.tsActions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnAddComment,
            this.toolStripSeparator1,
            this.tsbtnRemoveComment});
            this.tsActions.Location = new System.Drawing.Point(0, 0);
            this.tsActions.Name = "tsActions";
            this.tsActions.ShowItemToolTips = false;
            this.tsActions.Size = new System.Drawing.Size(24, 179);
            this.tsActions.TabIndex = 1;
            this.tsActions.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(29, 6);
            // 
            // tsbtnAddComment
            // 
            this.tsbtnAddComment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAddComment.Image = global::TordaVik.Properties.Resources.ADD_ICON;
            this.tsbtnAddComment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddComment.Name = "tsbtnAddComment";
            this.tsbtnAddComment.Size = new System.Drawing.Size(29, 20);
            this.tsbtnAddComment.Text = "tsbtnAddComment";
            this.tsbtnAddComment.Click += new System.EventHandler(this.tsbtnAddComment_Click);
            // 
            // tsbtnRemoveComment
            // 
            this.tsbtnRemoveComment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRemoveComment.Image = global::TordaVik.Properties.Resources.REMOVE_ICON;
            this.tsbtnRemoveComment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRemoveComment.Name = "tsbtnRemoveComment";
            this.tsbtnRemoveComment.Size = new System.Drawing.Size(29, 20);
            this.tsbtnRemoveComment.Text = "toolStripButton2";
            this.tsbtnRemoveComment.Click += new System.EventHandler(this.tsbtnRemoveComment_Click);
            // 
            // ucDtComments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.tsActions);
            this.Controls.Add(this.dataGridView1);
            this.Name = "ucDtComments";
            this.Size = new System.Drawing.Size(496, 179);
            this.Load += new System.EventHandler(this.ucDtComments_Load);
            this.SizeChanged += new System.EventHandler(this.ucDtComments_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tsActions.ResumeLayout(false);
            this.tsActions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStrip tsActions;
        private System.Windows.Forms.ToolStripButton tsbtnAddComment;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnRemoveComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnComment;
    }
}

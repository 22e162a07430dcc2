using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


namespace TordaVik.UC
{
    /// <summary>
    /// Class CustomTabControl.
    /// </summary>
    public class CustomTabControl : TabControl
    {
        #region Private attributes
        // Colors of the Custon Control
        private Color _backColor;
        private Color _backColorButtonSelected;
        private Color _backColorButtonNotSelected;
        private Color _foreColor;
        private Font _font;

        // Graphic elements
        Size _itemSize;
        #endregion

        /// <summary>
        /// Constructor not specifying a container.
        /// </summary>
        public CustomTabControl()
        {
            this.InitializeComponent();
            // Owner drawing replaces the standard tab rendering, so DrawControl paints the
            // background, the tabs and the border.
            this.SetStyle(ControlStyles.UserPaint, true); //Will cause the control to call OnPaintBackground as well as OnPaint.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true); //Will cause the control to ignore the message that Windows sends when the control's background needs to be erased.
            this.SetStyle(ControlStyles.DoubleBuffer, true); //Will cause the control to use a back buffer, reducing flicker.
            this.SetStyle(ControlStyles.ResizeRedraw, true); //Will cause the control to redraw the entire control when it is resized.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); //If your control supports the BackColor's transparency and has ControlStyles.SupportsTransparentBackColor set to true, the PaintEventArgs in the OnPaint method will have a GetNearestColors method, which you can use to support the transparency.
        }

        /// <summary>
        /// Constructor specifying a container (usually IContainer)
        /// </summary>
        /// <param name="container">IContainer instance (usually components property where the control)</param>
        public CustomTabControl(IContainer container)
        {
            // The container gets the control before it is initialized, so the container disposes
            // it along with its other components.
            container.Add(this);
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint, true); //Will cause the control to call OnPaintBackground as well as OnPaint.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true); //Will cause the control to ignore the message that Windows sends when the control's background needs to be erased.
            this.SetStyle(ControlStyles.DoubleBuffer, true); //Will cause the control to use a back buffer, reducing flicker.
            this.SetStyle(ControlStyles.ResizeRedraw, true); //Will cause the control to redraw the entire control when it is resized.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); //If your control supports the BackColor's transparency and has ControlStyles.SupportsTransparentBackColor set to true, the PaintEventArgs in the OnPaint method will have a GetNearestColors method, which you can use to support the transparency.
        }

        /// <summary>
        /// Function to set the graphical aspect.
        /// </summary>
        /// <param name="pBackColor">Background Color</param>
        /// <param name="pForeColor">Foreground Color</param>
        /// <param name="pFont">Font of the tabs' name</param>
        public void SetupGraphics(Color pSelectedBackColor, Color pBackColor, Color pButtonNotSelectedBackColor, Color pForeColor, Font pFont, string[] pTabPagesCaption)
        {
            this._backColorButtonSelected = pSelectedBackColor;
            this._backColorButtonNotSelected = pButtonNotSelectedBackColor;
            this._backColor = pBackColor;
            this._foreColor = pForeColor;
            this._font = pFont;

            SizeF totalStringSize = new SizeF(0, 0);

            // use to get the length of string and its surface
            Graphics g = this.CreateGraphics();

            // set all the name of the tabs previously created in the designer
            if (pTabPagesCaption.Length == this.TabPages.Count)
            {
                for (int i = 0; i < pTabPagesCaption.Length; i++)
                {
                    // set the name
                    TabPages[i].Text = pTabPagesCaption[i];

                    // keep the biggest size of the tab names
                    if (g.MeasureString(pTabPagesCaption[i], _font).Width > totalStringSize.Width)
                        totalStringSize.Width = g.MeasureString(pTabPagesCaption[i], _font).Width;
                    if (g.MeasureString(pTabPagesCaption[i], _font).Height > totalStringSize.Height)
                        totalStringSize.Height = g.MeasureString(pTabPagesCaption[i], _font).Height;
                }
            }
            g.Dispose();
        }

        /// <summary>
        /// Override of OnPaint methode.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawControl(e.Graphics);
        }

        internal void DrawControl(Graphics g)
        {
            if (!Visible)
                return;

            Rectangle TabControlArea = this.ClientRectangle;
            Rectangle TabArea = this.DisplayRectangle;

            // Fill the TabArea
            Brush fillBrush = new SolidBrush(_backColor);
            // The whole client area is filled with the background color first, so the tab strip
            // has no standard Windows background behind it.
            g.FillRectangle(fillBrush, TabControlArea);
            fillBrush.Dispose();

            int borderWidth = SystemInformation.Border3DSize.Width;

            // Fill area for tabPage
            // Fill a rectangle area with a pen.
            Pen borderPen = new Pen(SystemColors.ControlDark);
            // The page area is grown by the 3D border width so the outline is drawn just outside
            // the page contents.
            TabArea.Inflate(borderWidth, borderWidth);
            g.DrawRectangle(borderPen, TabArea);
            borderPen.Dispose();

            Region prevRegion = g.Clip;
            Rectangle tabStripRect;

            int width = TabArea.Width + this.Margin.Horizontal;
            tabStripRect = new Rectangle(TabArea.Left, TabControlArea.Top, width - this.Margin.Horizontal, TabControlArea.Height);
            // Clipping keeps the tab shapes inside the page's horizontal span. The previous clip
            // is restored after the tabs are drawn.
            g.SetClip(tabStripRect);

            for (int i = 0; i < this.TabCount; i++)
                DrawTab(g, this.TabPages[i], i);

            g.Clip = prevRegion;

            // Border tabPage
            if (this.SelectedTab != null)
            {
                TabPage selectedTab = this.SelectedTab;
                Color borderColor = _backColorButtonSelected;

                borderPen = new Pen(borderColor);
                // Two nested rectangles, 1 px apart, are drawn in the selected color to give the
                // page a 2 px frame.
                TabArea.Offset(1, 1);
                TabArea.Width -= 2;
                TabArea.Height -= 2;
                g.DrawRectangle(borderPen, TabArea);
                TabArea.Width -= 1;
                TabArea.Height -= 1;
                g.DrawRectangle(borderPen, TabArea);
                borderPen.Dispose();
            }
        }

        internal void DrawTab(Graphics g, TabPage tabPage, int nIndex)
        {
            Rectangle recBounds = this.GetTabRect(nIndex);
            RectangleF tabTextArea = (RectangleF)this.GetTabRect(nIndex);

            bool bSelected = (this.SelectedIndex == nIndex);

            Point[] pt = new Point[7];
            // Tabs on top get cut corners at the top; every other alignment is drawn as a bottom
            // tab with corners cut at the bottom.
            if (this.Alignment == TabAlignment.Top)
            {
                pt[0] = new Point(recBounds.Left, recBounds.Bottom);
                pt[1] = new Point(recBounds.Left, recBounds.Top + 3);
                pt[2] = new Point(recBounds.Left + 3, recBounds.Top);
                pt[3] = new Point(recBounds.Right - 3, recBounds.Top);
                pt[4] = new Point(recBounds.Right, recBounds.Top + 3);
                pt[5] = new Point(recBounds.Right, recBounds.Bottom);
                pt[6] = new Point(recBounds.Left, recBounds.Bottom);
            }
            else
            {
                pt[0] = new Point(recBounds.Left, recBounds.Top);
                pt[1] = new Point(recBounds.Right, recBounds.Top);
                pt[2] = new Point(recBounds.Right, recBounds.Bottom - 3);
                pt[3] = new Point(recBounds.Right - 3, recBounds.Bottom);
                pt[4] = new Point(recBounds.Left + 3, recBounds.Bottom);
                pt[5] = new Point(recBounds.Left, recBounds.Bottom - 3);
                pt[6] = new Point(recBounds.Left, recBounds.Top);
            }

            Brush br;
            // fill in the color
            if (bSelected)
                br = new SolidBrush(_backColorButtonSelected);
            else br = new SolidBrush(_backColorButtonNotSelected);

            g.FillPolygon(br, pt);
            br.Dispose();

            // Border
            g.DrawPolygon(SystemPens.ControlDark, pt);

            // clean the line in the bottom of the selected control
            if (bSelected)
            {
                // Color the corners
                Pen penCorners = new Pen(_backColorButtonSelected);
                switch (this.Alignment)
                {
                    case TabAlignment.Top:
                        g.DrawLine(penCorners, recBounds.Left + 1, recBounds.Bottom, recBounds.Right - 1, recBounds.Bottom);
                        g.DrawLine(penCorners, recBounds.Left + 1, recBounds.Bottom + 1, recBounds.Right - 1, recBounds.Bottom + 1);

                        break;
                    case TabAlignment.Bottom:
                        g.DrawLine(penCorners, recBounds.Left + 1, recBounds.Top, recBounds.Right - 1, recBounds.Top);
                        g.DrawLine(penCorners, recBounds.Left + 1, recBounds.Top - 1, recBounds.Right - 1, recBounds.Top - 1);
                        g.DrawLine(penCorners, recBounds.Left + 1, recBounds.Top - 2, recBounds.Right - 1, recBounds.Top - 2);
                        break;
                }
                penCorners.Dispose();
            }

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            // This brush and the StringFormat are not disposed.
            br = new SolidBrush(_foreColor);
            g.DrawString(tabPage.Text, _font, br, tabTextArea, stringFormat);
        }

        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            Brush brFillColor = new SolidBrush(_backColor);
            Brush brFillColorSelected = new SolidBrush(_backColorButtonSelected);
            Brush brFillColorNotSelected = new SolidBrush(_backColorButtonNotSelected);
            Brush brFontColor = new SolidBrush(_foreColor);
            // Tab widths are assumed to equal ItemSize.Width, so the strip to the right of the
            // last tab is filled with the background color.
            Rectangle recCoveringRect = new Rectangle(ItemSize.Width * TabPages.Count, e.Bounds.Top, ClientRectangle.Width - (ItemSize.Width * TabPages.Count), e.Bounds.Height);

            // Fill the unused rectangle
            e.Graphics.FillRectangle(brFillColor, recCoveringRect);

            // Set the colour for the background of the tab
            Rectangle re = new Rectangle(
                this.ClientRectangle.X + TabPages[e.Index].Padding.Left + (e.Index * _itemSize.Width) + TabPages[e.Index].Padding.Horizontal,
                this.ClientRectangle.Y + TabPages[e.Index].Padding.Top,
                _itemSize.Width - TabPages[e.Index].Padding.Horizontal,
                _itemSize.Height - TabPages[e.Index].Padding.Vertical);

            // Fill background of the tab and set the font color
            if (e.Index == this.SelectedIndex)
                e.Graphics.FillRectangle(brFillColorSelected, e.Bounds);
            else e.Graphics.FillRectangle(brFillColorNotSelected, e.Bounds);

            string _TabName = TabPages[e.Index].Text;
            StringFormat style = new StringFormat();
            style.Alignment = StringAlignment.Center;
            Rectangle rect = e.Bounds;                              // Create a rectangle 3 pixels lower
            rect = new Rectangle(rect.X, rect.Y + 3, rect.Width, rect.Height - 3);     // Draw string. Center the text.
            e.Graphics.DrawString(_TabName, _font, brFontColor, rect, style);
            style.Dispose();

            // The selected and not-selected brushes are never disposed on either path, and the
            // font brush is disposed only on the else path.
            if (e.Index == this.SelectedIndex)
                brFillColor.Dispose();
            else
            {
                brFillColor.Dispose();
                brFontColor.Dispose();
            }
        }


        #region ComponentDesigner generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Initial function for the component specification.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.Margin = new Padding(0, 0, 0, 0);
            this.DrawItem += new DrawItemEventHandler(this.tabControl1_DrawItem);

            this.ResumeLayout(false);
        }
        #endregion
    }
}

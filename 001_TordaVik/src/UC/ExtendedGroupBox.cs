/*
 * Draws a GroupBox as a rounded frame whose top edge runs through the middle of the title and
 * leaves a gap where the title is written. The constructor takes its default colors and font from
 * the clGraphicalSettings singleton, and SetupGraphics or the write-only properties replace them.
 * OnPaint builds two paths from the same corner points: one is filled as the background and the
 * other is stroked as the outline. InnerSize, RectangleInnerSize and TopBorderPosition measure the
 * title the same way, so callers can place content inside the frame.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using TordaVik.Managers;

namespace TordaVik.UC
{
    public class ExtendedGroupBox : GroupBox
    {
        private const int TITLE_OFFSET = 0;
        /// <summary>
        /// Each corner arc spans 2 * RADIUS, so the title gap starts 20 pixels right of the left
        /// border.
        /// </summary>
        private const int RADIUS = 10;

        private Color _borderColor;
        private int _borderWidth;
        private Color _titleColor;
        private Font _titleFont;
        private Color _titleBackColor;
        private Color _shapeBackColor;
        private bool _applyDegadedColor;
        private float _topValue;
        public bool ApplyDegadedColor
        {
            set { _applyDegadedColor = value; }
        }
        public Color ShapeBackColor
        {
            set { _shapeBackColor = value; }
        }
        public Color TitleBackColor
        {
            set { _titleBackColor = value; }
        }
        public Font TitleFont
        {
            set { _titleFont = value; }
        }

        public Color TitleColor
        {
            set { _titleColor = value; }
        }

        public int BorderWidth
        {
            set { _borderWidth = value; }
        }

        public Color BorderColor
        {
            set { _borderColor = value; }
        }

        private System.ComponentModel.IContainer components = null;

        public ExtendedGroupBox()
        {
            InitializeComponent();
            _borderColor = clGraphicalSettings.GetInstance().BackColorColumnHeader;
            _borderWidth = 5;
            _titleFont = clGraphicalSettings.GetInstance().FontTextSmall;
            _titleColor = clGraphicalSettings.GetInstance().ForeColor;
            _titleBackColor = _borderColor;
            _shapeBackColor = System.Drawing.Color.White;
            _topValue = TITLE_OFFSET;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public void SetupGraphics(
            Color pBorderColor,
            int pBorderWidth,
            Font pTitleFont,
            Color pTitleColor,
            Color pShapeBackColor,
            Color pBackColor,
            bool pApplyDegradedColor)
        {
            _borderColor = pBorderColor;
            _borderWidth = pBorderWidth;
            _titleFont = pTitleFont;
            _titleColor = pTitleColor;
            _shapeBackColor = pShapeBackColor;
            _applyDegadedColor = pApplyDegradedColor;
            // When the color changes, this raises BackColorChanged, and its handler gives every
            // child this color. The loop below runs afterwards, so its per-type colors override
            // that.
            this.BackColor = pBackColor;
            foreach (Control c in this.Controls)
			{
                // Labels, check boxes and radio buttons take the shared transparent color; every
                // other child gets the combo back color.
                if (c is Label || c is CheckBox || c is RadioButton)
                    c.BackColor = clGraphicalSettings.GetInstance().TransparentColor;
                else
                    c.BackColor = clGraphicalSettings.GetInstance().BackColorCombo;
            }
            
        }

        public RectangleF InnerSize()
        {
            Graphics g = this.CreateGraphics();
            // The top of the inner area is the border width, or the title height when that is
            // larger. Example: border 5 and a 13-high title in a 200 by 100 box give (5, 13, 190,
            // 82).
            _topValue = _borderWidth;
            if (this.Text != string.Empty)
            {
                SizeF sizeText = g.MeasureString(this.Text, _titleFont);
                _topValue = Math.Max((float)_borderWidth, sizeText.Height);
            }
            g.Dispose();
            return new RectangleF(_borderWidth, _topValue, this.Size.Width - 2 * _borderWidth, this.Size.Height - _borderWidth - _topValue);

        }
        public RectangleF RectangleInnerSize()
        {  
            Graphics g = this.CreateGraphics();
            // Without a title, the top moves down by RADIUS to clear the rounded corners. In both
            // cases the height loses another RADIUS for the bottom corners. Example: border 5, no
            // title, 200 by 100 gives (5, 15, 190, 70).
            _topValue = _borderWidth + RADIUS;
            if (this.Text != string.Empty)
            {
                SizeF sizeText = g.MeasureString(this.Text, _titleFont);
                _topValue = Math.Max((float)_borderWidth, sizeText.Height);
            }
            g.Dispose();
            return new RectangleF(_borderWidth, _topValue, this.Size.Width - 2 * _borderWidth, this.Size.Height - _borderWidth - _topValue - RADIUS);

        }
        public int TopBorderPosition()
        {
            // Half the title height minus half the border width, where the border half uses
            // integer division. A 13-high title with border 5 gives ceil(6.5 - 2) = 5. With no
            // title the result is 0.
            if (this.Text != string.Empty)
            {
                using (Graphics g = this.CreateGraphics())
                    return (int)Math.Ceiling(g.MeasureString(this.Text, _titleFont).Height / 2 - _borderWidth / 2);
            }
            else
                return TITLE_OFFSET;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Pen pen = new Pen(new SolidBrush(_borderColor));
            pen.Width = _borderWidth;

            // The title backdrop stays near BackColor until 40 % of its height and reaches the
            // shape color by 60 %, so the change is concentrated where the frame line crosses the
            // title's middle.
            Blend blend = new Blend();
            float[] factors = { 0.0f, 0.1f, 0.5f, 0.9f, 1.0f };
            float[] positions = { 0.0f, 0.4f, 0.5f, 0.6f, 1.0f };
            blend.Factors = factors;
            blend.Positions = positions;
            SizeF sizeText = g.MeasureString(this.Text, _titleFont);
            //dessine la forme pleine
            GraphicsPath backgroundShape = CreateBackgroundShape(TITLE_OFFSET, TITLE_OFFSET, this.ClientRectangle.Width, this.ClientRectangle.Height, RADIUS, (int)Math.Ceiling(sizeText.Height));
            if (_applyDegadedColor)
            {
                // The gradient runs vertically from BackColor at y = border width to the shape
                // color at the bottom of InnerSize. Each InnerSize call creates a Graphics and
                // measures the title again.
                LinearGradientBrush l = new LinearGradientBrush(new PointF(this.InnerSize().Left + this.InnerSize().Width / 2, _borderWidth),
                    new PointF(this.InnerSize().Left + this.InnerSize().Width / 2, this.InnerSize().Bottom), this.BackColor, _shapeBackColor);
                g.FillPath(l, backgroundShape);
            }
            else
            {
                //plein
                g.FillPath(new SolidBrush(_shapeBackColor), backgroundShape);
            }

            //dessin la forme étroite (ligne)
            GraphicsPath extendedGroupBoxShape = CreateShape(TITLE_OFFSET, TITLE_OFFSET, this.ClientRectangle.Width, this.ClientRectangle.Height, RADIUS, (int)Math.Ceiling(sizeText.Height), (int)Math.Ceiling(sizeText.Width));
            g.DrawPath(pen, extendedGroupBoxShape);
            if (this.Text != string.Empty)
            {
                // With a solid background, a blended rectangle behind the title takes the color
                // from BackColor above the line to the shape color below it.
                if (!_applyDegadedColor)
                {
                    Rectangle r = new Rectangle(20 + _borderWidth / 2, TITLE_OFFSET, (int)Math.Ceiling(sizeText.Width), (int)Math.Ceiling(sizeText.Height));
                    LinearGradientBrush linear = new LinearGradientBrush(r, this.BackColor, _shapeBackColor, LinearGradientMode.Vertical);
                    linear.Blend = blend;
                    g.FillRectangle(linear, r);
                }
                // X = 20 + border/2 equals topLeft.X + 2 * RADIUS in CreateShape, the exact start
                // of the gap; with border 5 both are 22.
                g.DrawString(this.Text, _titleFont, new SolidBrush(_titleColor), new PointF(20 + _borderWidth / 2, TITLE_OFFSET));
            }
        }

        private void ExtendedGroupBox_BackColorChanged(object sender, EventArgs e)
        {
            foreach (Control ctrl in this.Controls)
            {
                // An exception from one child is ignored, so the remaining children still get the
                // color.
                try
                {
                    ctrl.BackColor = this.BackColor;
                }
                catch (System.Exception)
                {
                }
            }
        }

        private void ExtendedGroupBox_FontChanged(object sender, EventArgs e)
        {
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Font = this.Font;
            }

        }

        /// <summary>
        /// Closed rounded rectangle used for filling. Its top edge sits at border/2 + textHeight/2,
        /// so it passes through the title's middle. Left and top are inset by half the border
        /// width, right and bottom by the full width. Each arc fits a square with sides of 2 *
        /// pRadius.
        /// </summary>
        private GraphicsPath CreateBackgroundShape(int x, int y, int width, int height, int pRadius, int pTextHeight)
        {
            GraphicsPath shape = new GraphicsPath();
            Point topLeft = new Point(x + _borderWidth / 2, y + _borderWidth / 2 + pTextHeight / 2);
            Point topRight = new Point(x + width - _borderWidth, y + _borderWidth / 2 + pTextHeight / 2);
            Point bottomRight = new Point(x + width - _borderWidth, y + height - _borderWidth);
            Point bottomLeft = new Point(x + _borderWidth / 2, y + height - _borderWidth);
            shape.StartFigure();
            shape.AddArc(topLeft.X, topLeft.Y, pRadius * 2, pRadius * 2, 180f, 90f);
            shape.AddLine(topLeft.X + 2 * pRadius, topLeft.Y, topRight.X - 2 * pRadius, topLeft.Y);
            shape.AddArc(topRight.X - 2 * pRadius, topRight.Y, pRadius * 2, pRadius * 2, 270f, 90f);

            shape.AddLine(topRight.X, topRight.Y + pRadius * 2, bottomRight.X, bottomRight.Y - pRadius * 2);
            shape.AddArc(bottomRight.X - 2 * pRadius, bottomRight.Y - 2 * pRadius, pRadius * 2, pRadius * 2, 0f, 90f);

            shape.AddLine(bottomRight.X - pRadius * 2, bottomRight.Y, bottomLeft.X + pRadius * 2, bottomLeft.Y);
            shape.AddArc(bottomLeft.X, bottomLeft.Y - 2 * pRadius, pRadius * 2, pRadius * 2, 90f, 90f);

            shape.AddLine(bottomLeft.X, bottomLeft.Y - 2 * pRadius, topLeft.X, topLeft.Y + pRadius * 2);
            shape.CloseFigure();
            return shape;
        }

        /// <summary>
        /// Outline made of two open figures. The first is only the top-left corner and ends where
        /// the title begins. StartFigure then resumes pTextWidth further right. Example: border 5,
        /// radius 10 and a 60-wide title leave no line from x = 22 to x = 82.
        /// </summary>
        private GraphicsPath CreateShape(int x, int y, int width, int height, int pRadius, int pTextHeight, int pTextWidth)
        {
            GraphicsPath shape = new GraphicsPath();
            Point topLeft = new Point(x + _borderWidth / 2, y + _borderWidth / 2 + pTextHeight / 2);
            Point topRight = new Point(x + width - _borderWidth, y + _borderWidth / 2 + pTextHeight / 2);
            Point bottomRight = new Point(x + width - _borderWidth, y + height - _borderWidth);
            Point bottomLeft = new Point(x + _borderWidth / 2, y + height - _borderWidth);
            shape.StartFigure();
            shape.AddArc(topLeft.X, topLeft.Y, pRadius * 2, pRadius * 2, 180f, 90f);
            shape.AddLine(topLeft.X + 2 * pRadius, topLeft.Y, topLeft.X + 2 * pRadius, topLeft.Y);
            shape.StartFigure();
            shape.AddLine(topLeft.X + 2 * pRadius + pTextWidth, topLeft.Y, topRight.X - 2 * pRadius, topRight.Y);
            shape.AddArc(topRight.X - 2 * pRadius, topRight.Y, pRadius * 2, pRadius * 2, 270f, 90f);
            shape.AddLine(topRight.X, topRight.Y + pRadius * 2, bottomRight.X, bottomRight.Y - pRadius * 2);
            shape.AddArc(bottomRight.X - 2 * pRadius, bottomRight.Y - 2 * pRadius, pRadius * 2, pRadius * 2, 0f, 90f);
            shape.AddLine(bottomRight.X - pRadius * 2, bottomRight.Y, bottomLeft.X + pRadius * 2, bottomLeft.Y);
            shape.AddArc(bottomLeft.X, bottomLeft.Y - 2 * pRadius, pRadius * 2, pRadius * 2, 90f, 90f);
            // Ends at y + pRadius, the start point of the first arc, so the left edge meets that
            // corner; unlike the background, the figure is not closed.
            shape.AddLine(bottomLeft.X, bottomLeft.Y - 2 * pRadius, topLeft.X, topLeft.Y + pRadius);

            return shape;
        }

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
            this.SuspendLayout();
            this.BackColorChanged += new System.EventHandler(this.ExtendedGroupBox_BackColorChanged);
            this.FontChanged += new System.EventHandler(this.ExtendedGroupBox_FontChanged);
            this.ResumeLayout(false);
        }
    }
}

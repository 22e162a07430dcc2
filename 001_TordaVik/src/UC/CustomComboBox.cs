using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace TordaVik.UC
{
    /// <summary>
    /// Custom combo box for the hmi parametrage.
    /// </summary>
    public class CustomComboBox : Control
    {
        #region Private attributes

        // Visible frame
        private Size arrowSize;
        private Rectangle arrowRectangle;
        private Rectangle topTextBoxRectangle;
        private Label _lblMessage;

        // Colors of the Custom Control
        private const int mMargin = 1;
        private Color _backColor;
        private Color _backColorSelected;
        private Color _foreColor;
        private Color _borderColor;

        private int _borderWidth;
        private Font _font;
        private const int ARROW_WIDTH = 15;
        private Color _buttonColor;
        private ComboBoxState arrowState = ComboBoxState.Normal;
        #endregion
        #region Constructor & Destructor

        /// <summary>
        /// Constructor with text as parameter.
        /// </summary>
        /// <param name="pTextMessage">Text displayed in the middle of the custom combo box.</param>
        public CustomComboBox(string pTextMessage)
        {
            InitializeComponent();
            // The label covers the text area and is sized again on every paint, so it sits between
            // the borders and the arrow button.
            this.Controls.Add(_lblMessage);
            _lblMessage.Text = pTextMessage;
            _lblMessage.AutoSize = false;
            _lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Methode to set the options of the Custom Combo box.
        /// NB : The colors can be given in html format, ex: #FFFFFF.
        /// The font must be given according to the paramters of the Font class,
        /// ex : new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold, GraphicsUnit.Pixel) 
        /// </summary>
        /// <param name="pBackColor">Background color of the control.</param>
        /// <param name="pFont">Font of the pTextMessage.</param>
        /// <param name="pForeColor">Color of the text displayed.</param>
        /// <param name="pBorderWidth">Border width of the custom control.</param>
        /// <param name="pBorderColor">Border color of the control.</param>
        public void SetupGraphics(Color pBackColor, Font pFont, Color pForeColor, int pBorderWidth, Color pBorderColor, Color pBackColorSelected, Color pButtonColor)
        {
            this._backColor = pBackColor;
            this._backColorSelected = pBackColorSelected;
            this._foreColor = pForeColor;
            this._font = pFont;
            this._borderWidth = pBorderWidth;
            this._borderColor = pBorderColor;
            this._buttonColor = pButtonColor;

            this.BackColor = _backColor;

            _lblMessage.Font = this._font;
            _lblMessage.ForeColor = this._foreColor;
            // The label's resting color is the button color, and MouseLeave restores the same one.
            // The control's own BackColor shows only around the label.
            _lblMessage.BackColor = pButtonColor;
        }

        /// <summary>
        /// Property AutoSize.
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                return _lblMessage.AutoSize;
            }
            set
            {
                _lblMessage.AutoSize = value;
            }
        }

        /// <summary>
        /// Property Text.
        /// </summary>
        public override string Text
        {
            get
            {
                return _lblMessage.Text;
            }
            set
            {
                _lblMessage.Text = value;
            }
        }
        #endregion
        #region Override methods

        /// <summary>
        /// OnPaint override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draw the button with an arrow down
            arrowSize = new Size(ARROW_WIDTH, ClientRectangle.Height - 4);     //taille du carré arrow [ARROW_WIDTH , height_of_control - 4]
            // The arrow button sits 2 px from the right edge and top. For a control 100 × 24, it
            // is 15 × 20 at x = 83, y = 2.
            arrowRectangle = new Rectangle(ClientRectangle.X + ClientRectangle.Width - 1 - arrowSize.Width - 1, ClientRectangle.Y + 2, arrowSize.Width, arrowSize.Height);
            topTextBoxRectangle = new Rectangle(ClientRectangle.X + 1, ClientRectangle.Y + 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2);

            _lblMessage.Location = new Point(2, 2);
            // The label width is the inner box less the arrow and a 2 px gap. For a control 100
            // wide, that is 98 − 15 − 2 = 81.
            _lblMessage.Width = topTextBoxRectangle.Width - arrowRectangle.Width - 2;
            _lblMessage.Height = topTextBoxRectangle.Height - 2;

            // Draw the rectangle with the border
            e.Graphics.DrawRectangle(new Pen(new SolidBrush(_borderColor), _borderWidth), topTextBoxRectangle);
            // Draw the drop down button with its arrow; without Visual Styles (Mono) the plain
            // button is drawn, as OnMouseDown tests.
            if (ComboBoxRenderer.IsSupported)
                ComboBoxRenderer.DrawDropDownButton(e.Graphics, arrowRectangle, arrowState);
            else
                ControlPaint.DrawComboButton(e.Graphics, arrowRectangle, ButtonState.Normal);
        }

        /// <summary>
        /// OnMouseDown override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Test if the control supports Visual Styles.
            // Because of Mono Support for controls, comboboxes with Visual Styles, will crash Mono Driver.
            if (arrowRectangle.Contains(e.Location) && ComboBoxRenderer.IsSupported)
            {
                // Change the style of the ComboBox when clicked.
                arrowState = ComboBoxState.Pressed;
                Invalidate();
            }
        }

        /// <summary>
        /// OnMouseUp override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Test if the control supports Visual Styles.
            // Because of Mono Support for controls, comboboxes with Visual Styles, will crash Mono Driver.
            if (arrowRectangle.Contains(e.Location) && ComboBoxRenderer.IsSupported)
            {
                arrowState = ComboBoxState.Normal;
                Invalidate();
            }
        }

        /// <summary>
        /// OnClick override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        /// <summary>
        /// Action on the Text message on the custom combo box when clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _lblMessage_Click(object sender, EventArgs e)
        {
            // A click on the label is forwarded so that Click fires for the whole control.
            // Otherwise the label would take the click for itself.
            this.OnClick(e);
        }

        private void _lblMessage_MouseEnter(object sender, EventArgs e)
        {
            _lblMessage.BackColor = _backColorSelected;
        }

        private void _lblMessage_MouseLeave(object sender, EventArgs e)
        {
            _lblMessage.BackColor = _buttonColor;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// InitializeComponent funcion for all the component and his specifications.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _lblMessage
            // 
            this._lblMessage.AutoSize = true;
            this._lblMessage.Location = new System.Drawing.Point(0, 0);
            this._lblMessage.Name = "_lblMessage";
            this._lblMessage.Size = new System.Drawing.Size(100, 23);
            this._lblMessage.TabIndex = 0;
            this._lblMessage.Text = "label1";
            this._lblMessage.Click += new System.EventHandler(this._lblMessage_Click);
            this._lblMessage.MouseEnter += new System.EventHandler(_lblMessage_MouseEnter);
            this._lblMessage.MouseLeave += new System.EventHandler(_lblMessage_MouseLeave);

            this.ResumeLayout(false);
        }
        #endregion
    }
}

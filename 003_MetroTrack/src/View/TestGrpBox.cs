/*
 * Builds a form holding one ExtendedGroupBox made in code rather than by the designer, placed at
 * (100, 100) with a 200 by 200 size, a red Arial 8 title and a black border three pixels wide.
 */
using System.Drawing;
using System.Windows.Forms;
using TordaVik.UC;

namespace MetroTrack.View
{
    public partial class TestGrpBox : Form
    {
        public TestGrpBox()
        {
            InitializeComponent();

            ExtendedGroupBox extendedGroupBox1 = new ExtendedGroupBox();
            extendedGroupBox1.Text = "toto";
            extendedGroupBox1.Width = 200;
            extendedGroupBox1.Height = 200;
            extendedGroupBox1.Location = new Point(100, 100);

            extendedGroupBox1.TitleColor = Color.Red;
            extendedGroupBox1.TitleFont = new Font("Arial", 8, FontStyle.Regular);

            extendedGroupBox1.BorderColor = Color.Black;
            extendedGroupBox1.BorderWidth = 3;
            
            this.Controls.Add(extendedGroupBox1);
        }
    }
}

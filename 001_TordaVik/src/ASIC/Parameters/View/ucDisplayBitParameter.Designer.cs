using TordaVik;

namespace TordaVik.ASIC.Parameters.View
{
    partial class ucDisplayBitParameter
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Propriété de sélection du paramètre à afficher
        /// </summary>
        public uint Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkboxBit31 = new System.Windows.Forms.CheckBox();
            this.chkboxBit30 = new System.Windows.Forms.CheckBox();
            this.chkboxBit29 = new System.Windows.Forms.CheckBox();
            this.chkboxBit28 = new System.Windows.Forms.CheckBox();
            this.chkboxBit27 = new System.Windows.Forms.CheckBox();
            this.chkboxBit26 = new System.Windows.Forms.CheckBox();
            this.chkboxBit25 = new System.Windows.Forms.CheckBox();
            this.chkboxBit24 = new System.Windows.Forms.CheckBox();
            this.chkboxBit23 = new System.Windows.Forms.CheckBox();
            this.chkboxBit22 = new System.Windows.Forms.CheckBox();
            this.chkboxBit21 = new System.Windows.Forms.CheckBox();
            this.chkboxBit20 = new System.Windows.Forms.CheckBox();
            this.chkboxBit19 = new System.Windows.Forms.CheckBox();
            this.chkboxBit18 = new System.Windows.Forms.CheckBox();
            this.chkboxBit17 = new System.Windows.Forms.CheckBox();
            this.chkboxBit16 = new System.Windows.Forms.CheckBox();
            this.chkboxBit15 = new System.Windows.Forms.CheckBox();
            this.chkboxBit14 = new System.Windows.Forms.CheckBox();
            this.chkboxBit13 = new System.Windows.Forms.CheckBox();
            this.chkboxBit12 = new System.Windows.Forms.CheckBox();
            this.chkboxBit11 = new System.Windows.Forms.CheckBox();
            this.chkboxBit10 = new System.Windows.Forms.CheckBox();
            this.chkboxBit9 = new System.Windows.Forms.CheckBox();
            this.chkboxBit8 = new System.Windows.Forms.CheckBox();
            this.chkboxBit7 = new System.Windows.Forms.CheckBox();
            this.chkboxBit6 = new System.Windows.Forms.CheckBox();
            this.chkboxBit5 = new System.Windows.Forms.CheckBox();
            this.chkboxBit4 = new System.Windows.Forms.CheckBox();
            this.chkboxBit3 = new System.Windows.Forms.CheckBox();
            this.chkboxBit2 = new System.Windows.Forms.CheckBox();
            this.chkboxBit1 = new System.Windows.Forms.CheckBox();
            this.chkboxBit0 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkboxBit31
            // 
            this.chkboxBit31.AutoSize = true;
            this.chkboxBit31.Location = new System.Drawing.Point(193, 358);
            this.chkboxBit31.Name = "chkboxBit31";
            this.chkboxBit31.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit31.TabIndex = 23;
            this.chkboxBit31.Text = "Bit 31";
            this.chkboxBit31.UseVisualStyleBackColor = true;
            // 
            // chkboxBit30
            // 
            this.chkboxBit30.AutoSize = true;
            this.chkboxBit30.Location = new System.Drawing.Point(193, 335);
            this.chkboxBit30.Name = "chkboxBit30";
            this.chkboxBit30.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit30.TabIndex = 22;
            this.chkboxBit30.Text = "Bit 30";
            this.chkboxBit30.UseVisualStyleBackColor = true;
            // 
            // chkboxBit29
            // 
            this.chkboxBit29.AutoSize = true;
            this.chkboxBit29.Location = new System.Drawing.Point(193, 312);
            this.chkboxBit29.Name = "chkboxBit29";
            this.chkboxBit29.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit29.TabIndex = 25;
            this.chkboxBit29.Text = "Bit 29";
            this.chkboxBit29.UseVisualStyleBackColor = true;
            // 
            // chkboxBit28
            // 
            this.chkboxBit28.AutoSize = true;
            this.chkboxBit28.Location = new System.Drawing.Point(193, 289);
            this.chkboxBit28.Name = "chkboxBit28";
            this.chkboxBit28.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit28.TabIndex = 24;
            this.chkboxBit28.Text = "Bit 28";
            this.chkboxBit28.UseVisualStyleBackColor = true;
            // 
            // chkboxBit27
            // 
            this.chkboxBit27.AutoSize = true;
            this.chkboxBit27.Location = new System.Drawing.Point(193, 266);
            this.chkboxBit27.Name = "chkboxBit27";
            this.chkboxBit27.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit27.TabIndex = 19;
            this.chkboxBit27.Text = "Bit 27";
            this.chkboxBit27.UseVisualStyleBackColor = true;
            // 
            // chkboxBit26
            // 
            this.chkboxBit26.AutoSize = true;
            this.chkboxBit26.Location = new System.Drawing.Point(193, 243);
            this.chkboxBit26.Name = "chkboxBit26";
            this.chkboxBit26.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit26.TabIndex = 18;
            this.chkboxBit26.Text = "Bit 26";
            this.chkboxBit26.UseVisualStyleBackColor = true;
            // 
            // chkboxBit25
            // 
            this.chkboxBit25.AutoSize = true;
            this.chkboxBit25.Location = new System.Drawing.Point(193, 220);
            this.chkboxBit25.Name = "chkboxBit25";
            this.chkboxBit25.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit25.TabIndex = 21;
            this.chkboxBit25.Text = "Bit 25";
            this.chkboxBit25.UseVisualStyleBackColor = true;
            // 
            // chkboxBit24
            // 
            this.chkboxBit24.AutoSize = true;
            this.chkboxBit24.Location = new System.Drawing.Point(193, 197);
            this.chkboxBit24.Name = "chkboxBit24";
            this.chkboxBit24.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit24.TabIndex = 20;
            this.chkboxBit24.Text = "Bit 24";
            this.chkboxBit24.UseVisualStyleBackColor = true;
            // 
            // chkboxBit23
            // 
            this.chkboxBit23.AutoSize = true;
            this.chkboxBit23.Location = new System.Drawing.Point(193, 174);
            this.chkboxBit23.Name = "chkboxBit23";
            this.chkboxBit23.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit23.TabIndex = 31;
            this.chkboxBit23.Text = "Bit 23";
            this.chkboxBit23.UseVisualStyleBackColor = true;
            // 
            // chkboxBit22
            // 
            this.chkboxBit22.AutoSize = true;
            this.chkboxBit22.Location = new System.Drawing.Point(193, 151);
            this.chkboxBit22.Name = "chkboxBit22";
            this.chkboxBit22.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit22.TabIndex = 30;
            this.chkboxBit22.Text = "Bit 22";
            this.chkboxBit22.UseVisualStyleBackColor = true;
            // 
            // chkboxBit21
            // 
            this.chkboxBit21.AutoSize = true;
            this.chkboxBit21.Location = new System.Drawing.Point(193, 128);
            this.chkboxBit21.Name = "chkboxBit21";
            this.chkboxBit21.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit21.TabIndex = 33;
            this.chkboxBit21.Text = "Bit 21";
            this.chkboxBit21.UseVisualStyleBackColor = true;
            // 
            // chkboxBit20
            // 
            this.chkboxBit20.AutoSize = true;
            this.chkboxBit20.Location = new System.Drawing.Point(193, 105);
            this.chkboxBit20.Name = "chkboxBit20";
            this.chkboxBit20.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit20.TabIndex = 32;
            this.chkboxBit20.Text = "Bit 20";
            this.chkboxBit20.UseVisualStyleBackColor = true;
            // 
            // chkboxBit19
            // 
            this.chkboxBit19.AutoSize = true;
            this.chkboxBit19.Location = new System.Drawing.Point(193, 82);
            this.chkboxBit19.Name = "chkboxBit19";
            this.chkboxBit19.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit19.TabIndex = 27;
            this.chkboxBit19.Text = "Bit 19";
            this.chkboxBit19.UseVisualStyleBackColor = true;
            // 
            // chkboxBit18
            // 
            this.chkboxBit18.AutoSize = true;
            this.chkboxBit18.Location = new System.Drawing.Point(193, 59);
            this.chkboxBit18.Name = "chkboxBit18";
            this.chkboxBit18.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit18.TabIndex = 26;
            this.chkboxBit18.Text = "Bit 18";
            this.chkboxBit18.UseVisualStyleBackColor = true;
            // 
            // chkboxBit17
            // 
            this.chkboxBit17.AutoSize = true;
            this.chkboxBit17.Location = new System.Drawing.Point(193, 36);
            this.chkboxBit17.Name = "chkboxBit17";
            this.chkboxBit17.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit17.TabIndex = 29;
            this.chkboxBit17.Text = "Bit 17";
            this.chkboxBit17.UseVisualStyleBackColor = true;
            // 
            // chkboxBit16
            // 
            this.chkboxBit16.AutoSize = true;
            this.chkboxBit16.Location = new System.Drawing.Point(193, 13);
            this.chkboxBit16.Name = "chkboxBit16";
            this.chkboxBit16.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit16.TabIndex = 28;
            this.chkboxBit16.Text = "Bit 16";
            this.chkboxBit16.UseVisualStyleBackColor = true;
            // 
            // chkboxBit15
            // 
            this.chkboxBit15.AutoSize = true;
            this.chkboxBit15.Location = new System.Drawing.Point(15, 358);
            this.chkboxBit15.Name = "chkboxBit15";
            this.chkboxBit15.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit15.TabIndex = 17;
            this.chkboxBit15.Text = "Bit 15";
            this.chkboxBit15.UseVisualStyleBackColor = true;
            // 
            // chkboxBit14
            // 
            this.chkboxBit14.AutoSize = true;
            this.chkboxBit14.Location = new System.Drawing.Point(15, 335);
            this.chkboxBit14.Name = "chkboxBit14";
            this.chkboxBit14.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit14.TabIndex = 6;
            this.chkboxBit14.Text = "Bit 14";
            this.chkboxBit14.UseVisualStyleBackColor = true;
            // 
            // chkboxBit13
            // 
            this.chkboxBit13.AutoSize = true;
            this.chkboxBit13.Location = new System.Drawing.Point(15, 312);
            this.chkboxBit13.Name = "chkboxBit13";
            this.chkboxBit13.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit13.TabIndex = 5;
            this.chkboxBit13.Text = "Bit 13";
            this.chkboxBit13.UseVisualStyleBackColor = true;
            // 
            // chkboxBit12
            // 
            this.chkboxBit12.AutoSize = true;
            this.chkboxBit12.Location = new System.Drawing.Point(15, 289);
            this.chkboxBit12.Name = "chkboxBit12";
            this.chkboxBit12.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit12.TabIndex = 8;
            this.chkboxBit12.Text = "Bit 12";
            this.chkboxBit12.UseVisualStyleBackColor = true;
            // 
            // chkboxBit11
            // 
            this.chkboxBit11.AutoSize = true;
            this.chkboxBit11.Location = new System.Drawing.Point(15, 266);
            this.chkboxBit11.Name = "chkboxBit11";
            this.chkboxBit11.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit11.TabIndex = 7;
            this.chkboxBit11.Text = "Bit 11";
            this.chkboxBit11.UseVisualStyleBackColor = true;
            // 
            // chkboxBit10
            // 
            this.chkboxBit10.AutoSize = true;
            this.chkboxBit10.Location = new System.Drawing.Point(15, 243);
            this.chkboxBit10.Name = "chkboxBit10";
            this.chkboxBit10.Size = new System.Drawing.Size(53, 17);
            this.chkboxBit10.TabIndex = 2;
            this.chkboxBit10.Text = "Bit 10";
            this.chkboxBit10.UseVisualStyleBackColor = true;
            // 
            // chkboxBit9
            // 
            this.chkboxBit9.AutoSize = true;
            this.chkboxBit9.Location = new System.Drawing.Point(15, 220);
            this.chkboxBit9.Name = "chkboxBit9";
            this.chkboxBit9.Size = new System.Drawing.Size(47, 17);
            this.chkboxBit9.TabIndex = 1;
            this.chkboxBit9.Text = "Bit 9";
            this.chkboxBit9.UseVisualStyleBackColor = true;
            // 
            // chkboxBit8
            // 
            this.chkboxBit8.AutoSize = true;
            this.chkboxBit8.Location = new System.Drawing.Point(15, 197);
            this.chkboxBit8.Name = "chkboxBit8";
            this.chkboxBit8.Size = new System.Drawing.Size(47, 17);
            this.chkboxBit8.TabIndex = 4;
            this.chkboxBit8.Text = "Bit 8";
            this.chkboxBit8.UseVisualStyleBackColor = true;
            // 
            // chkboxBit7
            // 
            this.chkboxBit7.AutoSize = true;
            this.chkboxBit7.Location = new System.Drawing.Point(15, 174);
            this.chkboxBit7.Name = "chkboxBit7";
            this.chkboxBit7.Size = new System.Drawing.Size(47, 17);
            this.chkboxBit7.TabIndex = 3;
            this.chkboxBit7.Text = "Bit 7";
            this.chkboxBit7.UseVisualStyleBackColor = true;
            // 
            // chkboxBit6
            // 
            this.chkboxBit6.AutoSize = true;
            this.chkboxBit6.Location = new System.Drawing.Point(15, 151);
            this.chkboxBit6.Name = "chkboxBit6";
            this.chkboxBit6.Size = new System.Drawing.Size(47, 17);
            this.chkboxBit6.TabIndex = 14;
            this.chkboxBit6.Text = "Bit 6";
            this.chkboxBit6.UseVisualStyleBackColor = true;
            // 
            // chkboxBit5
            // 
            this.chkboxBit5.AutoSize = true;
            this.chkboxBit5.Location = new System.Drawing.Point(15, 128);
            this.chkboxBit5.Name = "chkboxBit5";
            this.chkboxBit5.Size = new System.Drawing.Size(47, 17);
            this.chkboxBit5.TabIndex = 13;
            this.chkboxBit5.Text = "Bit 5";
            this.chkboxBit5.UseVisualStyleBackColor = true;
            // 
            // chkboxBit4
            // 
            this.chkboxBit4.AutoSize = true;
            this.chkboxBit4.Location = new System.Drawing.Point(15, 105);
            this.chkboxBit4.Name = "chkboxBit4";
            this.chkboxBit4.Size = new System.Drawing.Size(47, 17);
            this.chkboxBit4.TabIndex = 16;
            this.chkboxBit4.Text = "Bit 4";
            this.chkboxBit4.UseVisualStyleBackColor = true;
            // 
            // chkboxBit3
            // 
            this.chkboxBit3.AutoSize = true;
            this.chkboxBit3.Location = new System.Drawing.Point(15, 82);
            this.chkboxBit3.Name = "chkboxBit3";
            this.chkboxBit3.Size = new System.Drawing.Size(47, 17);
            this.chkboxBit3.TabIndex = 10;
            this.chkboxBit3.Text = "Bit 3";
            this.chkboxBit3.UseVisualStyleBackColor = true;
            // 
            // chkboxBit2
            // 
            this.chkboxBit2.AutoSize = true;
            this.chkboxBit2.Location = new System.Drawing.Point(15, 59);
            this.chkboxBit2.Name = "chkboxBit2";
            this.chkboxBit2.Size = new System.Drawing.Size(47, 17);
            this.chkboxBit2.TabIndex = 9;
            this.chkboxBit2.Text = "Bit 2";
            this.chkboxBit2.UseVisualStyleBackColor = true;
            // 
            // chkboxBit1
            // 
            this.chkboxBit1.AutoSize = true;
            this.chkboxBit1.Location = new System.Drawing.Point(15, 36);
            this.chkboxBit1.Name = "chkboxBit1";
            this.chkboxBit1.Size = new System.Drawing.Size(47, 17);
            this.chkboxBit1.TabIndex = 12;
            this.chkboxBit1.Text = "Bit 1";
            this.chkboxBit1.UseVisualStyleBackColor = true;
            // 
            // chkboxBit0
            // 
            this.chkboxBit0.AutoSize = true;
            this.chkboxBit0.Location = new System.Drawing.Point(15, 13);
            this.chkboxBit0.Name = "chkboxBit0";
            this.chkboxBit0.Size = new System.Drawing.Size(44, 17);
            this.chkboxBit0.TabIndex = 11;
            this.chkboxBit0.Text = "Bit0";
            this.chkboxBit0.UseVisualStyleBackColor = true;
            // 
            // ucDisplayBitParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkboxBit31);
            this.Controls.Add(this.chkboxBit30);
            this.Controls.Add(this.chkboxBit29);
            this.Controls.Add(this.chkboxBit28);
            this.Controls.Add(this.chkboxBit27);
            this.Controls.Add(this.chkboxBit26);
            this.Controls.Add(this.chkboxBit25);
            this.Controls.Add(this.chkboxBit24);
            this.Controls.Add(this.chkboxBit23);
            this.Controls.Add(this.chkboxBit22);
            this.Controls.Add(this.chkboxBit21);
            this.Controls.Add(this.chkboxBit20);
            this.Controls.Add(this.chkboxBit19);
            this.Controls.Add(this.chkboxBit18);
            this.Controls.Add(this.chkboxBit17);
            this.Controls.Add(this.chkboxBit16);
            this.Controls.Add(this.chkboxBit15);
            this.Controls.Add(this.chkboxBit14);
            this.Controls.Add(this.chkboxBit13);
            this.Controls.Add(this.chkboxBit12);
            this.Controls.Add(this.chkboxBit11);
            this.Controls.Add(this.chkboxBit10);
            this.Controls.Add(this.chkboxBit9);
            this.Controls.Add(this.chkboxBit8);
            this.Controls.Add(this.chkboxBit7);
            this.Controls.Add(this.chkboxBit6);
            this.Controls.Add(this.chkboxBit5);
            this.Controls.Add(this.chkboxBit4);
            this.Controls.Add(this.chkboxBit3);
            this.Controls.Add(this.chkboxBit2);
            this.Controls.Add(this.chkboxBit1);
            this.Controls.Add(this.chkboxBit0);
            this.Name = "ucDisplayBitParameter";
            this.Size = new System.Drawing.Size(361, 390);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkboxBit31;
        private System.Windows.Forms.CheckBox chkboxBit30;
        private System.Windows.Forms.CheckBox chkboxBit29;
        private System.Windows.Forms.CheckBox chkboxBit28;
        private System.Windows.Forms.CheckBox chkboxBit27;
        private System.Windows.Forms.CheckBox chkboxBit26;
        private System.Windows.Forms.CheckBox chkboxBit25;
        private System.Windows.Forms.CheckBox chkboxBit24;
        private System.Windows.Forms.CheckBox chkboxBit23;
        private System.Windows.Forms.CheckBox chkboxBit22;
        private System.Windows.Forms.CheckBox chkboxBit21;
        private System.Windows.Forms.CheckBox chkboxBit20;
        private System.Windows.Forms.CheckBox chkboxBit19;
        private System.Windows.Forms.CheckBox chkboxBit18;
        private System.Windows.Forms.CheckBox chkboxBit17;
        private System.Windows.Forms.CheckBox chkboxBit16;
        private System.Windows.Forms.CheckBox chkboxBit15;
        private System.Windows.Forms.CheckBox chkboxBit14;
        private System.Windows.Forms.CheckBox chkboxBit13;
        private System.Windows.Forms.CheckBox chkboxBit12;
        private System.Windows.Forms.CheckBox chkboxBit11;
        private System.Windows.Forms.CheckBox chkboxBit10;
        private System.Windows.Forms.CheckBox chkboxBit9;
        private System.Windows.Forms.CheckBox chkboxBit8;
        private System.Windows.Forms.CheckBox chkboxBit7;
        private System.Windows.Forms.CheckBox chkboxBit6;
        private System.Windows.Forms.CheckBox chkboxBit5;
        private System.Windows.Forms.CheckBox chkboxBit4;
        private System.Windows.Forms.CheckBox chkboxBit3;
        private System.Windows.Forms.CheckBox chkboxBit2;
        private System.Windows.Forms.CheckBox chkboxBit1;
        private System.Windows.Forms.CheckBox chkboxBit0;
    }
}

namespace WRPN
{
    partial class fmStatus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmStatus));
            this.lbHistory = new System.Windows.Forms.ListBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.tbPrgmLine = new System.Windows.Forms.TextBox();
            this.tbPrgmPos = new System.Windows.Forms.TextBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.tbIndexB = new System.Windows.Forms.TextBox();
            this.tbIndexF = new System.Windows.Forms.TextBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.tbLastXB = new System.Windows.Forms.TextBox();
            this.tbLastXF = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.tbXB = new System.Windows.Forms.TextBox();
            this.tbXF = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.tbYB = new System.Windows.Forms.TextBox();
            this.tbYF = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.tbZB = new System.Windows.Forms.TextBox();
            this.tbZF = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.tbTB = new System.Windows.Forms.TextBox();
            this.tbTF = new System.Windows.Forms.TextBox();
            this.cbOverflow = new System.Windows.Forms.CheckBox();
            this.cbCarry = new System.Windows.Forms.CheckBox();
            this.cbLeading0 = new System.Windows.Forms.CheckBox();
            this.cbUser2 = new System.Windows.Forms.CheckBox();
            this.cbUser1 = new System.Windows.Forms.CheckBox();
            this.cbUser0 = new System.Windows.Forms.CheckBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.tbWordSize = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.tbFloat = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.tbArithMode = new System.Windows.Forms.TextBox();
            this.tbOptMode = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbHistory
            // 
            this.lbHistory.FormattingEnabled = true;
            this.lbHistory.Location = new System.Drawing.Point(443, 20);
            this.lbHistory.Name = "lbHistory";
            this.lbHistory.ScrollAlwaysVisible = true;
            this.lbHistory.Size = new System.Drawing.Size(90, 420);
            this.lbHistory.TabIndex = 73;
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(26, 411);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(54, 13);
            this.Label11.TabIndex = 72;
            this.Label11.Text = "Prgm Line";
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Location = new System.Drawing.Point(13, 385);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(71, 13);
            this.Label12.TabIndex = 71;
            this.Label12.Text = "Prgm Position";
            // 
            // tbPrgmLine
            // 
            this.tbPrgmLine.Location = new System.Drawing.Point(86, 408);
            this.tbPrgmLine.Name = "tbPrgmLine";
            this.tbPrgmLine.Size = new System.Drawing.Size(161, 20);
            this.tbPrgmLine.TabIndex = 70;
            // 
            // tbPrgmPos
            // 
            this.tbPrgmPos.Location = new System.Drawing.Point(86, 382);
            this.tbPrgmPos.Name = "tbPrgmPos";
            this.tbPrgmPos.Size = new System.Drawing.Size(161, 20);
            this.tbPrgmPos.TabIndex = 69;
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(47, 341);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(33, 13);
            this.Label10.TabIndex = 68;
            this.Label10.Text = "Index";
            // 
            // tbIndexB
            // 
            this.tbIndexB.Location = new System.Drawing.Point(260, 338);
            this.tbIndexB.Name = "tbIndexB";
            this.tbIndexB.Size = new System.Drawing.Size(161, 20);
            this.tbIndexB.TabIndex = 67;
            // 
            // tbIndexF
            // 
            this.tbIndexF.Location = new System.Drawing.Point(86, 338);
            this.tbIndexF.Name = "tbIndexF";
            this.tbIndexF.Size = new System.Drawing.Size(161, 20);
            this.tbIndexF.TabIndex = 66;
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(43, 315);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(37, 13);
            this.Label9.TabIndex = 65;
            this.Label9.Text = "Last X";
            // 
            // tbLastXB
            // 
            this.tbLastXB.Location = new System.Drawing.Point(260, 312);
            this.tbLastXB.Name = "tbLastXB";
            this.tbLastXB.Size = new System.Drawing.Size(161, 20);
            this.tbLastXB.TabIndex = 64;
            // 
            // tbLastXF
            // 
            this.tbLastXF.Location = new System.Drawing.Point(86, 312);
            this.tbLastXF.Name = "tbLastXF";
            this.tbLastXF.Size = new System.Drawing.Size(161, 20);
            this.tbLastXF.TabIndex = 63;
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(39, 274);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(45, 13);
            this.Label8.TabIndex = 62;
            this.Label8.Text = "Stack X";
            // 
            // tbXB
            // 
            this.tbXB.Location = new System.Drawing.Point(260, 271);
            this.tbXB.Name = "tbXB";
            this.tbXB.Size = new System.Drawing.Size(161, 20);
            this.tbXB.TabIndex = 61;
            // 
            // tbXF
            // 
            this.tbXF.Location = new System.Drawing.Point(86, 271);
            this.tbXF.Name = "tbXF";
            this.tbXF.Size = new System.Drawing.Size(161, 20);
            this.tbXF.TabIndex = 60;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(39, 248);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(45, 13);
            this.Label7.TabIndex = 59;
            this.Label7.Text = "Stack Y";
            // 
            // tbYB
            // 
            this.tbYB.Location = new System.Drawing.Point(260, 245);
            this.tbYB.Name = "tbYB";
            this.tbYB.Size = new System.Drawing.Size(161, 20);
            this.tbYB.TabIndex = 58;
            // 
            // tbYF
            // 
            this.tbYF.Location = new System.Drawing.Point(86, 245);
            this.tbYF.Name = "tbYF";
            this.tbYF.Size = new System.Drawing.Size(161, 20);
            this.tbYF.TabIndex = 57;
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(39, 222);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(45, 13);
            this.Label6.TabIndex = 56;
            this.Label6.Text = "Stack Z";
            // 
            // tbZB
            // 
            this.tbZB.Location = new System.Drawing.Point(260, 219);
            this.tbZB.Name = "tbZB";
            this.tbZB.Size = new System.Drawing.Size(161, 20);
            this.tbZB.TabIndex = 55;
            // 
            // tbZF
            // 
            this.tbZF.Location = new System.Drawing.Point(86, 219);
            this.tbZF.Name = "tbZF";
            this.tbZF.Size = new System.Drawing.Size(161, 20);
            this.tbZF.TabIndex = 54;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(39, 196);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(45, 13);
            this.Label5.TabIndex = 53;
            this.Label5.Text = "Stack T";
            // 
            // tbTB
            // 
            this.tbTB.Location = new System.Drawing.Point(260, 193);
            this.tbTB.Name = "tbTB";
            this.tbTB.Size = new System.Drawing.Size(161, 20);
            this.tbTB.TabIndex = 52;
            // 
            // tbTF
            // 
            this.tbTF.Location = new System.Drawing.Point(86, 193);
            this.tbTF.Name = "tbTF";
            this.tbTF.Size = new System.Drawing.Size(161, 20);
            this.tbTF.TabIndex = 51;
            // 
            // cbOverflow
            // 
            this.cbOverflow.AutoSize = true;
            this.cbOverflow.Location = new System.Drawing.Point(260, 157);
            this.cbOverflow.Name = "cbOverflow";
            this.cbOverflow.Size = new System.Drawing.Size(68, 17);
            this.cbOverflow.TabIndex = 50;
            this.cbOverflow.Text = "Overflow";
            this.cbOverflow.UseVisualStyleBackColor = true;
            // 
            // cbCarry
            // 
            this.cbCarry.AutoSize = true;
            this.cbCarry.Location = new System.Drawing.Point(173, 157);
            this.cbCarry.Name = "cbCarry";
            this.cbCarry.Size = new System.Drawing.Size(50, 17);
            this.cbCarry.TabIndex = 49;
            this.cbCarry.Text = "Carry";
            this.cbCarry.UseVisualStyleBackColor = true;
            // 
            // cbLeading0
            // 
            this.cbLeading0.AutoSize = true;
            this.cbLeading0.Location = new System.Drawing.Point(86, 157);
            this.cbLeading0.Name = "cbLeading0";
            this.cbLeading0.Size = new System.Drawing.Size(73, 17);
            this.cbLeading0.TabIndex = 48;
            this.cbLeading0.Text = "Leading 0";
            this.cbLeading0.UseVisualStyleBackColor = true;
            // 
            // cbUser2
            // 
            this.cbUser2.AutoSize = true;
            this.cbUser2.Location = new System.Drawing.Point(260, 134);
            this.cbUser2.Name = "cbUser2";
            this.cbUser2.Size = new System.Drawing.Size(57, 17);
            this.cbUser2.TabIndex = 47;
            this.cbUser2.Text = "User 2";
            this.cbUser2.UseVisualStyleBackColor = true;
            // 
            // cbUser1
            // 
            this.cbUser1.AutoSize = true;
            this.cbUser1.Location = new System.Drawing.Point(173, 134);
            this.cbUser1.Name = "cbUser1";
            this.cbUser1.Size = new System.Drawing.Size(57, 17);
            this.cbUser1.TabIndex = 46;
            this.cbUser1.Text = "User 1";
            this.cbUser1.UseVisualStyleBackColor = true;
            // 
            // cbUser0
            // 
            this.cbUser0.AutoSize = true;
            this.cbUser0.Location = new System.Drawing.Point(86, 134);
            this.cbUser0.Name = "cbUser0";
            this.cbUser0.Size = new System.Drawing.Size(57, 17);
            this.cbUser0.TabIndex = 45;
            this.cbUser0.Text = "User 0";
            this.cbUser0.UseVisualStyleBackColor = true;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(28, 111);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(56, 13);
            this.Label4.TabIndex = 44;
            this.Label4.Text = "Word Size";
            // 
            // tbWordSize
            // 
            this.tbWordSize.Location = new System.Drawing.Point(86, 108);
            this.tbWordSize.Name = "tbWordSize";
            this.tbWordSize.Size = new System.Drawing.Size(161, 20);
            this.tbWordSize.TabIndex = 43;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(50, 85);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(30, 13);
            this.Label3.TabIndex = 42;
            this.Label3.Text = "Float";
            // 
            // tbFloat
            // 
            this.tbFloat.Location = new System.Drawing.Point(86, 82);
            this.tbFloat.Name = "tbFloat";
            this.tbFloat.Size = new System.Drawing.Size(161, 20);
            this.tbFloat.TabIndex = 41;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(30, 59);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(55, 13);
            this.Label2.TabIndex = 40;
            this.Label2.Text = "ArithMode";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(36, 33);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(48, 13);
            this.Label1.TabIndex = 39;
            this.Label1.Text = "OpMode";
            // 
            // tbArithMode
            // 
            this.tbArithMode.Location = new System.Drawing.Point(86, 56);
            this.tbArithMode.Name = "tbArithMode";
            this.tbArithMode.Size = new System.Drawing.Size(161, 20);
            this.tbArithMode.TabIndex = 38;
            // 
            // tbOptMode
            // 
            this.tbOptMode.Location = new System.Drawing.Point(86, 30);
            this.tbOptMode.Name = "tbOptMode";
            this.tbOptMode.Size = new System.Drawing.Size(161, 20);
            this.tbOptMode.TabIndex = 37;
            // 
            // fmStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 457);
            this.Controls.Add(this.lbHistory);
            this.Controls.Add(this.Label11);
            this.Controls.Add(this.Label12);
            this.Controls.Add(this.tbPrgmLine);
            this.Controls.Add(this.tbPrgmPos);
            this.Controls.Add(this.Label10);
            this.Controls.Add(this.tbIndexB);
            this.Controls.Add(this.tbIndexF);
            this.Controls.Add(this.Label9);
            this.Controls.Add(this.tbLastXB);
            this.Controls.Add(this.tbLastXF);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.tbXB);
            this.Controls.Add(this.tbXF);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.tbYB);
            this.Controls.Add(this.tbYF);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.tbZB);
            this.Controls.Add(this.tbZF);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.tbTB);
            this.Controls.Add(this.tbTF);
            this.Controls.Add(this.cbOverflow);
            this.Controls.Add(this.cbCarry);
            this.Controls.Add(this.cbLeading0);
            this.Controls.Add(this.cbUser2);
            this.Controls.Add(this.cbUser1);
            this.Controls.Add(this.cbUser0);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.tbWordSize);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.tbFloat);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.tbArithMode);
            this.Controls.Add(this.tbOptMode);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "fmStatus";
            this.Text = "WRPN CalcState Status";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ListBox lbHistory;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.Label Label12;
        internal System.Windows.Forms.TextBox tbPrgmLine;
        internal System.Windows.Forms.TextBox tbPrgmPos;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.TextBox tbIndexB;
        internal System.Windows.Forms.TextBox tbIndexF;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.TextBox tbLastXB;
        internal System.Windows.Forms.TextBox tbLastXF;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.TextBox tbXB;
        internal System.Windows.Forms.TextBox tbXF;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.TextBox tbYB;
        internal System.Windows.Forms.TextBox tbYF;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.TextBox tbZB;
        internal System.Windows.Forms.TextBox tbZF;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox tbTB;
        internal System.Windows.Forms.TextBox tbTF;
        internal System.Windows.Forms.CheckBox cbOverflow;
        internal System.Windows.Forms.CheckBox cbCarry;
        internal System.Windows.Forms.CheckBox cbLeading0;
        internal System.Windows.Forms.CheckBox cbUser2;
        internal System.Windows.Forms.CheckBox cbUser1;
        internal System.Windows.Forms.CheckBox cbUser0;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.TextBox tbWordSize;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.TextBox tbFloat;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox tbArithMode;
        internal System.Windows.Forms.TextBox tbOptMode;
    }
}

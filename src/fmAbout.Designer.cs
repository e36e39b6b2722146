namespace WRPN
{
    partial class fmAbout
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmAbout));
            this.llEmail = new System.Windows.Forms.LinkLabel();
            this.lbEmail = new System.Windows.Forms.Label();
            this.llWeb = new System.Windows.Forms.LinkLabel();
            this.lbHome = new System.Windows.Forms.Label();
            this.lbDate = new System.Windows.Forms.Label();
            this.lbAuthor = new System.Windows.Forms.Label();
            this.lbFramework = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.lbSubTitle = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.bnOK = new System.Windows.Forms.Button();
            this.pbAldetix = new System.Windows.Forms.PictureBox();
            this.pbCalc = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbAldetix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCalc)).BeginInit();
            this.SuspendLayout();
            // 
            // llEmail
            // 
            this.llEmail.AutoSize = true;
            this.llEmail.Location = new System.Drawing.Point(208, 185);
            this.llEmail.Name = "llEmail";
            this.llEmail.Size = new System.Drawing.Size(31, 13);
            this.llEmail.TabIndex = 25;
            this.llEmail.TabStop = true;
            this.llEmail.Text = "email";
            this.llEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llEmail_LinkClicked);
            // 
            // lbEmail
            // 
            this.lbEmail.AutoSize = true;
            this.lbEmail.Location = new System.Drawing.Point(164, 185);
            this.lbEmail.Name = "lbEmail";
            this.lbEmail.Size = new System.Drawing.Size(38, 13);
            this.lbEmail.TabIndex = 24;
            this.lbEmail.Text = "Email: ";
            // 
            // llWeb
            // 
            this.llWeb.AutoSize = true;
            this.llWeb.Location = new System.Drawing.Point(208, 164);
            this.llWeb.Name = "llWeb";
            this.llWeb.Size = new System.Drawing.Size(27, 13);
            this.llWeb.TabIndex = 23;
            this.llWeb.TabStop = true;
            this.llWeb.Text = "web";
            this.llWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llWeb_LinkClicked);
            // 
            // lbHome
            // 
            this.lbHome.AutoSize = true;
            this.lbHome.Location = new System.Drawing.Point(164, 164);
            this.lbHome.Name = "lbHome";
            this.lbHome.Size = new System.Drawing.Size(41, 13);
            this.lbHome.TabIndex = 22;
            this.lbHome.Text = "Home: ";
            // 
            // lbDate
            // 
            this.lbDate.AutoSize = true;
            this.lbDate.Location = new System.Drawing.Point(164, 101);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new System.Drawing.Size(36, 13);
            this.lbDate.TabIndex = 21;
            this.lbDate.Text = "Date: ";
            // 
            // lbAuthor
            // 
            this.lbAuthor.AutoSize = true;
            this.lbAuthor.Location = new System.Drawing.Point(164, 143);
            this.lbAuthor.Name = "lbAuthor";
            this.lbAuthor.Size = new System.Drawing.Size(104, 13);
            this.lbAuthor.TabIndex = 20;
            this.lbAuthor.Text = "Author:  Jordan Blake";
            // 
            // lbFramework
            // 
            this.lbFramework.AutoSize = true;
            this.lbFramework.Location = new System.Drawing.Point(164, 122);
            this.lbFramework.Name = "lbFramework";
            this.lbFramework.Size = new System.Drawing.Size(65, 13);
            this.lbFramework.TabIndex = 19;
            this.lbFramework.Text = "Framework: ";
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.Location = new System.Drawing.Point(164, 80);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(48, 13);
            this.lbVersion.TabIndex = 18;
            this.lbVersion.Text = "Version: ";
            // 
            // lbSubTitle
            // 
            this.lbSubTitle.AutoSize = true;
            this.lbSubTitle.Location = new System.Drawing.Point(164, 59);
            this.lbSubTitle.Name = "lbSubTitle";
            this.lbSubTitle.Size = new System.Drawing.Size(218, 13);
            this.lbSubTitle.TabIndex = 17;
            this.lbSubTitle.Text = "Windows Reverse Polish Notation Calculator";
            // 
            // lbTitle
            // 
            this.lbTitle.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(164, 12);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(127, 39);
            this.lbTitle.TabIndex = 16;
            this.lbTitle.Text = "WRPN";
            // 
            // bnOK
            // 
            this.bnOK.Location = new System.Drawing.Point(171, 229);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(75, 35);
            this.bnOK.TabIndex = 15;
            this.bnOK.Text = "OK";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // pbAldetix
            // 
            this.pbAldetix.Image = global::WRPN.Properties.Resources.Aldetix_small;
            this.pbAldetix.Location = new System.Drawing.Point(12, 120);
            this.pbAldetix.Name = "pbAldetix";
            this.pbAldetix.Size = new System.Drawing.Size(128, 128);
            this.pbAldetix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbAldetix.TabIndex = 14;
            this.pbAldetix.TabStop = false;
            // 
            // pbCalc
            // 
            this.pbCalc.Image = global::WRPN.Properties.Resources.WRPN_small;
            this.pbCalc.Location = new System.Drawing.Point(12, 12);
            this.pbCalc.Name = "pbCalc";
            this.pbCalc.Size = new System.Drawing.Size(128, 102);
            this.pbCalc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCalc.TabIndex = 13;
            this.pbCalc.TabStop = false;
            // 
            // fmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 275);
            this.Controls.Add(this.llEmail);
            this.Controls.Add(this.lbEmail);
            this.Controls.Add(this.llWeb);
            this.Controls.Add(this.lbHome);
            this.Controls.Add(this.lbDate);
            this.Controls.Add(this.lbAuthor);
            this.Controls.Add(this.lbFramework);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.lbSubTitle);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.pbAldetix);
            this.Controls.Add(this.pbCalc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "fmAbout";
            this.Text = "About WRPN";
            ((System.ComponentModel.ISupportInitialize)(this.pbAldetix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCalc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.LinkLabel llEmail;
        internal System.Windows.Forms.Label lbEmail;
        internal System.Windows.Forms.LinkLabel llWeb;
        internal System.Windows.Forms.Label lbHome;
        internal System.Windows.Forms.Label lbDate;
        internal System.Windows.Forms.Label lbAuthor;
        internal System.Windows.Forms.Label lbFramework;
        internal System.Windows.Forms.Label lbVersion;
        internal System.Windows.Forms.Label lbSubTitle;
        internal System.Windows.Forms.Label lbTitle;
        internal System.Windows.Forms.Button bnOK;
        internal System.Windows.Forms.PictureBox pbAldetix;
        internal System.Windows.Forms.PictureBox pbCalc;
    }
}

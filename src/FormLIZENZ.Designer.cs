namespace DorvoTec
{
    partial class FormLIZENZ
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbBemerkungen1 = new Sense.Db.TextBoxDb();
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbSeriennummer = new System.Windows.Forms.Label();
            this.lbLizenznummer = new System.Windows.Forms.Label();
            this.lbLizenz = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btEnter
            // 
            this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btEnter.Location = new System.Drawing.Point(0, 0);
            this.btEnter.Size = new System.Drawing.Size(0, 0);
            // 
            // tbBemerkungen1
            // 
            this.tbBemerkungen1.AfterInputField = null;
            this.tbBemerkungen1.Caret = 0;
            this.tbBemerkungen1.DbField = null;
            this.tbBemerkungen1.DecimalPlaces = 0;
            this.tbBemerkungen1.Keyboard = null;
            this.tbBemerkungen1.Label = null;
            this.tbBemerkungen1.Location = new System.Drawing.Point(73, 107);
            this.tbBemerkungen1.Name = "tbBemerkungen1";
            this.tbBemerkungen1.Page = ((uint)(0u));
            this.tbBemerkungen1.Size = new System.Drawing.Size(100, 21);
            this.tbBemerkungen1.TabIndex = 2;
            this.tbBemerkungen1.Text = "tbBemerkungen1";
            this.tbBemerkungen1.ValidateFor = Sense.Forms.ValidationType.Default;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Black;
            this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
            this.lbTitle.Location = new System.Drawing.Point(73, 11);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(100, 20);
            this.lbTitle.Text = "lbTitle";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbSeriennummer
            // 
            this.lbSeriennummer.Location = new System.Drawing.Point(73, 44);
            this.lbSeriennummer.Name = "lbSeriennummer";
            this.lbSeriennummer.Size = new System.Drawing.Size(100, 20);
            this.lbSeriennummer.Text = "lbSeriennummer";
            // 
            // lbLizenznummer
            // 
            this.lbLizenznummer.Location = new System.Drawing.Point(13, 84);
            this.lbLizenznummer.Name = "lbLizenznummer";
            this.lbLizenznummer.Size = new System.Drawing.Size(100, 20);
            this.lbLizenznummer.Text = "lbLizenznummer";
            // 
            // lbLizenz
            // 
            this.lbLizenz.Location = new System.Drawing.Point(63, 147);
            this.lbLizenz.Name = "lbLizenz";
            this.lbLizenz.Size = new System.Drawing.Size(100, 20);
            this.lbLizenz.Text = "lbLizenz";
            this.lbLizenz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FormLIZENZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbLizenznummer);
            this.Controls.Add(this.lbLizenz);
            this.Controls.Add(this.lbSeriennummer);
            this.Controls.Add(this.tbBemerkungen1);
            this.Name = "FormLIZENZ";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.btEnter, 0);
            this.Controls.SetChildIndex(this.tbBemerkungen1, 0);
            this.Controls.SetChildIndex(this.lbSeriennummer, 0);
            this.Controls.SetChildIndex(this.lbLizenz, 0);
            this.Controls.SetChildIndex(this.lbLizenznummer, 0);
            this.Controls.SetChildIndex(this.lbTitle, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private Sense.Db.TextBoxDb tbBemerkungen1;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbSeriennummer;
        private System.Windows.Forms.Label lbLizenznummer;
        private System.Windows.Forms.Label lbLizenz;
    }
}

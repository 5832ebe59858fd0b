/*
 * Asks for the number of blocks to measure in parallel when the global capture mode is 3, and does
 * nothing in any other mode. InitDialog lays out the prompt and switches to the numeric keyboard.
 * btEnter_Click accepts only a value from 2 to 9, stores it in myGlobals.PAR, resets formKOPF.iPAR
 * to 0 and moves on to formKOPF. Invalid input clears the box and puts focus back in it, so the
 * user stays on this form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OpenNETCF.Windows.Forms;

namespace DorvoTec
{
	public class FormINPUT : Sense.Forms.FormKeyb
	{
		private System.ComponentModel.IContainer components;
        private Label lbTitle;
        private Label lbTextBox1;
        private TextBox tbTextBox1;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


		#region Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbTextBox1 = new System.Windows.Forms.Label();
            this.tbTextBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btEnter
            // 
            this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Black;
            this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
            this.lbTitle.Location = new System.Drawing.Point(18, 10);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(100, 20);
            this.lbTitle.Text = "lbTitle";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbTextBox1
            // 
            this.lbTextBox1.Location = new System.Drawing.Point(18, 61);
            this.lbTextBox1.Name = "lbTextBox1";
            this.lbTextBox1.Size = new System.Drawing.Size(100, 20);
            this.lbTextBox1.Text = "lbTextBox1";
            // 
            // tbTextBox1
            // 
            this.tbTextBox1.Location = new System.Drawing.Point(116, 60);
            this.tbTextBox1.MaxLength = 1;
            this.tbTextBox1.Name = "tbTextBox1";
            this.tbTextBox1.Size = new System.Drawing.Size(100, 21);
            this.tbTextBox1.TabIndex = 6;
            this.tbTextBox1.Text = "tbTextBox1";
            // 
            // FormINPUT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 306);
            this.Controls.Add(this.tbTextBox1);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbTextBox1);
            this.Name = "FormINPUT";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.btEnter, 0);
            this.Controls.SetChildIndex(this.keybpanel, 0);
            this.Controls.SetChildIndex(this.lbTextBox1, 0);
            this.Controls.SetChildIndex(this.lbTitle, 0);
            this.Controls.SetChildIndex(this.tbTextBox1, 0);
            this.ResumeLayout(false);

        }
		#endregion

        public FormINPUT()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            // Replaces the designer bounds so the title spans the full 240-pixel client width.
            lbTitle.Bounds = new Rectangle(0, 0, 240, 20);
            lbTitle.Font = myGlobals.myFont;

            lbTextBox1.Font = myGlobals.myFont;

            tbTextBox1.Font = myGlobals.myFont;

            ActKeyboard = myKeyboards.keyb_leiste;
        }

        public override void InitDialog()
        {
            base.InitDialog();
            try
            {
                // Layout, texts and keyboard are set only in mode 3; in any other mode the
                // controls keep what the designer or an earlier call left.
                if (myGlobals.Erfassungsart == 3)
                {
                    lbTitle.Text = "Blöcke parallel vermessen";
                    lbTextBox1.Bounds = new Rectangle(5, 60, 125, 40);
                    tbTextBox1.Bounds = new Rectangle(145, 60, 30, 20);
                    ResizeControl(lbTextBox1);
                    ResizeControl(tbTextBox1);
                    lbTextBox1.Text = "Wieviele Blöcke ?\n<2 - 9>";
                    // Cleared on each entry so a previous count is not submitted again.
                    tbTextBox1.Text = "";
                    SetKeyboard(myKeyboards.keyb_num);
                    tbTextBox1.Focus();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the form name and method name and are not passed on.
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog ", ex);
            }
        }

        public override void btClose_Click(object sender, EventArgs e)
        {
            // The close button leaves the form only in mode 3, returning to formAUSWAHLERFASSUNG;
            // in other modes it has no effect.
            if (myGlobals.Erfassungsart == 3)
                myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWAHLERFASSUNG);
        }

        public override void btEnter_Click(object sender, EventArgs e)
        {
            if (myGlobals.Erfassungsart == 3) // PAR
            {
                // Blank or whitespace-only input is rejected before any conversion is tried, and
                // focus stays in the box.
                if (tbTextBox1.Text.Trim().Length == 0)
                {
                    tbTextBox1.Focus();
                    return;
                }
                try
                {
                    // The accepted range is 2..9. For example, "0" or "1" goes to the else branch,
                    // while a non-number such as "x" makes Convert.ToInt32 throw and reaches the
                    // catch, which clears and refocuses the same way. The designer MaxLength of 1
                    // limits input to a single character.
                    if (Convert.ToInt32(tbTextBox1.Text.Trim()) >= 2 && Convert.ToInt32(tbTextBox1.Text.Trim()) <= 9)
                    {
                        myGlobals.PAR = Convert.ToInt32(tbTextBox1.Text);
                        // On every accepted count, PAR takes the value and formKOPF.iPAR restarts
                        // at 0, both before the switch below.
                        myGlobals.theApp.formKOPF.iPAR = 0;

                        myGlobals.theApp.SwitchToForm(myGlobals.theApp.formKOPF);
                    }
                    else
                    {
                        tbTextBox1.Text = "";
                        tbTextBox1.Focus();
                        return;
                    }
                }
                catch (Exception)
                {
                    tbTextBox1.Text = "";
                    tbTextBox1.Focus();
                }
            }
        }
    }
}

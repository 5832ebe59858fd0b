/*
 * A settings screen where the user views and changes the device's date and time, speaker volume
 * and display backlight brightness, using native coredll calls and the registry directly. The
 * constructor repositions and styles the controls that InitializeComponent created. InitDialog
 * then loads the current time, the registry brightness values and the wave-out volume into the
 * controls while bInitDialog is true. Slider changes take effect at once through their
 * ValueChanged handlers. The date and time are written only by btEnter_Click, after a yes/no
 * question, and both buttons return to the setup form.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
    /// <summary>
    /// Builds on FormKeyb, which supplies btEnter and the overridable InitDialog and button
    /// handlers used here.
    /// </summary>
    public class FormSYSTEM : FormKeyb
    {
        /// <summary>
        /// Reads the current wave-out volume into theVolume; InitDialog passes 0 as hwo and maps
        /// the result back to a slider step.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int waveOutGetVolume(int hwo, ref uint theVolume);
        /// <summary>
        /// The volume is the 32-bit value the native call takes, holding left and right channel
        /// in its low and high words.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int waveOutSetVolume(int hwo, uint theVolume);

        /// <summary>
        /// CreateEvent, EventModify and CloseHandle are used together by both backlight handlers to
        /// open the named event, change its state and release the handle again.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool SetEvent(IntPtr hEvent);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool EventModify(IntPtr hEvent, int ef);

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern int CloseHandle(IntPtr hObject);

        #region == Systemzeit ========================================================================
        /// <summary>
        /// Field order and 16-bit width must match the native structure, because SetLocalTime
        /// receives this struct by reference in sequential layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME
        {
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }
        #endregion == Systemzeit ========================================================================

        #region == Systemzeit ========================================================================
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool SetLocalTime(ref SYSTEMTIME theDateTime);
        #endregion == Systemzeit ========================================================================

        /// <summary>
        /// Holds designer components for Dispose; while it is null, Dispose only calls the base
        /// class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormSYSTEM()
        {
            this.InitializeComponent();

            // Controls positionieren...
            // --------------------------------------
            lbTitle.Bounds = new Rectangle(0, 0, 240, 20);
            // These bounds replace the designer positions from InitializeComponent and fit the
            // controls into a 240-pixel-wide form. lbBel_Ext_D is 40 high so the two-line text set
            // in InitDialog fits.
            lbDatum.Bounds = new Rectangle(05, 40, 85, 20);
            dtpDatum.Bounds = new Rectangle(110, 40, 95, 20);
            lbUhrzeit.Bounds = new Rectangle(05, 60, 85, 20);
            dtpUhrzeit.Bounds = new Rectangle(110, 60, 95, 20);
            lbLautst.Bounds = new Rectangle(05, 90, 85, 20);
            // The trackbars keep the height given here, so none covers the one below it.
            tBarLautst.AutoSize = tBarBel_Batt_D.AutoSize = tBarBel_Ext_D.AutoSize = false;
            tBarLautst.Bounds = new Rectangle(110, 90, 110, 20);
            lbBel_Dev.Bounds = new Rectangle(05, 130, 85, 20);
            lbBel_Batt_D.Bounds = new Rectangle(15, 150, 85, 20);
            tBarBel_Batt_D.Bounds = new Rectangle(110, 150, 110, 20);
            lbBel_Ext_D.Bounds = new Rectangle(15, 180, 85, 40);
            tBarBel_Ext_D.Bounds = new Rectangle(110, 180, 110, 20);
            // --------------------------------------
            lbTitle.Font = myGlobals.myFont;
            lbDatum.Font = myGlobals.myFont;
            dtpDatum.Font = myGlobals.myFont;
            lbUhrzeit.Font = myGlobals.myFont;
            dtpUhrzeit.Font = myGlobals.myFont;
            // --------------------------------------
            lbLautst.Font = myGlobals.myFont;
            // --------------------------------------
            lbBel_Dev.Font = myGlobals.myFont;
            lbBel_Batt_D.Font = myGlobals.myFont;
            lbBel_Ext_D.Font = myGlobals.myFont;
            // --------------------------------------
            dtpDatum.Format = DateTimePickerFormat.Custom;
            dtpUhrzeit.Format = DateTimePickerFormat.Custom;
            // These patterns show day.month.four-digit-year and 24-hour time with seconds; they
            // apply only because Format was set to Custom just above.
            dtpDatum.CustomFormat = "dd.MM.yyyy";
            dtpUhrzeit.CustomFormat = "HH:mm:ss";
            // --------------------------------------
            tBarLautst.Minimum = 1;
            // Six volume steps, 1 to 6, match the six cases in tBarLautst_ValueChanged and
            // InitDialog, and any key or page move changes one step.
            tBarLautst.Maximum = 6;
            tBarLautst.SmallChange = 1;
            tBarLautst.LargeChange = 1;
            // --------------------------------------
            timer1.Enabled = false;
            // Each 500 ms tick refreshes both pickers to the current time; the timer starts
            // disabled here, and the close and enter handlers disable it again before switching
            // forms.
            timer1.Interval = 500;

            this.ActKeyboard = myKeyboards.keyb_leiste;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout whose sizes and locations the constructor later overrides. Each
        /// SetChildIndex(..., 0) moves that control to the front, so the last one, lbBel_Dev, ends
        /// up topmost. btEnter is shrunk to zero size at the origin.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.dtpDatum = new System.Windows.Forms.DateTimePicker();
            this.dtpUhrzeit = new System.Windows.Forms.DateTimePicker();
            this.lbUhrzeit = new System.Windows.Forms.Label();
            this.lbDatum = new System.Windows.Forms.Label();
            this.tBarLautst = new System.Windows.Forms.TrackBar();
            this.lbLautst = new System.Windows.Forms.Label();
            this.lbBel_Dev = new System.Windows.Forms.Label();
            this.lbBel_Batt_D = new System.Windows.Forms.Label();
            this.tBarBel_Batt_D = new System.Windows.Forms.TrackBar();
            this.lbBel_Ext_D = new System.Windows.Forms.Label();
            this.tBarBel_Ext_D = new System.Windows.Forms.TrackBar();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // btEnter
            // 
            this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btEnter.Location = new System.Drawing.Point(0, 0);
            this.btEnter.Size = new System.Drawing.Size(0, 0);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = Color.Black;
            this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
            this.lbTitle.Location = new System.Drawing.Point(64, 11);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(100, 20);
            this.lbTitle.Text = "lbTitle";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dtpDatum
            // 
            this.dtpDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDatum.Location = new System.Drawing.Point(114, 47);
            this.dtpDatum.Name = "dtpDatum";
            this.dtpDatum.Size = new System.Drawing.Size(97, 22);
            this.dtpDatum.TabIndex = 8;
            // 
            // dtpUhrzeit
            // 
            this.dtpUhrzeit.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpUhrzeit.Location = new System.Drawing.Point(114, 74);
            this.dtpUhrzeit.Name = "dtpUhrzeit";
            this.dtpUhrzeit.ShowUpDown = true;
            this.dtpUhrzeit.Size = new System.Drawing.Size(97, 22);
            this.dtpUhrzeit.TabIndex = 9;
            // 
            // lbUhrzeit
            // 
            this.lbUhrzeit.Location = new System.Drawing.Point(23, 74);
            this.lbUhrzeit.Name = "lbUhrzeit";
            this.lbUhrzeit.Size = new System.Drawing.Size(68, 20);
            this.lbUhrzeit.Text = "Uhrzeit:";
            // 
            // lbDatum
            // 
            this.lbDatum.Location = new System.Drawing.Point(23, 47);
            this.lbDatum.Name = "lbDatum";
            this.lbDatum.Size = new System.Drawing.Size(72, 20);
            this.lbDatum.Text = "Datum:";
            // 
            // tBarLautst
            // 
            this.tBarLautst.Location = new System.Drawing.Point(114, 102);
            this.tBarLautst.Name = "tBarLautst";
            this.tBarLautst.Size = new System.Drawing.Size(109, 17);
            this.tBarLautst.TabIndex = 13;
            // Starts on its Minimum (1, set in the constructor) before the handler is attached.
            this.tBarLautst.Value = 1;
            this.tBarLautst.ValueChanged += new System.EventHandler(this.tBarLautst_ValueChanged);
            // 
            // lbLautst
            // 
            this.lbLautst.Location = new System.Drawing.Point(23, 102);
            this.lbLautst.Name = "lbLautst";
            this.lbLautst.Size = new System.Drawing.Size(75, 20);
            this.lbLautst.Text = "Lautstärke:";
            // 
            // lbBel_Dev
            // 
            this.lbBel_Dev.Location = new System.Drawing.Point(17, 146);
            this.lbBel_Dev.Name = "lbBel_Dev";
            this.lbBel_Dev.Size = new System.Drawing.Size(100, 20);
            this.lbBel_Dev.Text = "Beleuchtung:";
            // 
            // lbBel_Batt_D
            // 
            this.lbBel_Batt_D.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbBel_Batt_D.Location = new System.Drawing.Point(21, 169);
            this.lbBel_Batt_D.Name = "lbBel_Batt_D";
            this.lbBel_Batt_D.Size = new System.Drawing.Size(96, 20);
            this.lbBel_Batt_D.Text = "Batterie:";
            // 
            // tBarBel_Batt_D
            // 
            this.tBarBel_Batt_D.Location = new System.Drawing.Point(123, 169);
            this.tBarBel_Batt_D.Name = "tBarBel_Batt_D";
            this.tBarBel_Batt_D.Size = new System.Drawing.Size(100, 17);
            this.tBarBel_Batt_D.TabIndex = 18;
            this.tBarBel_Batt_D.ValueChanged += new System.EventHandler(this.tBarBel_Batt_D_ValueChanged);
            // 
            // lbBel_Ext_D
            // 
            this.lbBel_Ext_D.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbBel_Ext_D.Location = new System.Drawing.Point(23, 189);
            this.lbBel_Ext_D.Name = "lbBel_Ext_D";
            this.lbBel_Ext_D.Size = new System.Drawing.Size(100, 40);
            this.lbBel_Ext_D.Text = "externe Versorgung:";
            // 
            // tBarBel_Ext_D
            // 
            this.tBarBel_Ext_D.Location = new System.Drawing.Point(123, 192);
            this.tBarBel_Ext_D.Name = "tBarBel_Ext_D";
            this.tBarBel_Ext_D.Size = new System.Drawing.Size(100, 17);
            this.tBarBel_Ext_D.TabIndex = 20;
            this.tBarBel_Ext_D.ValueChanged += new System.EventHandler(this.tBarBel_Ext_D_ValueChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormSYSTEM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.lbBel_Dev);
            this.Controls.Add(this.lbBel_Batt_D);
            this.Controls.Add(this.tBarBel_Batt_D);
            this.Controls.Add(this.lbBel_Ext_D);
            this.Controls.Add(this.tBarBel_Ext_D);
            this.Controls.Add(this.tBarLautst);
            this.Controls.Add(this.lbLautst);
            this.Controls.Add(this.dtpDatum);
            this.Controls.Add(this.dtpUhrzeit);
            this.Controls.Add(this.lbUhrzeit);
            this.Controls.Add(this.lbDatum);
            this.Controls.Add(this.lbTitle);
            this.Name = "FormSYSTEM";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.lbTitle, 0);
            this.Controls.SetChildIndex(this.btEnter, 0);
            this.Controls.SetChildIndex(this.lbDatum, 0);
            this.Controls.SetChildIndex(this.lbUhrzeit, 0);
            this.Controls.SetChildIndex(this.dtpUhrzeit, 0);
            this.Controls.SetChildIndex(this.dtpDatum, 0);
            this.Controls.SetChildIndex(this.lbLautst, 0);
            this.Controls.SetChildIndex(this.tBarLautst, 0);
            this.Controls.SetChildIndex(this.tBarBel_Ext_D, 0);
            this.Controls.SetChildIndex(this.lbBel_Ext_D, 0);
            this.Controls.SetChildIndex(this.tBarBel_Batt_D, 0);
            this.Controls.SetChildIndex(this.lbBel_Batt_D, 0);
            this.Controls.SetChildIndex(this.lbBel_Dev, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// True while InitDialog loads values, so tBarLautst_ValueChanged sets the volume without
        /// playing the sample sound; starting true keeps changes made before the first InitDialog
        /// silent too.
        /// </summary>
        private bool bInitDialog = true;

        /// <summary>
        /// Reloads every control from the device. bInitDialog is raised again here because the
        /// previous run left it false.
        /// </summary>
        public override void InitDialog()
        {
            base.InitDialog();

            bInitDialog = true;

            lbTitle.Text = "System - Einstellungen";
            lbBel_Ext_D.Text = "Externe\nVersorgung:";

            // The NautizX7 gets a single 0 to 8 slider read from Backlight\Brightness. Any other
            // device gets separate battery and external-supply sliders, each 0 to 31.
            if (myGlobals.theApp.MOBILEDEVICE == myAppClass._mobiledevices.NautizX7)
            {
                // NautizX7...
                // -------------------------------------------------
                lbBel_Batt_D.Visible = false;
                lbBel_Ext_D.Visible = false;
                tBarBel_Ext_D.Visible = false;
                // -------------------------------------------------
                tBarBel_Batt_D.Minimum = 0;
                tBarBel_Batt_D.Maximum = 8;
                tBarBel_Batt_D.SmallChange = 1;
                tBarBel_Batt_D.LargeChange = 1;
                try
                {
                    // GetValue returns null if the key is missing, and the cast then throws; a
                    // non-integer result also throws, and so does a value outside 0..8 in the
                    // setter. All of these land on 0. If the value changes,
                    // tBarBel_Batt_D_ValueChanged runs and writes it back.
                    tBarBel_Batt_D.Value = (int)Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "Brightness", 0);
                }
                catch
                {
                    tBarBel_Batt_D.Value = 0;
                }
            }
            else
            {
                // Deltex...
                // -------------------------------------------------
                lbBel_Batt_D.Visible = true;
                lbBel_Ext_D.Visible = true;
                tBarBel_Ext_D.Visible = true;
                // -------------------------------------------------
                tBarBel_Batt_D.Minimum = 0;
                // The page step of 4 lets a large move cover the 0..31 range in about eight
                // presses.
                tBarBel_Batt_D.Maximum = 31;
                tBarBel_Batt_D.SmallChange = 1;
                tBarBel_Batt_D.LargeChange = 4;
                tBarBel_Ext_D.Minimum = 0;
                tBarBel_Ext_D.Maximum = 31;
                tBarBel_Ext_D.SmallChange = 1;
                tBarBel_Ext_D.LargeChange = 4;
                try
                {
                    // Same fallbacks as above for the 0..31 range. Battery and external values are
                    // read in separate try blocks, so one failing leaves the other intact.
                    tBarBel_Batt_D.Value = (int)Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\BackLight", "DCbrightness", 0);
                }
                catch (Exception)
                {
                    tBarBel_Batt_D.Value = 0;
                }
                try
                {
                    tBarBel_Ext_D.Value = (int)Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\BackLight", "ACbrightness", 0);
                }
                catch (Exception)
                {
                    tBarBel_Ext_D.Value = 0;
                }
            }

            // Datum/Uhrzeit
            // -------------------------------------------------
            DateTime dtNow = DateTime.Now;
            // Both pickers receive the same instant; btEnter_Click later takes only the date part
            // of dtpDatum and only the time part of dtpUhrzeit.
            dtpDatum.Value = dtNow;
            dtpUhrzeit.Value = dtNow;

            // Lautstärke
            // -------------------------------------------------
            uint lVal = 0;
            // lVal starts at 0, so if the call leaves it unchanged the slider is set to step 1.
            waveOutGetVolume(0, ref lVal);
            // Only the six exact values that tBarLautst_ValueChanged writes are recognised, and
            // any other volume leaves the slider as it was. A change raises
            // tBarLautst_ValueChanged, which writes the same volume back silently because
            // bInitDialog is still true.
            switch (lVal)
            {
                case 0:
                    tBarLautst.Value = 1;
                    break;
                case 858993459:
                    tBarLautst.Value = 2;
                    break;
                case 1717986918:
                    tBarLautst.Value = 3;
                    break;
                case 2576980377:
                    tBarLautst.Value = 4;
                    break;
                case 3435973836:
                    tBarLautst.Value = 5;
                    break;
                case 4294967295:
                    tBarLautst.Value = 6;
                    break;
            }

            // From here on, moving the volume slider plays the sample sound.
            bInitDialog = false;
        }

        /// <summary>
        /// Leaves the clock untouched. Volume and brightness were already applied when their
        /// sliders moved, so they are kept.
        /// </summary>
        public override void btClose_Click(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
        }

        public override void btEnter_Click(object sender, EventArgs e)
        {
            // Stopped first so a tick cannot reset the pickers to the current time while the
            // question is open.
            timer1.Enabled = false;

            if (myGlobals.theApp.ShowMessageYesNo("Änderungen (Datum/Uhrzeit) übernehmen?") == DialogResult.Yes)
            {
                // Änderungen übernehmen...
                // -------------------------------------------------
                SYSTEMTIME st = new SYSTEMTIME();
                // Date fields come from dtpDatum and time fields from dtpUhrzeit, so a date picked
                // in one and 14:05:30 picked in the other become that date at 14:05:30. All
                // DateTime components fit in a short, and DayOfWeek numbering starts at Sunday as
                // 0.
                st.wYear = (short)dtpDatum.Value.Year;
                st.wMonth = (short)dtpDatum.Value.Month;
                st.wDayOfWeek = (short)dtpDatum.Value.DayOfWeek;
                st.wDay = (short)dtpDatum.Value.Day;
                st.wHour = (short)dtpUhrzeit.Value.Hour;
                st.wMinute = (short)dtpUhrzeit.Value.Minute;
                st.wSecond = (short)dtpUhrzeit.Value.Second;
                st.wMilliseconds = (short)dtpUhrzeit.Value.Millisecond;
                SetLocalTime(ref st);
            }

            // Reached whether or not the user confirmed, so answering No discards only the
            // date/time edits.
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
        }

        private void tBarLautst_ValueChanged(object sender, EventArgs e)
        {
            uint lVal = 0;

            // Maps each step to a fixed 32-bit volume, the inverse of the table in InitDialog.
            // Step 1 writes 0 and step 6 the largest uint, and the default uses that same largest
            // value for any other step.
            switch (tBarLautst.Value)
            {
                case 1:
                    lVal = 0;
                    break;
                case 2:
                    lVal = 858993459;
                    break;
                case 3:
                    lVal = 1717986918;
                    break;
                case 4:
                    lVal = 2576980377;
                    break;
                case 5:
                    lVal = 3435973836;
                    break;
                case 6:
                    lVal = 4294967295;
                    break;
                default:
                    lVal = 4294967295;
                    break;
            }

            waveOutSetVolume(0, lVal);

            // Ton Beispiel...
            if (!bInitDialog)
            {
                // Plays only after a user move; during InitDialog the volume is set without sound.
                myGlobals.theApp.PlaySound("timersound.wav", false);
            }
        }

        private void tBarBel_Batt_D_ValueChanged(object sender, EventArgs e)
        {
            // Runs on every change, including the assignment in InitDialog. On the NautizX7 only
            // the registry value is written, and a failed write is not caught here. Other devices
            // write DCbrightness and then signal the named event.
            if (myGlobals.theApp.MOBILEDEVICE == myAppClass._mobiledevices.NautizX7)
            {
                // NautizX7...
                Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "Brightness", tBarBel_Batt_D.Value);
            }
            else
            {
                // Deltex...
                try
                {
                    Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\BackLight", "DCbrightness", tBarBel_Batt_D.Value);
                }
                catch (Exception)
                {
                }

                try
                {
                    // Opens or creates the named event, changes its state through EventModify and
                    // closes the handle. Any exception from these steps is swallowed, so the
                    // slider keeps working even if the signal fails.
                    IntPtr theDait = CreateEvent(IntPtr.Zero, false, false, "BackLightChangeEvent");
                    EventModify(theDait, 0x03);
                    CloseHandle(theDait);
                }
                catch (Exception)
                {
                }
            }
        }

        private void tBarBel_Ext_D_ValueChanged(object sender, EventArgs e)
        {
            // This slider matters only on non-NautizX7 devices, and InitDialog hides it on the
            // NautizX7. It writes ACbrightness and signals the same event as
            // tBarBel_Batt_D_ValueChanged.
            if (myGlobals.theApp.MOBILEDEVICE != myAppClass._mobiledevices.NautizX7)
            {
                // Deltex...
                try
                {
                    Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\BackLight", "ACbrightness", tBarBel_Ext_D.Value);
                }
                catch (Exception)
                {
                }

                try
                {
                    IntPtr theDait = CreateEvent(IntPtr.Zero, false, false, "BackLightChangeEvent");
                    EventModify(theDait, 0x03);
                    CloseHandle(theDait);
                }
                catch (Exception)
                {
                }
            }
        }

        private Label lbTitle;
        private DateTimePicker dtpDatum;
        private DateTimePicker dtpUhrzeit;
        private Label lbUhrzeit;
        private Label lbDatum;
        private TrackBar tBarLautst;
        private Label lbLautst;
        private Label lbBel_Dev;
        private Label lbBel_Batt_D;
        private TrackBar tBarBel_Batt_D;
        private Label lbBel_Ext_D;
        private TrackBar tBarBel_Ext_D;
        private Timer timer1;

        /// <summary>
        /// While timer1 is enabled, every tick sets both pickers to now, overwriting whatever the
        /// user has entered.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            DateTime dtNow = DateTime.Now;
            dtpDatum.Value = dtNow;
            dtpUhrzeit.Value = dtNow;
        }
    }
}

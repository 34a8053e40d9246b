/*
 * Main window that hosts the Astrology and Options menus, opens the horoscope, compatibility,
 * registration and latitude/longitude dialogs, and shows whether the copy is registered. Each
 * option choice is written to the HoroOptions key under HKEY_CURRENT_USER. FormMain_Load reads
 * those values back to set the menu check marks, so that key is the state the load code and the
 * option handlers share. On load the key is created with defaults if it is absent. The licence
 * value stored there is then compared with a device-derived string, and the result decides whether
 * the Register button is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;

using Microsoft.Win32;

namespace ProphetMobile
{
	public class FormMain : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;

		private System.Windows.Forms.Label labelMain;
		private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.MenuItem menuItemAstrology;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemCompatibility;
        private System.Windows.Forms.MenuItem menuItemHoroscope;
        private System.Windows.Forms.MenuItem menuItemOptions;
        private System.Windows.Forms.MenuItem menuItemTextSize;
        private System.Windows.Forms.MenuItem menuItemLAN;
        private System.Windows.Forms.MenuItem menuItemChImg;
        private System.Windows.Forms.MenuItem menuItemChSty;
        /// <summary>
        /// Separator item, since its text is "-"; it has no Click handler.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemChartSouth;
        private System.Windows.Forms.MenuItem menuItemChartNorth;
        private System.Windows.Forms.MenuItem menuItemWithImage;
        private System.Windows.Forms.MenuItem menuItemNoImage;
        private System.Windows.Forms.MenuItem menuItemSize8;
        private System.Windows.Forms.MenuItem menuItemSize9;
        private System.Windows.Forms.MenuItem menuItemSize10;
        private System.Windows.Forms.MenuItem menuItemSize11;
        private System.Windows.Forms.MenuItem menuItemLngMal;
        private System.Windows.Forms.MenuItem menuItemLngHin;
        private System.Windows.Forms.MenuItem menuItemLngTml;
        private System.Windows.Forms.MenuItem menuItemLngKan;
        private System.Windows.Forms.MenuItem menuItemLngTlg;
        private System.Windows.Forms.MenuItem menuItemLngEng;
        private System.Windows.Forms.MenuItem menuItemSize12;
        private System.Windows.Forms.MenuItem menuItemSize13;
        private System.Windows.Forms.MenuItem menuItemSize14;
        private System.Windows.Forms.MenuItem menuItemSize15;
        private System.Windows.Forms.MenuItem menuItemSize16;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button buttonRegister;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Opens the latitude/longitude dialog through menuItem2_Click.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem2;
        /// <summary>
        /// Set once in FormMain_Load from IsRegistered and used only there to choose the label text
        /// and the Register button's visibility.
        /// </summary>
        bool isReg;

		public FormMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

       
        /// <summary>
        /// Clean up any resources being used.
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
            base.Dispose(disposing);
        }


		/// <summary>
		/// Builds the menu tree and the controls. All nine size items share one handler, as do the
		/// six language items, the two image items and the two style items. Docked controls are
		/// laid out in reverse order of adding, so pictureBox1, added last, takes the top 63
		/// pixels. label1 comes next at y=63, then labelMain at y=83, and textBox1 fills the rest
		/// from y=151. buttonRegister is not docked and sits over the picture at (145,22).
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemAstrology = new System.Windows.Forms.MenuItem();
            this.menuItemHoroscope = new System.Windows.Forms.MenuItem();
            this.menuItemCompatibility = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemOptions = new System.Windows.Forms.MenuItem();
            this.menuItemTextSize = new System.Windows.Forms.MenuItem();
            this.menuItemSize8 = new System.Windows.Forms.MenuItem();
            this.menuItemSize9 = new System.Windows.Forms.MenuItem();
            this.menuItemSize10 = new System.Windows.Forms.MenuItem();
            this.menuItemSize11 = new System.Windows.Forms.MenuItem();
            this.menuItemSize12 = new System.Windows.Forms.MenuItem();
            this.menuItemSize13 = new System.Windows.Forms.MenuItem();
            this.menuItemSize14 = new System.Windows.Forms.MenuItem();
            this.menuItemSize15 = new System.Windows.Forms.MenuItem();
            this.menuItemSize16 = new System.Windows.Forms.MenuItem();
            this.menuItemLAN = new System.Windows.Forms.MenuItem();
            this.menuItemLngMal = new System.Windows.Forms.MenuItem();
            this.menuItemLngHin = new System.Windows.Forms.MenuItem();
            this.menuItemLngTml = new System.Windows.Forms.MenuItem();
            this.menuItemLngKan = new System.Windows.Forms.MenuItem();
            this.menuItemLngTlg = new System.Windows.Forms.MenuItem();
            this.menuItemLngEng = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemChImg = new System.Windows.Forms.MenuItem();
            this.menuItemWithImage = new System.Windows.Forms.MenuItem();
            this.menuItemNoImage = new System.Windows.Forms.MenuItem();
            this.menuItemChSty = new System.Windows.Forms.MenuItem();
            this.menuItemChartSouth = new System.Windows.Forms.MenuItem();
            this.menuItemChartNorth = new System.Windows.Forms.MenuItem();
            this.labelMain = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemAstrology);
            this.mainMenu1.MenuItems.Add(this.menuItemOptions);
            // 
            // menuItemAstrology
            // 
            this.menuItemAstrology.MenuItems.Add(this.menuItemHoroscope);
            this.menuItemAstrology.MenuItems.Add(this.menuItemCompatibility);
            this.menuItemAstrology.MenuItems.Add(this.menuItemExit);
            this.menuItemAstrology.Text = "Astrology";
            // 
            // menuItemHoroscope
            // 
            this.menuItemHoroscope.Text = "Horoscope";
            this.menuItemHoroscope.Click += new System.EventHandler(this.menuItemHoroscope_Click);
            // 
            // menuItemCompatibility
            // 
            this.menuItemCompatibility.Text = "Compatibility";
            this.menuItemCompatibility.Click += new System.EventHandler(this.menuItemCompatibility_Click);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Text = "&Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemOptions
            // 
            this.menuItemOptions.MenuItems.Add(this.menuItemTextSize);
            this.menuItemOptions.MenuItems.Add(this.menuItemLAN);
            this.menuItemOptions.MenuItems.Add(this.menuItem1);
            this.menuItemOptions.MenuItems.Add(this.menuItemChImg);
            this.menuItemOptions.MenuItems.Add(this.menuItemChSty);
            this.menuItemOptions.MenuItems.Add(this.menuItem2);
            this.menuItemOptions.Text = "&Options";
            // 
            // menuItemTextSize
            // 
            this.menuItemTextSize.MenuItems.Add(this.menuItemSize8);
            this.menuItemTextSize.MenuItems.Add(this.menuItemSize9);
            this.menuItemTextSize.MenuItems.Add(this.menuItemSize10);
            this.menuItemTextSize.MenuItems.Add(this.menuItemSize11);
            this.menuItemTextSize.MenuItems.Add(this.menuItemSize12);
            this.menuItemTextSize.MenuItems.Add(this.menuItemSize13);
            this.menuItemTextSize.MenuItems.Add(this.menuItemSize14);
            this.menuItemTextSize.MenuItems.Add(this.menuItemSize15);
            this.menuItemTextSize.MenuItems.Add(this.menuItemSize16);
            this.menuItemTextSize.Text = "Text Size";
            // 
            // menuItemSize8
            // 
            this.menuItemSize8.Text = "8";
            this.menuItemSize8.Click += new System.EventHandler(this.menuItemTextSize_Click);
            // 
            // menuItemSize9
            // 
            this.menuItemSize9.Text = "9";
            this.menuItemSize9.Click += new System.EventHandler(this.menuItemTextSize_Click);
            // 
            // menuItemSize10
            // 
            this.menuItemSize10.Text = "10";
            this.menuItemSize10.Click += new System.EventHandler(this.menuItemTextSize_Click);
            // 
            // menuItemSize11
            // 
            this.menuItemSize11.Text = "11";
            this.menuItemSize11.Click += new System.EventHandler(this.menuItemTextSize_Click);
            // 
            // menuItemSize12
            // 
            this.menuItemSize12.Text = "12";
            this.menuItemSize12.Click += new System.EventHandler(this.menuItemTextSize_Click);
            // 
            // menuItemSize13
            // 
            this.menuItemSize13.Text = "13";
            this.menuItemSize13.Click += new System.EventHandler(this.menuItemTextSize_Click);
            // 
            // menuItemSize14
            // 
            this.menuItemSize14.Text = "14";
            this.menuItemSize14.Click += new System.EventHandler(this.menuItemTextSize_Click);
            // 
            // menuItemSize15
            // 
            this.menuItemSize15.Text = "15";
            this.menuItemSize15.Click += new System.EventHandler(this.menuItemTextSize_Click);
            // 
            // menuItemSize16
            // 
            this.menuItemSize16.Text = "16";
            this.menuItemSize16.Click += new System.EventHandler(this.menuItemTextSize_Click);
            // 
            // menuItemLAN
            // 
            this.menuItemLAN.MenuItems.Add(this.menuItemLngMal);
            this.menuItemLAN.MenuItems.Add(this.menuItemLngHin);
            this.menuItemLAN.MenuItems.Add(this.menuItemLngTml);
            this.menuItemLAN.MenuItems.Add(this.menuItemLngKan);
            this.menuItemLAN.MenuItems.Add(this.menuItemLngTlg);
            this.menuItemLAN.MenuItems.Add(this.menuItemLngEng);
            this.menuItemLAN.Text = "Language";
            // 
            // menuItemLngMal
            // 
            this.menuItemLngMal.Text = "Malayalam";
            this.menuItemLngMal.Click += new System.EventHandler(this.menuItemLng_Click);
            // 
            // menuItemLngHin
            // 
            this.menuItemLngHin.Text = "Hindi";
            this.menuItemLngHin.Click += new System.EventHandler(this.menuItemLng_Click);
            // 
            // menuItemLngTml
            // 
            this.menuItemLngTml.Text = "Tamil";
            this.menuItemLngTml.Click += new System.EventHandler(this.menuItemLng_Click);
            // 
            // menuItemLngKan
            // 
            this.menuItemLngKan.Text = "Kannada";
            this.menuItemLngKan.Click += new System.EventHandler(this.menuItemLng_Click);
            // 
            // menuItemLngTlg
            // 
            this.menuItemLngTlg.Text = "Telugu";
            this.menuItemLngTlg.Click += new System.EventHandler(this.menuItemLng_Click);
            // 
            // menuItemLngEng
            // 
            this.menuItemLngEng.Text = "English";
            this.menuItemLngEng.Click += new System.EventHandler(this.menuItemLng_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuItemChImg
            // 
            this.menuItemChImg.MenuItems.Add(this.menuItemWithImage);
            this.menuItemChImg.MenuItems.Add(this.menuItemNoImage);
            this.menuItemChImg.Text = "Chart Image";
            // 
            // menuItemWithImage
            // 
            this.menuItemWithImage.Text = "With Image";
            this.menuItemWithImage.Click += new System.EventHandler(this.MenuChartImage_Click);
            // 
            // menuItemNoImage
            // 
            this.menuItemNoImage.Text = "No Image";
            this.menuItemNoImage.Click += new System.EventHandler(this.MenuChartImage_Click);
            // 
            // menuItemChSty
            // 
            this.menuItemChSty.MenuItems.Add(this.menuItemChartSouth);
            this.menuItemChSty.MenuItems.Add(this.menuItemChartNorth);
            this.menuItemChSty.Text = "Char Style";
            // 
            // menuItemChartSouth
            // 
            this.menuItemChartSouth.Text = "South Indian";
            this.menuItemChartSouth.Click += new System.EventHandler(this.menuItemChSty_Click);
            // 
            // menuItemChartNorth
            // 
            this.menuItemChartNorth.Text = "North Indian";
            this.menuItemChartNorth.Click += new System.EventHandler(this.menuItemChSty_Click);
            // 
            // labelMain
            // 
            this.labelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMain.Location = new System.Drawing.Point(0, 83);
            this.labelMain.Name = "labelMain";
            this.labelMain.Size = new System.Drawing.Size(240, 68);
            this.labelMain.Text = "Unregistered copy. Date range is limited between  01/01/2008 to 31/12/2009. Pleas" +
                "e register your copy to lift the date limit. \r\n";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(240, 63);
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 151);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(240, 117);
            this.textBox1.TabIndex = 5;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // buttonRegister
            // 
            this.buttonRegister.Location = new System.Drawing.Point(145, 22);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(72, 23);
            this.buttonRegister.TabIndex = 24;
            this.buttonRegister.Text = "Register";
            this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click_1);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.Text = "Soldavo Prophet 2010 ME";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "LatitudeLongitude";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelMain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "FormMain";
            this.Text = "Prophet 2010 ME";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Shows the horoscope form modally and disposes it once it closes. ShowDialog does not
        /// dispose the form by itself.
        /// </summary>
        private void menuItemHoroscope_Click(object sender, EventArgs e)
        {
            Form fHoroscope = new ProphetME1.FormHoroscope();
            fHoroscope.ShowDialog();
            fHoroscope.Dispose();
        }

        /// <summary>
        /// Closes and disposes this form, then ends the application's message loop.
        /// </summary>
        private void menuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
            Application.Exit();
        }

        private void menuItemCompatibility_Click(object sender, EventArgs e)
        {
            Form fMatch = new FormMatch();
            fMatch.ShowDialog();
            fMatch.Dispose();
        }


        /// <summary>
        /// Seeds a newly created options key so later reads find values. The font size is stored as
        /// the string "12", which is the same form the text-size menu writes.
        /// </summary>
        private void SetHoroscopeDefalultRegistryValus(RegistryKey MyKey)
        {
            MyKey.SetValue("Time",System.DateTime.Now);
            MyKey.SetValue("State","KERALA");
            MyKey.SetValue("District","TRIVANDRUM");
            MyKey.SetValue("Language","MAL");
            MyKey.SetValue("FontSize","12");
            MyKey.SetValue("chStyle","South Indian");
            MyKey.SetValue("ChartImage","With Image");


        }

        /// <summary>
        /// Maps the clicked item's text to a three-letter code, for example "Tamil" becomes "TML",
        /// and unknown text falls back to "MAL". The mapping must stay in step with the reverse
        /// switch in FormMain_Load.
        /// </summary>
        private void menuItemLng_Click(object sender, EventArgs e)
        {
            string strLng = "MAL";
            // Unchecks every sibling before checking the sender, so the submenu behaves like a
            // single-choice group.
            foreach (MenuItem item in this.menuItemLAN.MenuItems)
            {
                item.Checked = false;
            }
            ((MenuItem)sender).Checked = true;
            switch (((MenuItem)sender).Text)
            {
                case "Malayalam":
                    strLng =  "MAL";
                    break;
                case "English":
                    strLng = "ENG";
                    break;
                case "Tamil":
                    strLng = "TML";
                    break;
                case "Kannada":
                    strLng = "KAN";
                    break;
                case "Telugu":
                    strLng = "TLG";
                    break;
                case "Hindi":
                    strLng = "HIN";
                    break;
                default:
                    strLng = "MAL";
                    break;
            }
            RegistryKey MyKey = Registry.CurrentUser.OpenSubKey("Software\\SoldavoProphetMe\\HoroOptions", true);
            // If the key cannot be opened, only the check mark changes and nothing is saved.
            if (MyKey != null)
            {
                MyKey.SetValue("Language",strLng);
                MyKey.Close();
            }

        }

        /// <summary>
        /// Saves the clicked item's own text, "8" through "16", as the font size. FormMain_Load
        /// parses it back with Convert.ToInt16.
        /// </summary>
        private void menuItemTextSize_Click(object sender, EventArgs e)
        {
            foreach (MenuItem item in this.menuItemTextSize.MenuItems)
            {
                item.Checked = false;
            }
            ((MenuItem)sender).Checked = true;
            RegistryKey MyKey = Registry.CurrentUser.OpenSubKey("Software\\SoldavoProphetMe\\HoroOptions", true);
            if (MyKey != null)
            {
                MyKey.SetValue("FontSize", ((MenuItem)sender).Text);
                MyKey.Close();
            }
            
        }

        /// <summary>
        /// Saves "With Image" or "No Image" verbatim. On load, any value other than "With Image"
        /// checks the No Image item.
        /// </summary>
        private void MenuChartImage_Click(object sender, EventArgs e)
        {
            foreach (MenuItem item in this.menuItemChImg.MenuItems)
            {
                item.Checked = false;
            }
            ((MenuItem)sender).Checked = true;
            RegistryKey MyKey = Registry.CurrentUser.OpenSubKey("Software\\SoldavoProphetMe\\HoroOptions", true);
            if (MyKey != null)
            {
                MyKey.SetValue("ChartImage", ((MenuItem)sender).Text);
                MyKey.Close();
            }
        }

        /// <summary>
        /// Saves the style text verbatim. On load, only the exact text "North Indian" checks the
        /// north item, and anything else checks south.
        /// </summary>
        private void menuItemChSty_Click(object sender, EventArgs e)
        {
            foreach (MenuItem item in this.menuItemChSty.MenuItems)
            {
                item.Checked = false;
            }
            ((MenuItem)sender).Checked = true;
            RegistryKey MyKey = Registry.CurrentUser.OpenSubKey("Software\\SoldavoProphetMe\\HoroOptions", true);
            if (MyKey != null)
            {
                MyKey.SetValue("chStyle", ((MenuItem)sender).Text);
                MyKey.Close();
            }

        }



        /// <summary>
        /// Ensures the options key exists and, when it has just been created, fills in defaults. It
        /// then restores every check mark from the stored values and sets the registration text.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            RegistryKey MyKey;
            MyKey =  Registry.CurrentUser.OpenSubKey("Software\\SoldavoProphetMe\\HoroOptions", true);
            if (MyKey == null)
            {
                MyKey = Registry.CurrentUser.CreateSubKey("Software\\SoldavoProphetMe\\HoroOptions");
                SetHoroscopeDefalultRegistryValus(MyKey);
            }
            // IsRegistered opens the key separately, so it sees the defaults just written.
            isReg = IsRegistered();
            if (MyKey.GetValue("chStyle", "South Indian").ToString() == "North Indian")
            {
                this.menuItemChartNorth.Checked = true;
            }
            else
            {
                this.menuItemChartSouth.Checked = true;
            }
            if (MyKey.GetValue("ChartImage", "With Image").ToString() == "With Image")
            {
                this.menuItemWithImage.Checked = true;
            }
            else
            {
                this.menuItemNoImage.Checked = true;
            }
            switch ((string)MyKey.GetValue("Language", "MAL"))
            {
                case "MAL":
                    this.menuItemLngMal.Checked = true;
                    break;
                case "ENG":
                    this.menuItemLngEng.Checked = true;
                    break;
                case "TML":
                    this.menuItemLngTml.Checked = true;
                    break;
                case "KAN":
                    this.menuItemLngKan.Checked = true;
                    break;
                case "TLG":
                    this.menuItemLngTlg.Checked = true;
                    break;
                case "HIN":
                    this.menuItemLngHin.Checked = true;
                    break;
                default:
                    this.menuItemLngMal.Checked = true;
                    break;
            }
            // The default "11" applies only when FontSize is missing. A stored value outside 8 to
            // 16 leaves no size checked.
            switch (Convert.ToInt16(MyKey.GetValue("FontSize", "11")))
            {
                case 8:
                    this.menuItemSize8.Checked = true;
                    break;
                case 9:
                    this.menuItemSize9.Checked = true;
                    break;
                case 10:
                    this.menuItemSize10.Checked = true;
                    break;
                case 11:
                    this.menuItemSize11.Checked = true;
                    break;
                case 12:
                    this.menuItemSize12.Checked = true;
                    break;
                case 13:
                    this.menuItemSize13.Checked = true;
                    break;
                case 14:
                    this.menuItemSize14.Checked = true;
                    break;
                case 15:
                    this.menuItemSize15.Checked = true;
                    break;
                case 16:
                    this.menuItemSize16.Checked = true;
                    break;

                default:
                    break;
            }
            // The registered text shows the stored licence value upper-cased.
            if (isReg)
            {
                this.buttonRegister.Visible = false;

                labelMain.Text = "Registered copy \r\n Regisration code: ";
                labelMain.Text += MyKey.GetValue("LicenceKey").ToString().ToUpper()  ;
            }
            else
            {
                labelMain.Text = "Unregistered copy. \r\n";
                labelMain.Text += "Date range is limited between  01/01/2008 to 31/12/2009. Please register your copy to lift the date limit.";
                this.buttonRegister.Visible = true;
            }
            MyKey.Close();
        }


        private void buttonRegister_Click(object sender, EventArgs e)
        {
            


        }

        /// <summary>
        /// Returns false when the options key is missing. Otherwise it compares the device-derived
        /// string with SmallId1 of the upper-cased LicenceKey, and only exact equality counts as
        /// registered.
        /// </summary>
        private bool IsRegistered()
        {
            string strMyid = "@#Prophet@#";

            RegistryKey MyKey;
            MyKey = Registry.CurrentUser.OpenSubKey("Software\\SoldavoProphetMe\\HoroOptions", true);
            // if no record exists
            if (MyKey == null)
            {
                return false;
            }


            // The device string comes from AstrologyMe.DeviceID calls seeded with strMyid.
            string strMac = AstrologyMe.DeviceID.GetDiviceIDSamallStr(AstrologyMe.DeviceID.GetDeviceID(strMyid));

            // A missing licence value yields "UNREGISTERED". SmallId1 cannot parse it as hex and
            // returns "UNREGISTERED", so it matches only if the device string equals that.
            int iResult = String.Compare(strMac,this.SmallId1(MyKey.GetValue("LicenceKey", "Unregistered").ToString().ToUpper()));
            if (iResult == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads the first 16 characters of ID as 8 hex bytes, XORs each with 43, and writes them
        /// back as two-digit upper-case hex. For example, "00" becomes 0x00 ^ 43 = 0x2B, giving
        /// "2B". Characters past the sixteenth are ignored.
        /// </summary>
        private string SmallId1(string ID)
        {
            try
            {
                byte[] bySmall = new byte[8];
                int iCount;
                for (iCount = 0; iCount < 8; iCount++)
                {
                    bySmall[iCount] = byte.Parse(ID.Substring(2 * iCount, 2), System.Globalization.NumberStyles.HexNumber);
                }
                for (int j = 0; j < 8; j++)
                {
                    bySmall[j] = (byte)(43 ^ bySmall[j]);
                }
                StringBuilder sb = new StringBuilder(ID.Length * 2);
                for (int k = 0; k < 8; k++)
                {
                    sb.Append(bySmall[k].ToString("X02"));
                }
                return sb.ToString();
            }
            catch
            {
                return "UNREGISTERED";
            }
        }

        /// <summary>
        /// Shows the registration dialog modally. Registration status is only re-read on the next
        /// load of this form.
        /// </summary>
        private void buttonRegister_Click_1(object sender, EventArgs e)
        {
            Form fReg = new ProphetME1.FormRegister();
            fReg.ShowDialog();
            fReg.Dispose();
        }

        /// <summary>
        /// Shows the latitude/longitude form modally and disposes it afterwards.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            Form fLatLon = new FormLatLon();
            fLatLon.ShowDialog();
            fLatLon.Dispose();
        }

 
	}
}

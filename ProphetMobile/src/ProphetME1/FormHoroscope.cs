/*
 * Builds a horoscope from a birth time and place and shows it on ten tab pages, on a Windows CE
 * form. At load, SetFlagsDirty hides every result control and InitValues reads the stored
 * settings, makes the fonts, lists the states from the Latlon.sdf database and selects the saved
 * place. Choosing a place writes a '|'-separated coordinate string into LatLonTz. Any change to
 * the time, that label or the preview box goes through InputData_ValueChanged, which marks all
 * results stale. Apply parses the label, builds HoroM and fills the first page. Each other page is
 * built on its first selection, and a visible result control means the page is already built.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;


namespace ProphetME1
{
    /// <summary>
    /// One computed chart lives in HoroM, and the display settings are read once at load; every
    /// result page reads these fields.
    /// </summary>
    public class FormHoroscope : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private MenuItem menuItemAppely;
        private DateTimePicker dateTimePicker1;
        private ComboBox comboBoxState;
        private ComboBox comboBoxDist;
        private Label LatLonTz;
        private Label label3;   //State
        private Label label4;   //Places
        private TabControl tabControl2;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private ListView listViewFace;
        private ListView listViewPos;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private ListView listViewBhava;
        private ListView listViewShedV;
        private ListView listViewAstakV;
        private ListView listViewAstakIm;
        private ListView listViewChart;
        private Label labelFace;
        private CheckBox checkBoxPreview;
        private TabPage tabPage8;
        private TextBox textBoxGenPred;
        private TabPage tabPage9;
        private TextBox textBoxPredMore;
        private Button buttonTimeNow;
        private MenuItem menuItem1;
        private Panel panel1;
        private TabPage tabPage10;
        private ListView listViewPapam;
        private Label labelPapam;
        private Label labelPos;
        private Label labelBhavaHD;
        private Label labelShadV;
        private float FontSize;
        /// <summary>
        /// A code such as "MAL" or "ENG". It is appended to column names such as "HED" + Language,
        /// so each database lookup returns text in that language.
        /// </summary>
        private string Language;
        private string FontName;
        /// <summary>
        /// Folder of the running assembly. The Data\Latlon.sdf file and the Images folder are found
        /// under it.
        /// </summary>
        private string MyPath;
        /// <summary>
        /// Background image for the rasi charts, picked by GetRasiChartImagePath from ChartImage
        /// and ChStyle.
        /// </summary>
        private string ImagePath;
        /// <summary>
        /// Font1 is the regular list font. Font2 uses the same face two points larger in bold and
        /// is used for headings.
        /// </summary>
        private Font Font1;
        private Font Font2;
        /// <summary>
        /// Only a starting value; InitValues replaces it from the stored "chStyle" setting.
        /// </summary>
        private AstrologyMe.RasiCharStyle ChStyle= AstrologyMe.RasiCharStyle.SouthIndian;
        /// <summary>
        /// True picks the "CO" chart image and false the "BW" one.
        /// </summary>
        private bool ChartImage;
        private bool isReg;
        /// <summary>
        /// Null until Apply is pressed. Page builders only run while Apply is disabled, which
        /// happens only after this is assigned.
        /// </summary>
        private AstrologyMe.Horoscope HoroM;
        private Splitter splitterAstk;
        private Splitter splitterDasa;
        private TreeView treeViewDasa;
        private TextBox textBoxDasa;
        /// <summary>
        /// Multiplier for every column width and image size: 2 on a 192 DPI screen, otherwise 1. It
        /// is set in Form1_Load.
        /// </summary>
        int ScaleW=1;

        public FormHoroscope()
        {
            // Scaling is measured against a 96 DPI base, so a 192 DPI device doubles designer
            // sizes.
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            InitializeComponent();
 
        }        
        
        /// <summary>
        /// Runs from the Apply menu item. It saves the inputs, marks the results current, builds a
        /// new HoroM and fills the first page.
        /// </summary>
        private void buttonAppley_Click(object sender, System.EventArgs e)
        {
            //save reg settings
            Microsoft.Win32.RegistryKey st = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\SoldavoProphetMe\HoroOptions", true);
            // If the settings key is missing nothing is saved; InitValues creates the key at load.
            if (st != null)
            {
                // SetValue stores the DateTime as its string form, and InitValues casts it back to
                // a string and parses it.
                st.SetValue("Time", dateTimePicker1.Value);
                st.SetValue("State", comboBoxState.Text);
                st.SetValue("District", comboBoxDist.Text);
                st.Close();
            }

            // Disabling Apply is the flag that tabControl2_SelectedIndexChanged checks before it
            // builds any page.
            menuItemAppely.Enabled = false;
            string FullStr = LatLonTz.Text;
            // The label holds "a|b|c|", which splits into four parts with an empty last one. The
            // first three become the place. The label must have been filled by a place lookup, or
            // there are too few parts.
            string[] MyStr = FullStr.Split('|');
            AstrologyMe.LatLonLoc BirthPlace = new AstrologyMe.LatLonLoc(MyStr[0], MyStr[1], MyStr[2], comboBoxState.Text, comboBoxDist.Text);
            // Replaces any earlier chart, so every page built after this reads the new time and
            // place.
            HoroM = new AstrologyMe.Horoscope("xxx", true, dateTimePicker1.Value, BirthPlace, Language, isReg);
            DrawFace();
        }

        /// <summary>
        /// Fills the first page's two-column list with headings and values from HoroM. The column
        /// headers themselves carry the star heading and the star with its pada.
        /// </summary>
        void DrawFace()
        {
            listViewFace.Font = Font1;
            listViewFace.Visible = true;

            //Panchanga etc.
            AstrologyMe.PanchagaString pnch = AstrologyMe.Horoscope.PanchangaStr(HoroM.Panchanga, Language);
            listViewFace.Clear();
            // Widths are scaled by ScaleW; for example 100 becomes 200 on a 192 DPI screen.
            listViewFace.Columns.Add(pnch.SrarHD, 100*ScaleW, HorizontalAlignment.Left);
            listViewFace.Columns.Add(pnch.Star + ", " + pnch.StarPada, 300*ScaleW, HorizontalAlignment.Left);     
            listViewFace.Items.Add(new ListViewItem(new string[] { pnch.ThithiHD, pnch.Thithi }));
            listViewFace.Items.Add(new ListViewItem(new string[] { pnch.KaranamHD, pnch.Karanam }));
            listViewFace.Items.Add(new ListViewItem(new string[] { pnch.NithayYogaHD, pnch.NithayYoga }));
            listViewFace.Items.Add(new ListViewItem(new string[] { pnch.StarMis1HD, pnch.StarMis1 }));
            listViewFace.Items.Add(new ListViewItem(new string[] { pnch.StarMis2HD, pnch.StarMis2 }));
            // Headings come from table HEDS by IdStr. With Language "ENG", id "Hd22" is read from
            // column "HEDENG".
            listViewFace.Items.Add(new ListViewItem(new string[] { AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd22"), AstrologyMe.Horoscope.BalanceDasaStr(HoroM.BalanceDasa, HoroM.Language) }));
            // The string has the form "heading:value". It must contain a ':' or NowDasa[1] is out
            // of range.
            string[] NowDasa = AstrologyMe.Horoscope.NowDasaAntharDasa(HoroM.BalanceDasa, HoroM.Time, HoroM.Language).Split(':');
            listViewFace.Items.Add(new ListViewItem(new string[] { NowDasa[0], NowDasa[1] }));
            AstrologyMe.MalDateTimeString MalStuff = AstrologyMe.Horoscope.MalDateTimeStr(HoroM.MalDate, HoroM.Language);
            // Malayalam date, weekday and the value named Kalidhinam share one cell, joined with
            // ", ".
            listViewFace.Items.Add(new ListViewItem(new string[] { AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd10"), MalStuff.Date + ", " + MalStuff.Week + ", " + MalStuff.Kalidhinam }));
            // An empty heading cell makes this row continue the entry above it.
            listViewFace.Items.Add(new ListViewItem(new string[] { "", MalStuff.Time }));
            listViewFace.Items.Add(new ListViewItem(new string[] { "", MalStuff.Ayanam + ", " + MalStuff.Rethu }));
            listViewFace.Items.Add(new ListViewItem(new string[] { AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd8"), HoroM.SunRise.ToString("hh:mm:ss") }));
            listViewFace.Items.Add(new ListViewItem(new string[] { AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd9"), HoroM.SunSet.ToString("HH:mm:ss") }));
            listViewFace.Items.Add(new ListViewItem(new string[] { AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd20"), HoroM.AyanaStr }));
            listViewFace.Items.Add(new ListViewItem(new string[] { AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd21"), HoroM.SidTimeStr }));
            // Returning to page 0 raises SelectedIndexChanged. With Apply disabled, index 0 falls
            // to the default case and nothing is rebuilt.
            tabControl2.SelectedIndex = 0;
        }

        /// <summary>
        /// Enables Apply and hides every result control. The tab handler reads a hidden control as
        /// "not built", so each page is rebuilt from the next HoroM.
        /// </summary>
        void SetFlagsDirty()
        {
            menuItemAppely.Enabled = true;
            // The first page's list is hidden as well; only DrawFace shows it again.
            listViewFace.Visible = false;
            listViewPos.Visible = false;
            labelPos.Visible = false;
            listViewChart.Visible = false;
            treeViewDasa.Visible = false;
            textBoxDasa.Visible = false;
            splitterDasa.Visible = false;
            listViewBhava.Visible = false;
            labelBhavaHD.Visible = false;
            listViewShedV.Visible = false;
            labelShadV.Visible = false;
            listViewAstakV.Visible = false;
            listViewAstakIm.Visible = false;
            splitterAstk.Visible = false;
            textBoxGenPred.Visible = false;
            textBoxPredMore.Visible = false;
            listViewPapam.Visible = false;
        }

        /// <summary>
        /// Wired to the date picker's ValueChanged, LatLonTz's TextChanged and the preview box's
        /// CheckStateChanged. It always marks results stale first. Then, if preview is on, it shows
        /// a short summary without building a full Horoscope.
        /// </summary>
        private void InputData_ValueChanged(object sender, System.EventArgs e)
        {
            SetFlagsDirty();
            if (!checkBoxPreview.Checked) return;
            // No place has been chosen yet, so there are no coordinates to preview with.
            if (comboBoxDist.Text == "") return;
            string FullStr = LatLonTz.Text;
            string[] MyStr = FullStr.Split('|');
            // Fixed state and district words are passed, since the preview uses only the three
            // coordinate parts.
            AstrologyMe.LatLonLoc BirthPlace = new AstrologyMe.LatLonLoc(MyStr[0], MyStr[1], MyStr[2], "State", "district");   
            AstrologyMe.Planets PreviewPlanets = new AstrologyMe.Planets(BirthPlace);
            double MoonV, RahuV, KethuV;
            MoonV = PreviewPlanets.MoonRahuKethu(dateTimePicker1.Value, out RahuV, out KethuV);
            double SunV = PreviewPlanets.Sun(dateTimePicker1.Value);
            // The panchanga comes from only the Sun and Moon longitudes at the picked time.
            AstrologyMe.Panchaga Panchanga = PreviewPlanets.Panchanga(SunV, MoonV);
            AstrologyMe.PanchagaString pnch = AstrologyMe.Horoscope.PanchangaStr(Panchanga, Language);
            // The preview is written to labelFace, so it replaces any text set there at load.
            labelFace.Font = Font1;
            // The dasa balance is derived from MoonV, the first value returned by MoonRahuKethu.
            labelFace.Text = pnch.Star + ", " + pnch.StarPada + "\r\n" + pnch.Thithi + ", " + pnch.NithayYoga + ", " + pnch.Karanam + "\r\n" + AstrologyMe.Horoscope.BalanceDasaStr(AstrologyMe.Horoscope.GetBalanceDasaPeriod(MoonV), Language);
        }

        /// <summary>
        /// Order: hide results, then load settings and places (which may close the form), then pick
        /// the width scale.
        /// </summary>
        void Form1_Load(object sender, System.EventArgs e)
        {
            SetFlagsDirty();
            InitValues();
            // 192 is twice the 96 DPI base set in the constructor; any other value gives 1.
            ScaleW = this.CurrentAutoScaleDimensions.Width == 192 ? 2 : 1;

        }

        /// <summary>
        /// Reloads the place list for the chosen state and selects its first place. That selection
        /// runs comboBoxDist_SelectedIndexChanged, which fills LatLonTz.
        /// </summary>
        private void comboBoxState_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Get Places on STates
            SqlCeConnection myConnection = new SqlCeConnection();
            myConnection.ConnectionString = "Data Source = '" + MyPath + "\\Data\\Latlon.sdf'";
            SqlCeCommand myCommand = new SqlCeCommand("SELECT PLACE FROM LatLon WHERE (STCOUNT = @PARA) ORDER BY PLACE ", myConnection);
            // The state name is bound as a parameter instead of being pasted into the SQL text.
            myCommand.Parameters.Add("@PARA", SqlDbType.NVarChar, 255, "STCOUNT").Value = comboBoxState.Text;
            myConnection.Open();
            // Cleared before reading, so the list holds only the current state's places.
            comboBoxDist.Items.Clear();
            SqlCeDataReader myReader = myCommand.ExecuteReader();
            try
            {
                while (myReader.Read())
                {
                    comboBoxDist.Items.Add(myReader.GetString(0));
                }
            }
            finally
            {
                myReader.Close();
                myConnection.Close();
            }
            // Setting index 0 raises the place handler. If the state has no places, index 0 does
            // not exist and the setter throws.
            comboBoxDist.SelectedIndex = 0;
            myCommand.Dispose();
            myConnection.Dispose();
        }

        /// <summary>
        /// Looks up the chosen place and writes its coordinates into LatLonTz. That raises
        /// TextChanged and so InputData_ValueChanged.
        /// </summary>
        private void comboBoxDist_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Place of Birth
            SqlCeConnection myConnection = new SqlCeConnection();
            myConnection.ConnectionString = "Data Source = '" + MyPath + "\\Data\\Latlon.sdf'";
            // Only PLACE is matched. If several rows share a name, the first row read sets both
            // combo boxes.
            SqlCeCommand myCommand = new SqlCeCommand("SELECT * FROM LatLon WHERE (PLACE = @PARA)", myConnection);
            myCommand.Parameters.Add("@PARA", SqlDbType.NVarChar, 255, "PLACE").Value = comboBoxDist.Text;
            myConnection.Open();
            SqlCeDataReader myReader = myCommand.ExecuteReader();
            // The Read result is not checked. With no row, the first GetString throws and the
            // catch below shows the message.
            myReader.Read();
            try
            {
                comboBoxState.Text = myReader.GetString(0);
                comboBoxDist.Text = myReader.GetString(1);
                // Columns 2 to 4, 5 to 7 and 8 to 10 each form one '|'-terminated part. For
                // example, values 8, 30 and "N" give "8:30 N|". The trailing '|' leaves an empty
                // fourth part when split.
                LatLonTz.Text = myReader.GetValue(2) + ":" + myReader.GetValue(3) + " " + myReader.GetString(4) + "|" + myReader.GetValue(5) + ":" + myReader.GetValue(6) + " " + myReader.GetString(7) + "|" + myReader.GetString(8) + ":" + myReader.GetValue(9) + ", " + myReader.GetString(10) + "|";
            }
            catch { MessageBox.Show("Error in Latitude Longitude of this place, Please select another place "); }
            finally
            {
                myReader.Close();
                myCommand.Dispose();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// A page's own control being visible means that page is already built for the current
        /// chart. It is then left alone, and SetFlagsDirty hides it again to force a rebuild.
        /// A disabled Apply means Apply has been pressed since the last input change, so no page
        /// is built from a stale or null HoroM (listViewFace, on a hidden page, reads as hidden).
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Pages can only be built once Apply has turned the current inputs into HoroM.
            if (menuItemAppely.Enabled)
            {
                // The newly selected page stays on screen with its controls still hidden.
                MessageBox.Show("Changes have been done! Press [Apply] before next page", "Prophet Mobile Edition");
                return;
            }
            // The index follows the order pages were added: tabPage1 to tabPage7, then tabPage10,
            // tabPage8 and tabPage9. So case 7 is tabPage10 and cases 8 and 9 are tabPage8 and
            // tabPage9.
            switch (tabControl2.SelectedIndex)
            {
                case 1:
                    if (!listViewPos.Visible)
                    {
                        // Stxt[0] to Stxt[5] are read, so this group must return at least six
                        // headings.
                        List<string> Stxt = AstrologyMe.GetSqlCeData.GetSqlDataGroup("HEDS", "HED" + Language, "IdStr", "Hd", 27, 32);
                        listViewPos.Visible = true;
                        listViewPos.Font = Font1;
                        labelPos.Font = Font2;
                        labelPos.Text = Stxt[0] + ", " + AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "P-Hd10");
                        listViewPos.Clear();
                        listViewPos.Columns.Add(Stxt[1], 50*ScaleW, HorizontalAlignment.Left);
                        listViewPos.Columns.Add(Stxt[2], 50*ScaleW, HorizontalAlignment.Left);
                        listViewPos.Columns.Add(Stxt[3], 70*ScaleW, HorizontalAlignment.Left);
                        listViewPos.Columns.Add(Stxt[4], 50 * ScaleW, HorizontalAlignment.Left);
                        listViewPos.Columns.Add(Stxt[5], 30 * ScaleW, HorizontalAlignment.Left);
                        // Stxt[3] is used again as the heading of the sixth column, which shows
                        // DegreeString.
                        listViewPos.Columns.Add(Stxt[3], 70 * ScaleW, HorizontalAlignment.Left);

                        // One row for each of the first 23 entries of ThePlanet, so it must hold
                        // at least 23.
                        for (int i = 0; i < 23; i++) listViewPos.Items.Add(new ListViewItem(new string[] { HoroM.ThePlanet[i].LongName, HoroM.ThePlanet[i].RasiName, HoroM.ThePlanet[i].RasiDegree, HoroM.ThePlanet[i].RasiStar, HoroM.ThePlanet[i].RasiStarPada, HoroM.ThePlanet[i].DegreeString }));
                        listViewPos.Visible = true;
                        labelPos.Visible = true;
                    }
                    break;
                case 2:
                    if (!listViewChart.Visible)
                    {
                         string TopTxt = "";
                        // Draws ten charts with division arguments 0, 4, 2, 3, 5, 6, 7, 9, 10 and
                        // 11. Each call also returns its caption in TopTxt.
                        listViewChart.Clear();
                        listViewChart.Font = Font2;
                        // The pictures of the last rebuild are let go before ten new ones are made.
                        if (listViewChart.LargeImageList != null) listViewChart.LargeImageList.Dispose();
                        ImageList imageList1 = new ImageList();
                        // Each image is added just before its caption item, so item i and image i
                        // describe the same chart.
                        imageList1.Images.Add(HoroM.DrawRasiChart(ImagePath, new Size(200*ScaleW, 200*ScaleW), 0, ChStyle, Font1, out TopTxt));
                        listViewChart.Items.Add(new ListViewItem(TopTxt));
                        imageList1.Images.Add(HoroM.DrawRasiChart(ImagePath, new Size(200*ScaleW, 200*ScaleW), 4, ChStyle, Font1, out TopTxt));
                        listViewChart.Items.Add(new ListViewItem(TopTxt));
                        imageList1.Images.Add(HoroM.DrawRasiChart(ImagePath, new Size(200*ScaleW, 200*ScaleW), 2, ChStyle, Font1, out TopTxt));
                        listViewChart.Items.Add(new ListViewItem(TopTxt));
                        imageList1.Images.Add(HoroM.DrawRasiChart(ImagePath, new Size(200*ScaleW, 200*ScaleW), 3, ChStyle, Font1, out TopTxt));
                        listViewChart.Items.Add(new ListViewItem(TopTxt));
                        imageList1.Images.Add(HoroM.DrawRasiChart(ImagePath, new Size(200*ScaleW, 200*ScaleW), 5, ChStyle, Font1, out TopTxt));
                        listViewChart.Items.Add(new ListViewItem(TopTxt));
                        imageList1.Images.Add(HoroM.DrawRasiChart(ImagePath, new Size(200*ScaleW, 200*ScaleW), 6, ChStyle, Font1, out TopTxt));
                        listViewChart.Items.Add(new ListViewItem(TopTxt));
                        imageList1.Images.Add(HoroM.DrawRasiChart(ImagePath, new Size(200*ScaleW, 200*ScaleW), 7, ChStyle, Font1, out TopTxt));
                        listViewChart.Items.Add(new ListViewItem(TopTxt));
                        imageList1.Images.Add(HoroM.DrawRasiChart(ImagePath, new Size(200*ScaleW, 200*ScaleW), 9, ChStyle, Font1, out TopTxt));
                        listViewChart.Items.Add(new ListViewItem(TopTxt));
                        imageList1.Images.Add(HoroM.DrawRasiChart(ImagePath, new Size(200*ScaleW, 200*ScaleW), 10, ChStyle, Font1, out TopTxt));
                        listViewChart.Items.Add(new ListViewItem(TopTxt));
                        imageList1.Images.Add(HoroM.DrawRasiChart(ImagePath, new Size(200*ScaleW, 200*ScaleW), 11, ChStyle, Font1, out TopTxt));
                        listViewChart.Items.Add(new ListViewItem(TopTxt));
                        // The bound 10 must match the number of DrawRasiChart calls above, or an
                        // index will point past the image list.
                        for (int i = 0; i < 10; i++)
                        {
                            listViewChart.Items[i].ImageIndex = i;
                        }
                        // The images are attached only after every item has its index.
                        listViewChart.LargeImageList = imageList1;
                        // If the scaled size is refused with an exception, a fixed 290 by 290 size
                        // is set instead.
                        try{listViewChart.LargeImageList.ImageSize = new Size(200*ScaleW, 200*ScaleW);}
                        catch{listViewChart.LargeImageList.ImageSize = new Size(290,290);}
                        listViewChart.Visible = true;
                    }
                    break;
                case 3:
                    //Dasa List
                    if (!treeViewDasa.Visible)
                    {
                        // Rebuilds the tree of main periods and their sub-periods. The text box
                        // beside it shows the text for the selected node.
                        treeViewDasa.Nodes.Clear();
                        treeViewDasa.Font = Font1;
                        textBoxDasa.Font = Font1;
       
                        AstrologyMe.DasaPeriod[] DasaList = AstrologyMe.Horoscope.BuildDasaList(HoroM.BalanceDasa, dateTimePicker1.Value, Language);
                        // BeginUpdate and EndUpdate hold off redrawing while the nine nodes and
                        // their children are added.
                        treeViewDasa.BeginUpdate();
                        // Nine main periods are read, so BuildDasaList must return at least nine.
                        for (int i = 0; i < 9; i++)
                        {
                            treeViewDasa.Nodes.Add(DasaList[i].StartDT.ToString("dd-MM-yyyy") + " " + DasaList[i].DasaName + " " + DasaList[i].AgeString);
                            // Main period tags are "N__0" and sub-period tags are "N_M".
                            // treeViewDasa_AfterSelect uses the tag as the lookup key.
                            treeViewDasa.Nodes[i].Tag = DasaList[i].DasaNo.ToString() + "__0";
                            List<AstrologyMe.DasaPeriod> Antar = AstrologyMe.Horoscope.BuildAntardasaList(DasaList[i], dateTimePicker1.Value, Language);
                            for (int j = 0; j < Antar.Count; j++)
                            {
                                treeViewDasa.Nodes[i].Nodes.Add(Antar[j].StartDT.ToString("dd-MM-yyyy") + " " + Antar[j].DasaName + " " + Antar[j].AgeString);
                                treeViewDasa.Nodes[i].Nodes[j].Tag = DasaList[i].DasaNo.ToString() + "_" + Antar[j].DasaNo.ToString();
                            }
                        }
                        treeViewDasa.EndUpdate();
                        // Selecting the first node raises AfterSelect, which fills textBoxDasa for
                        // the first period.
                        treeViewDasa.SelectedNode = treeViewDasa.Nodes[0];

                        treeViewDasa.Visible = true;
                        textBoxDasa.Visible = true;
                        splitterDasa.Visible = true;
                    }
                    break;
                case 4:
                    //Bhava List
                    if (!listViewBhava.Visible)
                    {
                        labelBhavaHD.Font = Font2;
                        listViewBhava.Font = Font1;
                        labelBhavaHD.Text = AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd39");
                        // Hd40 holds comma-separated headings; the first four are used.
                        string[] BhavaHeadings = AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd40").Split(',');
                        listViewBhava.Clear();
                        listViewBhava.Columns.Add(BhavaHeadings[0], 20*ScaleW, HorizontalAlignment.Left);
                        listViewBhava.Columns.Add(BhavaHeadings[1], 70 * ScaleW, HorizontalAlignment.Left);
                        listViewBhava.Columns.Add(BhavaHeadings[2], 70 * ScaleW, HorizontalAlignment.Left);
                        listViewBhava.Columns.Add(BhavaHeadings[3], 70 * ScaleW, HorizontalAlignment.Left);
                        listViewBhava.Columns.Add(AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd29"), 50 * ScaleW, HorizontalAlignment.Left);
                        listViewBhava.Columns.Add(AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd28"), 100 * ScaleW, HorizontalAlignment.Left);
                        // Twelve strings are read, one per house.
                        string[] BhavaRasis = HoroM.BuildPlanetsBhavaRasiString(9);
                        for (int i = 0; i < 12; i++)
                        {
                            // Each string has the form "a·b". An empty second part is shown as
                            // "-".
                            string[] RasiPlanets = BhavaRasis[i].Split('·');
                            if (RasiPlanets[1] == string.Empty) RasiPlanets[1] = "-";
                            // The row number is i + 1, so houses show as 1 to 12. Bhava[i,0] to
                            // Bhava[i,2] are three degree values for that house.
                            listViewBhava.Items.Add(new ListViewItem(new string[] { (i + 1).ToString(), AstrologyMe.Planets.DegreeToString(HoroM.Bhava[i,0], false), AstrologyMe.Planets.DegreeToString(HoroM.Bhava[i,1], false), AstrologyMe.Planets.DegreeToString(HoroM.Bhava[i,2], false), RasiPlanets[0], RasiPlanets[1] }));
                        }
                        listViewBhava.Visible = true;
                        labelBhavaHD.Visible = true;
                    }
                    break;
                case 5:
                    //Shadvargas
                    if (!listViewShedV.Visible)
                    {
                        labelShadV.Font = Font2;
                        listViewShedV.Font = Font1;
                        labelShadV.Text = AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "HD50") + ", " + AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "P-Hd11");
                        // HD51 gives ten '·'-separated headings. The same array is then refilled
                        // for each row.
                        string[] VargaCells = AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "HD51").Split('·');
                        listViewShedV.Clear();
                        // Ten columns, to match the ten cells set per row below.
                        for (int i = 0; i < 10; i++) listViewShedV.Columns.Add(VargaCells[i], 50*ScaleW, HorizontalAlignment.Left);
                        for (int i = 0; i < 23; i++)
                        {
                            // Entries 11, 12 and 13 are skipped, so the table has 20 of the 23
                            // rows.
                            if (i != 11 && i != 12 && i != 13)
                            {
                               VargaCells[0] = HoroM.ThePlanet[i].LongName;
                                // A rasi cell reads "rasi-ruler", for example "5-" followed by the
                                // ShortName of the planet GetKingPlanetofRasi returns for 5.
                                VargaCells[1] = HoroM.SVargas[i, 0] + "-" + HoroM.ThePlanet[AstrologyMe.Planets.GetKingPlanetofRasi(HoroM.SVargas[i, 0])].ShortName;
                                // SVargas[i,1] and SVargas[i,8] are used directly as indexes into
                                // ThePlanet, not as rasis.
                                VargaCells[2] = HoroM.ThePlanet[HoroM.SVargas[i, 1]].ShortName;
                                VargaCells[3] = HoroM.SVargas[i, 2] + "-" + HoroM.ThePlanet[AstrologyMe.Planets.GetKingPlanetofRasi(HoroM.SVargas[i, 2])].ShortName;
                                VargaCells[4] = HoroM.SVargas[i, 3] + "-" + HoroM.ThePlanet[AstrologyMe.Planets.GetKingPlanetofRasi(HoroM.SVargas[i, 3])].ShortName;
                                VargaCells[5] = HoroM.SVargas[i, 4] + "-" + HoroM.ThePlanet[AstrologyMe.Planets.GetKingPlanetofRasi(HoroM.SVargas[i, 4])].ShortName;
                                VargaCells[6] = HoroM.SVargas[i, 5] + "-" + HoroM.ThePlanet[AstrologyMe.Planets.GetKingPlanetofRasi(HoroM.SVargas[i, 5])].ShortName;
                                VargaCells[7] = HoroM.SVargas[i, 6] + "-" + HoroM.ThePlanet[AstrologyMe.Planets.GetKingPlanetofRasi(HoroM.SVargas[i, 6])].ShortName;
                                VargaCells[8] = HoroM.SVargas[i, 7] + "-" + HoroM.ThePlanet[AstrologyMe.Planets.GetKingPlanetofRasi(HoroM.SVargas[i, 7])].ShortName;
                                VargaCells[9] = HoroM.ThePlanet[HoroM.SVargas[i, 8]].ShortName;

                                listViewShedV.Items.Add(new ListViewItem(VargaCells));
                            }
                        }
                        listViewShedV.Visible = true;
                        labelShadV.Visible = true;
                    }
                    break;
                case 6:
                    //Ashtakavarga
                    if (!listViewAstakV.Visible)
                    {
                        listViewAstakV.Font = Font1;
                        listViewAstakIm.Font = Font1;
                        // The previous run's images are let go before eight new ones are made.
                        if (listViewAstakIm.LargeImageList != null) listViewAstakIm.LargeImageList.Dispose();
                        ImageList imageListA = new ImageList();
                        string[] AshtakRows = HoroM.BuildAshtavargaString(HoroM.AshVarga);
                        // AshtakRows[0] is the header row and must have 14 '·'-separated fields.
                        // AshtakRows[1] to AshtakRows[8] are the eight data rows, each with at
                        // least 14 fields, because Row[13] is read.
                        string[] Header = AshtakRows[0].Split('·');
                        listViewAstakV.Clear();
                        listViewAstakIm.Clear();
                        // The 14 headings become 14 columns 40 pixels wide, scaled.
                        for (int i = 0; i < 14; i++)
                        {
                            listViewAstakV.Columns.Add(Header[i], 40*ScaleW, HorizontalAlignment.Left);
                        }
                        for (int i = 1; i < 9; i++)
                        {
                            string[] Row = AshtakRows[i].Split('·');
                            listViewAstakV.Items.Add(new ListViewItem(Row));
                            // The image caption joins the row's first field and its fourteenth
                            // field.
                            listViewAstakIm.Items.Add(new ListViewItem(Row[0] + " : " + Row[13]));
                            // Rows start at AshtakRows[1], so the image index is i - 1. It matches
                            // the image added to imageListA on the same pass.
                            listViewAstakIm.Items[i-1].ImageIndex=i-1;
                            // Each image is drawn from the whole row string and added on the same
                            // pass as its item.
                            imageListA.Images.Add(HoroM.DrawAshtakChart(ImagePath, new Size(100*ScaleW, 100*ScaleW), AshtakRows[i], ChStyle, Font1));
                        }
                        listViewAstakIm.LargeImageList = imageListA;
                        // Images are 100 by 100 pixels, doubled on a 192 DPI screen.
                        listViewAstakIm.LargeImageList.ImageSize = new Size(100*ScaleW, 100*ScaleW);
                        listViewAstakIm.Visible = true;
                        listViewAstakV.Visible = true;
                        splitterAstk.Visible = true;
                    }
                    break;
                case 7:
                    //Pappam
                    if (!listViewPapam.Visible)
                    {
                        // Column headers 1, 2, 4, 7, 8 and 12 are fixed labels, set between two
                        // headings read from the database.
                        listViewPapam.Clear();
                        listViewPapam.Columns.Add(AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd85"), 100*ScaleW, HorizontalAlignment.Left);
                        listViewPapam.Columns.Add("1", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapam.Columns.Add("2", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapam.Columns.Add("4", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapam.Columns.Add("7", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapam.Columns.Add("8", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapam.Columns.Add("12", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapam.Columns.Add(AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd86"), 40 * ScaleW, HorizontalAlignment.Left);
                        for (int i = 0; i < 3; i++)
                        {
                            // PapaStr[0] to [2] are the table rows. PapaStr[3] is a summary whose
                            // '·' separators are removed before it is shown in the label.
                            string[] Str = HoroM.PapaValuesRasi.PapaStr[i].Split('·');
                            listViewPapam.Items.Add(new ListViewItem(Str));
                        }
                        listViewPapam.Font = Font1;
                        listViewPapam.Visible = true;
                        labelPapam.Font = Font2;
                        // A line break is added after the summary text.
                        labelPapam.Text = HoroM.PapaValuesRasi.PapaStr[3].Replace("·", "")+"\r\n";
                    }
                    break;
                case 8:
                    //Basic Predicsions
                    if (!textBoxGenPred.Visible)
                    {
                        // Each section is a heading from PredRefHed (PRDI0 to PRDI9) followed by
                        // RasiPhalM text. The text key comes from GetFielValueString, in the form
                        // "planet_division_house".
                        textBoxGenPred.Font = Font1;
                        string StrC = AstrologyMe.GetSqlCeData.GetSqlDataPrd("PredRefHed", "RWhat" + Language, "RWHAT", "PRDI0")+"\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("PredRefHed", "RWhat" + Language, "RWHAT", "PRDI1") + "\r\n";
                        // For example, GetFielValueString(1, 0) gives "1_0_h", with h counted from
                        // the position of entry 0.
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(1, 0)) + "\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(1, 2)) + "\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(1, 3)) + "\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(1, 4)) + "\r\n";
                        // The leading "\r\n" puts a blank line before each new section heading.
                        StrC = StrC + "\r\n" + AstrologyMe.GetSqlCeData.GetSqlDataPrd("PredRefHed", "RWhat" + Language, "RWHAT", "PRDI2") + "\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(4, 0)) +"\r\n";
                        StrC = StrC + "\r\n" + AstrologyMe.GetSqlCeData.GetSqlDataPrd("PredRefHed", "RWhat" + Language, "RWHAT", "PRDI3") + "\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(2, 0)) + "\r\n";
                        StrC = StrC + "\r\n" + AstrologyMe.GetSqlCeData.GetSqlDataPrd("PredRefHed", "RWhat" + Language, "RWHAT", "PRDI4") + "\r\n";
                        // This key uses SVargas[0,0] itself instead of a house counted from it.
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", "0_0_" + HoroM.SVargas[0,0].ToString()) + "\r\n";
                        StrC = StrC + "\r\n" + AstrologyMe.GetSqlCeData.GetSqlDataPrd("PredRefHed", "RWhat" + Language, "RWHAT", "PRDI5") + "\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(7, 0)) + "\r\n";    
                        StrC = StrC + "\r\n" + AstrologyMe.GetSqlCeData.GetSqlDataPrd("PredRefHed", "RWhat" + Language, "RWHAT", "PRDI6") + "\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(3, 0)) + "\r\n";
                        StrC = StrC + "\r\n" + AstrologyMe.GetSqlCeData.GetSqlDataPrd("PredRefHed", "RWhat" + Language, "RWHAT", "PRDI7") + "\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(12, 0)) + "\r\n";
                        StrC = StrC + "\r\n" + AstrologyMe.GetSqlCeData.GetSqlDataPrd("PredRefHed", "RWhat" + Language, "RWHAT", "PRDI8") + "\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(6, 0)) + "\r\n";
                        StrC = StrC + "\r\n" + AstrologyMe.GetSqlCeData.GetSqlDataPrd("PredRefHed", "RWhat" + Language, "RWHAT", "PRDI9") + "\r\n";
                        StrC = StrC + AstrologyMe.GetSqlCeData.GetSqlDataPrd("RasiPhalM", "Detl" + Language, "Pl_Di_Bh", GetFielValueString(5, 0)) +"\r\n";
                        textBoxGenPred.Text = StrC;
                        textBoxGenPred.Visible = true;
                    }
                    break;
                case 9:
                    //other Prediction
                    if (!textBoxPredMore.Visible)
                    {
                        string TextLanguage=Language;
                        Font PredFont=Font1;
                        // Only "MAL" has its own text column. Every other language reads the "ENG"
                        // text in Tahoma, two points smaller unless the language is "ENG". For
                        // example, FontSize 11 with "TML" gives Tahoma 9.
                        if (Language!="MAL")
                        {
                             TextLanguage = "ENG";
                             float PredFontSize = FontSize;
                             if (Language!="ENG")PredFontSize=FontSize-2;
                            PredFont=new Font ("Tahoma", PredFontSize, FontStyle.Regular);
                        }
                        textBoxPredMore.Font = PredFont;
                        string StrA = AstrologyMe.GetSqlCeData.GetSqlDataPrd("GenPhalM",  "Phal" + TextLanguage, "KeyID", "PanPrd")+"\r\n";
                      
                        // Star values start at 0, so star 0 reads key "Nak1" and, with pada 2,
                        // "Nak1,2".
                        StrA = StrA + AstrologyMe.GetSqlCeData.GetSqlDataPrd("GenPhalM",  "Phal" + TextLanguage, "KeyID", "Nak" + (HoroM.Panchanga.Star + 1).ToString()) + "\r\n";
                        StrA = StrA + AstrologyMe.GetSqlCeData.GetSqlDataPrd("GenPhalM",  "Phal" + TextLanguage, "KeyID", "Nak" + (HoroM.Panchanga.Star + 1).ToString() + "," + HoroM.Panchanga.StarPada.ToString()) + "\r\n";
                        StrA = StrA + AstrologyMe.GetSqlCeData.GetSqlDataPrd("GenPhalM",  "Phal" + TextLanguage, "KeyID", "TiTi" + (HoroM.Panchanga.Thithi + 1).ToString()) + "\r\n";
                        // The karana number is read from table TITHI: column "KAR" + karana +
                        // "No", row "T" + tithi.
                        string KaranamNo = AstrologyMe.GetSqlCeData.GetSqlData("TITHI", "KAR" + HoroM.Panchanga.Karanam + "No", "IdStr", "T" + HoroM.Panchanga.Thithi);
                        StrA = StrA + AstrologyMe.GetSqlCeData.GetSqlDataPrd("GenPhalM",  "Phal" + TextLanguage, "KeyID", "Kar"+KaranamNo) + "\r\n";
                        StrA = StrA + AstrologyMe.GetSqlCeData.GetSqlDataPrd("GenPhalM",  "Phal" + TextLanguage, "KeyID", "Yog" + (HoroM.Panchanga.NithayYoga + 1).ToString()) + "\r\n";
                        // The weekday index is made 1-based for the "Day" key.
                        StrA = StrA + AstrologyMe.GetSqlCeData.GetSqlDataPrd("GenPhalM",  "Phal" + TextLanguage, "KeyID", "Day" + (HoroM.MalDate.Week + 1).ToString()) + "\r\n";
                        StrA = StrA + "\r\n" + AstrologyMe.GetSqlCeData.GetSqlDataPrd("GenPhalM",  "Phal" + TextLanguage, "KeyID", "Leg" + HoroM.SVargas[0, 0].ToString()) + "\r\n";
                        textBoxPredMore.Text = StrA;
                        textBoxPredMore.Visible = true;
                    }
                    break;
                default:
                    break;                
            }          
        }

        #region variablesInitialization
        /// <summary>
        /// Initialization of global variables
        /// </summary>
        void InitValues()
        {
            // Loads stored options, chart image, registration state, language fonts and the place
            // lists. If the place database cannot be read, it closes the form.
            MyPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            Microsoft.Win32.RegistryKey MyKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\SoldavoProphetMe\HoroOptions", true);
      
            // On first run the key is created and filled with defaults, so the reads below find
            // values.
            if (MyKey == null)
            {
                MyKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\SoldavoProphetMe\HoroOptions");
                SetHoroscopeDefalultRegistryValus(MyKey);
            }
       
            // Only the exact text "North Indian" picks that style; any other value gives South
            // Indian.
            if (MyKey.GetValue("chStyle", "South Indian").ToString() == "North Indian")
            {
                ChStyle = AstrologyMe.RasiCharStyle.NorthIndian;
            }
            else
            {
                ChStyle = AstrologyMe.RasiCharStyle.SouthIndian;
            }

            if (MyKey.GetValue("ChartImage", "With Image").ToString() == "With Image")
            {
                ChartImage = true;
            }
            else
            {
                ChartImage = false;
            }
            // Must run after MyPath, ChStyle and ChartImage are set, because it reads all three.
            ImagePath = GetRasiChartImagePath();
            isReg = IsRegistered();
            Language = (string)MyKey.GetValue("Language", "MAL");
            // The stored size is a string such as "12", converted to a float.
            FontSize = System.Convert.ToSingle(MyKey.GetValue("FontSize", "11"));
            // An unknown code keeps its Language value but gets the same font as "MAL".
            switch (Language)
            {
                case "MAL":
                    FontName = "ProphetMalayalam";
                    break;
                case "ENG":
                    FontName = "Tahoma";
                    break;
                case "TML":
                    FontName = "ProphetTamil";
                    break;
                case "KAN":
                    FontName = "ProphetKannada1";
                    break;
                case "TLG":
                    FontName = "ProphetTelugu";
                    break;
                case "HIN":
                    FontName = "ProphetHindi";
                    break;
                default:
                    FontName = "ProphetMalayalam";
                    break;
            }

            // Both fonts share one face; Font2 is two points larger and bold.
            Font1 = new Font(FontName, FontSize, FontStyle.Regular);
            Font2 = new Font(FontName, FontSize + 2, FontStyle.Bold);
            #region Fill Combo Values
            //Fill Combo Values
            try
            {
                SqlCeConnection myConnection = new SqlCeConnection();
                myConnection.ConnectionString = "Data Source = '" + MyPath + "\\Data\\Latlon.sdf'";
                SqlCeCommand myCommand = new SqlCeCommand("SELECT DISTINCT STCOUNT FROM LatLon ORDER BY STCOUNT", myConnection);
                myConnection.Open();
                SqlCeDataReader myReader = myCommand.ExecuteReader();
                comboBoxState.Items.Clear();
                while (myReader.Read())
                {
                    comboBoxState.Items.Add(myReader.GetString(0));
                }
                myReader.Close();
                myConnection.Close();

                // Setting the state raises its handler, which fills the places and selects the
                // first. Setting the district then raises the place handler.
                comboBoxState.SelectedItem = MyKey.GetValue("State", "KERALA").ToString();
                comboBoxDist.SelectedItem = MyKey.GetValue("District", "TRIVANDRUM").ToString();
                //Place of Birth
                myCommand.CommandText = "SELECT * FROM LatLon WHERE (PLACE = @PARA)";
                myCommand.Parameters.Add("@PARA", SqlDbType.NVarChar, 255, "PLACE").Value = comboBoxDist.Text;
                myConnection.Open();
                myReader = myCommand.ExecuteReader();
                // A saved place that is no longer in the list gives no row; the label then keeps
                // what the place handler set.
                if (myReader.Read())
                {
                    comboBoxState.Text = myReader.GetString(0);
                    comboBoxDist.Text = myReader.GetString(1);
                    LatLonTz.Text = myReader.GetValue(2) + ":" + myReader.GetValue(3) + " " + myReader.GetString(4) + "|" + myReader.GetValue(5) + ":" + myReader.GetValue(6) + " " + myReader.GetString(7) + "|" + myReader.GetString(8) + ":" + myReader.GetValue(9) + ", " + myReader.GetString(10) + "|";
                }

                myCommand.Dispose();
                myConnection.Dispose();
            }
            catch { 
                MessageBox.Show("Install SQL ServerCE 3.5 (file:sqlce.ppc.wce5.armv4i.CAB) to proceed.\r\n. ", "SQL ServerCE 3.5 not found"); 
                MyKey.Close();
                this.Close(); this.Dispose();
                return;
            }

            if (isReg)
            {
                labelFace.Text = "Registered copy";
            }
            else
            {
                //for unregistered copy 
                dateTimePicker1.MaxDate = new DateTime(2009, 12, 31);
                dateTimePicker1.MinDate = new DateTime(2008, 1, 1);
            }
            dateTimePicker1.MaxDate = new DateTime(9998, 12, 31);
            dateTimePicker1.MinDate = new DateTime(1760, 1, 1);
            #endregion
            // If no Time value is stored, the DateTime default fails the string cast. Bad text
            // fails the parse. Either way the picker keeps its value. A new value raises
            // ValueChanged and marks results stale.
            try { dateTimePicker1.Value = DateTime.Parse((string)MyKey.GetValue("Time", DateTime.Now)); }
            catch { }
            MyKey.Close();
        }

        /// <summary>
        /// Compares a short id derived from this device with the transformed stored licence key.
        /// Any mismatch or missing key gives false.
        /// </summary>
        bool IsRegistered()
        {
            Microsoft.Win32.RegistryKey UserForm = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\SoldavoProphetMe\HoroOptions", true);

            if (UserForm == null) return false;
            string MyID = AstrologyMe.DeviceID.GetDiviceIDSamallStr(AstrologyMe.DeviceID.GetDeviceID("@#Prophet@#"));
            // The stored key is upper-cased before the transform, so its hex letters may be typed
            // in either case.
            int Compared = String.Compare(MyID, SmallId1(UserForm.GetValue("LicenceKey", "Unregistered").ToString().ToUpper()));
            if (Compared == 0)
            {
                return true;
            }
            else return false;
        }
        
        /// <summary>
        /// Reads the first 16 hex digits as 8 bytes, XORs each with the same character constant and
        /// writes them back as 16 upper-case hex digits. Input that is too short or not hex returns
        /// "UNREGISTERED".
        /// </summary>
        private string SmallId1(string ID)
        {
            try
            {
                byte[] bytIn1 = new byte[8];
                for (int i = 0; i < 8; i++)
                {
                    bytIn1[i] = Byte.Parse(ID.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber);
                }
                for (int i = 0; i < 8; i++)
                {
                    bytIn1[i] = (byte)(bytIn1[i] ^ '+');
                }
                // The capacity is only a size hint; exactly 16 characters are appended.
                StringBuilder strReturn = new StringBuilder(ID.Length * 2);
                for (int i = 0; i < 8; i++)
                {
                    // "X02" writes two upper-case hex digits, so byte 10 becomes "0A".
                    strReturn.Append(bytIn1[i].ToString("X02"));
                }
                return strReturn.ToString();
            }
            catch { return "UNREGISTERED"; }
        }

        /// <summary>
        /// Picks one of four images: a "CO" or "BW" file for ChartImage true or false, with an "n"
        /// or "s" prefix for North or South Indian style.
        /// </summary>
        private string GetRasiChartImagePath()
        {
            string RasiImagePath;
            if (ChartImage)
            {
                if (ChStyle == AstrologyMe.RasiCharStyle.NorthIndian)
                {
                    RasiImagePath = MyPath + "\\Images\\nRasiCO.jpg";
                }
                else
                {
                    RasiImagePath = MyPath + "\\Images\\sRasiCO.jpg";
                }
            }
            else
            {
                if (ChStyle == AstrologyMe.RasiCharStyle.NorthIndian)
                {
                    RasiImagePath = MyPath + "\\Images\\nRasiBW.jpg";
                }
                else
                {
                    RasiImagePath = MyPath + "\\Images\\sRasiBW.jpg";
                }
            }
            // The backslashes are replaced with the platform's directory separator.
            return RasiImagePath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Writes the first-run values. FontSize is "12" here, while InitValues falls back to "11"
        /// when the value is missing.
        /// </summary>
        void SetHoroscopeDefalultRegistryValus(Microsoft.Win32.RegistryKey MyKey)
        {
            MyKey.SetValue("Time", DateTime.Now);
            MyKey.SetValue("State", "KERALA");
            MyKey.SetValue("District", "TRIVANDRUM");
            MyKey.SetValue("Language", "MAL");
            MyKey.SetValue("FontSize", "12");
            MyKey.SetValue("chStyle", "South Indian");
            MyKey.SetValue("ChartImage", "With Image");
        }
        #endregion

        private void treeViewDasa_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Tags shorter than six characters, such as "3__0" or "3_7", look up period text in
            // DhasaPhal20. Longer tags are shown as they are.
            if (e.Node.Tag.ToString().Length<6) textBoxDasa.Text=AstrologyMe.GetSqlCeData.GetSqlDataPrd("DhasaPhal20", "Phal" + Language, "DA_AP", (string)e.Node.Tag);
            else textBoxDasa.Text = e.Node.Tag.ToString();
        }

        /// <summary>
        /// Gives a key "planet_division_house", where the house is counted from entry 0's rasi in
        /// the same division.
        /// </summary>
        private string GetFielValueString(int PlanetNo, int Division)
        {
            // For example, planet rasi 3 with reference rasi 10 gives 3 - 10 + 1 = -6. Adding 12
            // makes house 6, so the key is "1_0_6" for planet 1, division 0.
            int RasiD = HoroM.SVargas[PlanetNo,Division] - HoroM.SVargas[0,Division] + 1;
            if (RasiD<1) RasiD += 12;
            return PlanetNo + "_" + Division + "_" + RasiD;
        }

        private void menuItemExit_Click(object sender, System.EventArgs e)
        {
            // Resets the screen to its normal orientation before the form closes.
            Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle0;
            this.Close();
            this.Dispose();
        }

        private void buttonTimeNow_Click(object sender, System.EventArgs e)
        {
            // The new value raises ValueChanged, so the results are marked stale.
            dateTimePicker1.Value = DateTime.Now;
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // Switches between normal and 270-degree orientation; any other orientation goes back
            // to normal.
            if (Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation == Microsoft.WindowsCE.Forms.ScreenOrientation.Angle0)
            {
                Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle270;
            }
            else
            {
                Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle0;
            }
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHoroscope));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemAppely = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.comboBoxState = new System.Windows.Forms.ComboBox();
            this.comboBoxDist = new System.Windows.Forms.ComboBox();
            this.LatLonTz = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listViewFace = new System.Windows.Forms.ListView();
            this.checkBoxPreview = new System.Windows.Forms.CheckBox();
            this.labelFace = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonTimeNow = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listViewPos = new System.Windows.Forms.ListView();
            this.labelPos = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.listViewChart = new System.Windows.Forms.ListView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.splitterDasa = new System.Windows.Forms.Splitter();
            this.textBoxDasa = new System.Windows.Forms.TextBox();
            this.treeViewDasa = new System.Windows.Forms.TreeView();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.listViewBhava = new System.Windows.Forms.ListView();
            this.labelBhavaHD = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.listViewShedV = new System.Windows.Forms.ListView();
            this.labelShadV = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.listViewAstakIm = new System.Windows.Forms.ListView();
            this.splitterAstk = new System.Windows.Forms.Splitter();
            this.listViewAstakV = new System.Windows.Forms.ListView();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.listViewPapam = new System.Windows.Forms.ListView();
            this.labelPapam = new System.Windows.Forms.Label();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.textBoxGenPred = new System.Windows.Forms.TextBox();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.textBoxPredMore = new System.Windows.Forms.TextBox();
            this.tabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemAppely);
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItemAppely
            // 
            resources.ApplyResources(this.menuItemAppely, "menuItemAppely");
            this.menuItemAppely.Click += new System.EventHandler(this.buttonAppley_Click);
            // 
            // menuItem1
            // 
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.MaxDate = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker1.MinDate = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Value = new System.DateTime(2008, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.InputData_ValueChanged);
            // 
            // comboBoxState
            // 
            resources.ApplyResources(this.comboBoxState, "comboBoxState");
            this.comboBoxState.Name = "comboBoxState";
            this.comboBoxState.SelectedIndexChanged += new System.EventHandler(this.comboBoxState_SelectedIndexChanged);
            // 
            // comboBoxDist
            // 
            resources.ApplyResources(this.comboBoxDist, "comboBoxDist");
            this.comboBoxDist.Name = "comboBoxDist";
            this.comboBoxDist.SelectedIndexChanged += new System.EventHandler(this.comboBoxDist_SelectedIndexChanged);
            // 
            // LatLonTz
            // 
            resources.ApplyResources(this.LatLonTz, "LatLonTz");
            this.LatLonTz.Name = "LatLonTz";
            this.LatLonTz.TextChanged += new System.EventHandler(this.InputData_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Controls.Add(this.tabPage7);
            this.tabControl2.Controls.Add(this.tabPage10);
            this.tabControl2.Controls.Add(this.tabPage8);
            this.tabControl2.Controls.Add(this.tabPage9);
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.listViewFace);
            this.tabPage1.Controls.Add(this.checkBoxPreview);
            this.tabPage1.Controls.Add(this.labelFace);
            this.tabPage1.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // listViewFace
            // 
            resources.ApplyResources(this.listViewFace, "listViewFace");
            this.listViewFace.FullRowSelect = true;
            this.listViewFace.Name = "listViewFace";
            this.listViewFace.View = System.Windows.Forms.View.Details;
            // 
            // checkBoxPreview
            // 
            resources.ApplyResources(this.checkBoxPreview, "checkBoxPreview");
            this.checkBoxPreview.Name = "checkBoxPreview";
            this.checkBoxPreview.CheckStateChanged += new System.EventHandler(this.InputData_ValueChanged);
            // 
            // labelFace
            // 
            resources.ApplyResources(this.labelFace, "labelFace");
            this.labelFace.Name = "labelFace";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Controls.Add(this.buttonTimeNow);
            this.panel1.Controls.Add(this.comboBoxState);
            this.panel1.Controls.Add(this.LatLonTz);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.comboBoxDist);
            this.panel1.Controls.Add(this.label4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonTimeNow
            // 
            resources.ApplyResources(this.buttonTimeNow, "buttonTimeNow");
            this.buttonTimeNow.Name = "buttonTimeNow";
            this.buttonTimeNow.Click += new System.EventHandler(this.buttonTimeNow_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listViewPos);
            this.tabPage2.Controls.Add(this.labelPos);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // listViewPos
            // 
            resources.ApplyResources(this.listViewPos, "listViewPos");
            this.listViewPos.FullRowSelect = true;
            this.listViewPos.Name = "listViewPos";
            this.listViewPos.View = System.Windows.Forms.View.Details;
            // 
            // labelPos
            // 
            resources.ApplyResources(this.labelPos, "labelPos");
            this.labelPos.Name = "labelPos";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.listViewChart);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            // 
            // listViewChart
            // 
            resources.ApplyResources(this.listViewChart, "listViewChart");
            this.listViewChart.Name = "listViewChart";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.splitterDasa);
            this.tabPage4.Controls.Add(this.textBoxDasa);
            this.tabPage4.Controls.Add(this.treeViewDasa);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            // 
            // splitterDasa
            // 
            resources.ApplyResources(this.splitterDasa, "splitterDasa");
            this.splitterDasa.Name = "splitterDasa";
            // 
            // textBoxDasa
            // 
            resources.ApplyResources(this.textBoxDasa, "textBoxDasa");
            this.textBoxDasa.Name = "textBoxDasa";
            // 
            // treeViewDasa
            // 
            resources.ApplyResources(this.treeViewDasa, "treeViewDasa");
            this.treeViewDasa.Name = "treeViewDasa";
            this.treeViewDasa.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDasa_AfterSelect);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.listViewBhava);
            this.tabPage5.Controls.Add(this.labelBhavaHD);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            // 
            // listViewBhava
            // 
            resources.ApplyResources(this.listViewBhava, "listViewBhava");
            this.listViewBhava.FullRowSelect = true;
            this.listViewBhava.Name = "listViewBhava";
            this.listViewBhava.View = System.Windows.Forms.View.Details;
            // 
            // labelBhavaHD
            // 
            resources.ApplyResources(this.labelBhavaHD, "labelBhavaHD");
            this.labelBhavaHD.Name = "labelBhavaHD";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.listViewShedV);
            this.tabPage6.Controls.Add(this.labelShadV);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            // 
            // listViewShedV
            // 
            resources.ApplyResources(this.listViewShedV, "listViewShedV");
            this.listViewShedV.FullRowSelect = true;
            this.listViewShedV.Name = "listViewShedV";
            this.listViewShedV.View = System.Windows.Forms.View.Details;
            // 
            // labelShadV
            // 
            resources.ApplyResources(this.labelShadV, "labelShadV");
            this.labelShadV.Name = "labelShadV";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.listViewAstakIm);
            this.tabPage7.Controls.Add(this.splitterAstk);
            this.tabPage7.Controls.Add(this.listViewAstakV);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            // 
            // listViewAstakIm
            // 
            resources.ApplyResources(this.listViewAstakIm, "listViewAstakIm");
            this.listViewAstakIm.Name = "listViewAstakIm";
            // 
            // splitterAstk
            // 
            resources.ApplyResources(this.splitterAstk, "splitterAstk");
            this.splitterAstk.Name = "splitterAstk";
            // 
            // listViewAstakV
            // 
            resources.ApplyResources(this.listViewAstakV, "listViewAstakV");
            this.listViewAstakV.FullRowSelect = true;
            this.listViewAstakV.Name = "listViewAstakV";
            this.listViewAstakV.View = System.Windows.Forms.View.Details;
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.listViewPapam);
            this.tabPage10.Controls.Add(this.labelPapam);
            resources.ApplyResources(this.tabPage10, "tabPage10");
            this.tabPage10.Name = "tabPage10";
            // 
            // listViewPapam
            // 
            resources.ApplyResources(this.listViewPapam, "listViewPapam");
            this.listViewPapam.FullRowSelect = true;
            this.listViewPapam.Name = "listViewPapam";
            this.listViewPapam.View = System.Windows.Forms.View.Details;
            // 
            // labelPapam
            // 
            resources.ApplyResources(this.labelPapam, "labelPapam");
            this.labelPapam.Name = "labelPapam";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.textBoxGenPred);
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Name = "tabPage8";
            // 
            // textBoxGenPred
            // 
            resources.ApplyResources(this.textBoxGenPred, "textBoxGenPred");
            this.textBoxGenPred.Name = "textBoxGenPred";
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.textBoxPredMore);
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Name = "tabPage9";
            // 
            // textBoxPredMore
            // 
            resources.ApplyResources(this.textBoxPredMore, "textBoxPredMore");
            this.textBoxPredMore.Name = "textBoxPredMore";
            // 
            // FormHoroscope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl2);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormHoroscope";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

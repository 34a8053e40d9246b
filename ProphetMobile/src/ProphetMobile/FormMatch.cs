/*
 * Compares two birth charts on a Windows CE device. The first tab collects a female and a male
 * birth date-time and place, and six more tabs show results computed from them. Places come from a
 * local SQL Server Compact database: picking a state fills the place list, and picking a place
 * fills a '|'-separated coordinate and time-zone label. Apply saves the inputs to the current-user
 * registry, builds the two horoscopes and the match, and fills the face page; the other pages are
 * built when their tab is first selected. Each input change calls SetFlagsDirty, which re-enables
 * Apply and hides every result view, and the tab handler builds pages only while Apply is
 * disabled.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.WindowsCE.Forms;
using ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation;
using System.Data.SqlServerCe;

namespace ProphetMobile
{
    public class FormMatch : System.Windows.Forms.Form
    {
        private float FontSize;
        private string Language;
        private string FontName;
        private string MyPath;
        private string ImagePath;
        /// <summary>
        /// Font1 uses the registry font size and Font2 is two points larger and bold; both use the
        /// family picked by language in InitValues.
        /// </summary>
        private Font Font1;
        private Font Font2;
        /// <summary>
        /// InitValues overwrites this from the registry, and GetRasiChartImagePath reads it, so it
        /// must be set before that call.
        /// </summary>
        private AstrologyMe.RasiCharStyle ChStyle = AstrologyMe.RasiCharStyle.SouthIndian;
        private bool ChartImage;
        /// <summary>
        /// Set by IsRegistered; it widens the date pickers' range and is passed to each Horoscope.
        /// </summary>
        private bool isReg;
        /// <summary>
        /// Multiplier for every column width and chart image size: 2 when the autoscale width is
        /// 192, otherwise 1, so a 100-pixel column becomes 200 pixels.
        /// </summary>
        private int ScaleW = 1;

        /// <summary>
        /// Assigned only by Apply, so they are null until Apply first runs; DrawFace and the result
        /// pages read them.
        /// </summary>
        private AstrologyMe.Horoscope HoroM;
        private AstrologyMe.Horoscope HoroF;
        private Astrology.Match MatchR;

        private System.Windows.Forms.MainMenu mainMenu1;
        private IContainer components;

        private TabControl tabControlMatch;
        private TabPage tabPage1;
        private TabPage tabPage2;

        private Panel panel2;
        private Panel panel1;

        private Label label1;

        private Label LatLonTzF;
        private DateTimePicker dateTimePickerF;

        private ComboBox comboBoxDistF;
        private ComboBox comboBoxStateF;
        private Label label3;
        private Label label4;
        private Label label2;
        private Label LatLonTzM;
        private DateTimePicker dateTimePickerM;
        private ComboBox comboBoxDistM;
        private ComboBox comboBoxStateM;
        private Label label6;
        private Label label7;
        private MenuItem menuItemApply;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private ListView listViewFace;
        private ListView listViewChart;
        private ListView listViewStarMatch;
        private Label labelSarHd;
        private TextBox textBoxPapam;
        private ListView listViewPapaM;
        private ListView listViewPapaFM;
        private MenuItem menuItemRotate;
        private ListView listViewDasa;
        private TextBox textBoxFinal;
        private TextBox textBoxDasa;

        /// <summary>
        /// Sets DPI autoscaling before InitializeComponent so the designer sizes, laid out at 96
        /// dpi, scale to the device; FormMatch_Load then reads the resulting scale to pick ScaleW.
        /// </summary>
        public FormMatch()
        {
            //
            // Required for Windows Form Designer support
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            InitializeComponent();
        }

        /// <summary>
        /// Releases designer components only on an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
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
        /// The order in which tabs are added fixes the SelectedIndex values the tab handler
        /// switches on: 0 input, 1 face, 2 chart, 3 star, 4 papam, 5 dasa, 6 final. Both pickers
        /// start with the narrow range InitValues keeps for unregistered use, and both pickers and
        /// both place labels feed InputValue_Changed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMatch));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemApply = new System.Windows.Forms.MenuItem();
            this.menuItemRotate = new System.Windows.Forms.MenuItem();
            this.tabControlMatch = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.LatLonTzM = new System.Windows.Forms.Label();
            this.dateTimePickerM = new System.Windows.Forms.DateTimePicker();
            this.comboBoxDistM = new System.Windows.Forms.ComboBox();
            this.comboBoxStateM = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LatLonTzF = new System.Windows.Forms.Label();
            this.dateTimePickerF = new System.Windows.Forms.DateTimePicker();
            this.comboBoxDistF = new System.Windows.Forms.ComboBox();
            this.comboBoxStateF = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listViewFace = new System.Windows.Forms.ListView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.listViewChart = new System.Windows.Forms.ListView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.listViewStarMatch = new System.Windows.Forms.ListView();
            this.labelSarHd = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.listViewPapaM = new System.Windows.Forms.ListView();
            this.listViewPapaFM = new System.Windows.Forms.ListView();
            this.textBoxPapam = new System.Windows.Forms.TextBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.listViewDasa = new System.Windows.Forms.ListView();
            this.textBoxDasa = new System.Windows.Forms.TextBox();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.textBoxFinal = new System.Windows.Forms.TextBox();
            this.tabControlMatch.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemApply);
            this.mainMenu1.MenuItems.Add(this.menuItemRotate);
            // 
            // menuItemApply
            // 
            this.menuItemApply.Text = "Apply";
            this.menuItemApply.Click += new System.EventHandler(this.menuItemApply_Click);
            // 
            // menuItemRotate
            // 
            this.menuItemRotate.Text = "Rotate";
            this.menuItemRotate.Click += new System.EventHandler(this.menuItemRotate_Click);
            // 
            // tabControlMatch
            // 
            this.tabControlMatch.Controls.Add(this.tabPage1);
            this.tabControlMatch.Controls.Add(this.tabPage2);
            this.tabControlMatch.Controls.Add(this.tabPage3);
            this.tabControlMatch.Controls.Add(this.tabPage4);
            this.tabControlMatch.Controls.Add(this.tabPage5);
            this.tabControlMatch.Controls.Add(this.tabPage6);
            this.tabControlMatch.Controls.Add(this.tabPage7);
            this.tabControlMatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMatch.Location = new System.Drawing.Point(0, 0);
            this.tabControlMatch.Name = "tabControlMatch";
            this.tabControlMatch.SelectedIndex = 0;
            this.tabControlMatch.Size = new System.Drawing.Size(240, 268);
            this.tabControlMatch.TabIndex = 0;
            this.tabControlMatch.SelectedIndexChanged += new System.EventHandler(this.tabControlMatch_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(240, 245);
            this.tabPage1.Text = "New";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LatLonTzM);
            this.panel2.Controls.Add(this.dateTimePickerM);
            this.panel2.Controls.Add(this.comboBoxDistM);
            this.panel2.Controls.Add(this.comboBoxStateM);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 96);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 98);
            // 
            // LatLonTzM
            // 
            this.LatLonTzM.Location = new System.Drawing.Point(3, 75);
            this.LatLonTzM.Name = "LatLonTzM";
            this.LatLonTzM.Size = new System.Drawing.Size(237, 19);
            this.LatLonTzM.Text = "08:31 N|77:00 E|+5.30, IndianTime|";
            this.LatLonTzM.TextChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // dateTimePickerM
            // 
            this.dateTimePickerM.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePickerM.CustomFormat = "dd/MM/yyyy hh:mm:ss tt";
            this.dateTimePickerM.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.dateTimePickerM.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerM.Location = new System.Drawing.Point(67, 4);
            this.dateTimePickerM.MaxDate = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerM.MinDate = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerM.Name = "dateTimePickerM";
            this.dateTimePickerM.Size = new System.Drawing.Size(170, 24);
            this.dateTimePickerM.TabIndex = 14;
            this.dateTimePickerM.Value = new System.DateTime(2008, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerM.ValueChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // comboBoxDistM
            // 
            this.comboBoxDistM.Location = new System.Drawing.Point(123, 50);
            this.comboBoxDistM.Name = "comboBoxDistM";
            this.comboBoxDistM.Size = new System.Drawing.Size(114, 22);
            this.comboBoxDistM.TabIndex = 16;
            this.comboBoxDistM.SelectedIndexChanged += new System.EventHandler(this.comboBoxDistM_SelectedIndexChanged);
            // 
            // comboBoxStateM
            // 
            this.comboBoxStateM.Location = new System.Drawing.Point(3, 50);
            this.comboBoxStateM.Name = "comboBoxStateM";
            this.comboBoxStateM.Size = new System.Drawing.Size(115, 22);
            this.comboBoxStateM.TabIndex = 15;
            this.comboBoxStateM.SelectedIndexChanged += new System.EventHandler(this.comboBoxStateM_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(2, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 20);
            this.label6.Text = "Country/State";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(121, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(109, 20);
            this.label7.Text = "District/Place";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(4, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 18);
            this.label2.Text = "Male ";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LatLonTzF);
            this.panel1.Controls.Add(this.dateTimePickerF);
            this.panel1.Controls.Add(this.comboBoxDistF);
            this.panel1.Controls.Add(this.comboBoxStateF);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 96);
            // 
            // LatLonTzF
            // 
            this.LatLonTzF.Location = new System.Drawing.Point(0, 75);
            this.LatLonTzF.Name = "LatLonTzF";
            this.LatLonTzF.Size = new System.Drawing.Size(237, 19);
            this.LatLonTzF.Text = "08:31 N|77:00 E|+5.30, IndianTime|";
            this.LatLonTzF.TextChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // dateTimePickerF
            // 
            this.dateTimePickerF.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePickerF.CustomFormat = "dd/MM/yyyy hh:mm:ss tt";
            this.dateTimePickerF.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.dateTimePickerF.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerF.Location = new System.Drawing.Point(67, 3);
            this.dateTimePickerF.MaxDate = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerF.MinDate = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerF.Name = "dateTimePickerF";
            this.dateTimePickerF.Size = new System.Drawing.Size(170, 24);
            this.dateTimePickerF.TabIndex = 14;
            this.dateTimePickerF.Value = new System.DateTime(2008, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerF.ValueChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // comboBoxDistF
            // 
            this.comboBoxDistF.Location = new System.Drawing.Point(123, 50);
            this.comboBoxDistF.Name = "comboBoxDistF";
            this.comboBoxDistF.Size = new System.Drawing.Size(114, 22);
            this.comboBoxDistF.TabIndex = 16;
            this.comboBoxDistF.SelectedIndexChanged += new System.EventHandler(this.comboBoxDistF_SelectedIndexChanged);
            // 
            // comboBoxStateF
            // 
            this.comboBoxStateF.Location = new System.Drawing.Point(2, 50);
            this.comboBoxStateF.Name = "comboBoxStateF";
            this.comboBoxStateF.Size = new System.Drawing.Size(115, 22);
            this.comboBoxStateF.TabIndex = 15;
            this.comboBoxStateF.SelectedIndexChanged += new System.EventHandler(this.comboBoxStateF_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 20);
            this.label3.Text = "Country/State";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(123, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 20);
            this.label4.Text = "District/Place";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(4, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 15);
            this.label1.Text = "Female ";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listViewFace);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 242);
            this.tabPage2.Text = "Face";
            // 
            // listViewFace
            // 
            this.listViewFace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewFace.FullRowSelect = true;
            this.listViewFace.Location = new System.Drawing.Point(0, 0);
            this.listViewFace.Name = "listViewFace";
            this.listViewFace.Size = new System.Drawing.Size(232, 242);
            this.listViewFace.TabIndex = 0;
            this.listViewFace.View = System.Windows.Forms.View.Details;
            this.listViewFace.Visible = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.listViewChart);
            this.tabPage3.Location = new System.Drawing.Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(232, 242);
            this.tabPage3.Text = "Chart";
            // 
            // listViewChart
            // 
            this.listViewChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewChart.Location = new System.Drawing.Point(0, 0);
            this.listViewChart.Name = "listViewChart";
            this.listViewChart.Size = new System.Drawing.Size(232, 242);
            this.listViewChart.TabIndex = 0;
            this.listViewChart.Visible = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.listViewStarMatch);
            this.tabPage4.Controls.Add(this.labelSarHd);
            this.tabPage4.Location = new System.Drawing.Point(0, 0);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(240, 245);
            this.tabPage4.Text = "Star";
            // 
            // listViewStarMatch
            // 
            this.listViewStarMatch.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewStarMatch.FullRowSelect = true;
            this.listViewStarMatch.Location = new System.Drawing.Point(0, 62);
            this.listViewStarMatch.Name = "listViewStarMatch";
            this.listViewStarMatch.Size = new System.Drawing.Size(240, 181);
            this.listViewStarMatch.TabIndex = 1;
            this.listViewStarMatch.View = System.Windows.Forms.View.Details;
            // 
            // labelSarHd
            // 
            this.labelSarHd.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSarHd.Location = new System.Drawing.Point(0, 0);
            this.labelSarHd.Name = "labelSarHd";
            this.labelSarHd.Size = new System.Drawing.Size(240, 62);
            this.labelSarHd.Text = "label5";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.listViewPapaM);
            this.tabPage5.Controls.Add(this.listViewPapaFM);
            this.tabPage5.Controls.Add(this.textBoxPapam);
            this.tabPage5.Location = new System.Drawing.Point(0, 0);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(240, 245);
            this.tabPage5.Text = "Papam";
            // 
            // listViewPapaM
            // 
            this.listViewPapaM.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewPapaM.FullRowSelect = true;
            this.listViewPapaM.Location = new System.Drawing.Point(0, 145);
            this.listViewPapaM.Name = "listViewPapaM";
            this.listViewPapaM.Size = new System.Drawing.Size(240, 85);
            this.listViewPapaM.TabIndex = 3;
            this.listViewPapaM.View = System.Windows.Forms.View.Details;
            // 
            // listViewPapaFM
            // 
            this.listViewPapaFM.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewPapaFM.FullRowSelect = true;
            this.listViewPapaFM.Location = new System.Drawing.Point(0, 60);
            this.listViewPapaFM.Name = "listViewPapaFM";
            this.listViewPapaFM.Size = new System.Drawing.Size(240, 85);
            this.listViewPapaFM.TabIndex = 1;
            this.listViewPapaFM.View = System.Windows.Forms.View.Details;
            // 
            // textBoxPapam
            // 
            this.textBoxPapam.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxPapam.Location = new System.Drawing.Point(0, 0);
            this.textBoxPapam.Multiline = true;
            this.textBoxPapam.Name = "textBoxPapam";
            this.textBoxPapam.ReadOnly = true;
            this.textBoxPapam.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxPapam.Size = new System.Drawing.Size(240, 60);
            this.textBoxPapam.TabIndex = 4;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.listViewDasa);
            this.tabPage6.Controls.Add(this.textBoxDasa);
            this.tabPage6.Location = new System.Drawing.Point(0, 0);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(232, 242);
            this.tabPage6.Text = "Dasa";
            // 
            // listViewDasa
            // 
            this.listViewDasa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewDasa.FullRowSelect = true;
            this.listViewDasa.Location = new System.Drawing.Point(0, 79);
            this.listViewDasa.Name = "listViewDasa";
            this.listViewDasa.Size = new System.Drawing.Size(232, 163);
            this.listViewDasa.TabIndex = 0;
            this.listViewDasa.View = System.Windows.Forms.View.Details;
            // 
            // textBoxDasa
            // 
            this.textBoxDasa.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxDasa.Location = new System.Drawing.Point(0, 0);
            this.textBoxDasa.Multiline = true;
            this.textBoxDasa.Name = "textBoxDasa";
            this.textBoxDasa.ReadOnly = true;
            this.textBoxDasa.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDasa.Size = new System.Drawing.Size(232, 79);
            this.textBoxDasa.TabIndex = 1;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.textBoxFinal);
            this.tabPage7.Location = new System.Drawing.Point(0, 0);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(232, 242);
            this.tabPage7.Text = "Final";
            // 
            // textBoxFinal
            // 
            this.textBoxFinal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFinal.Location = new System.Drawing.Point(0, 0);
            this.textBoxFinal.Multiline = true;
            this.textBoxFinal.Name = "textBoxFinal";
            this.textBoxFinal.ReadOnly = true;
            this.textBoxFinal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxFinal.Size = new System.Drawing.Size(232, 242);
            this.textBoxFinal.TabIndex = 0;
            // 
            // FormMatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControlMatch);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormMatch";
            this.Text = "Horoscope Compatibility";
            this.Load += new System.EventHandler(this.FormMatch_Load);
            this.tabControlMatch.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        // for display in 120dpi / 192dpi
        private void FormMatch_Load(object sender, System.EventArgs e)
        {
            // With Dpi scaling this holds the device DPI, so 192 means twice the 96-dpi design
            // size; 120 dpi or any other value keeps ScaleW at 1.
            if (CurrentAutoScaleDimensions.Width == 192)
            {
                ScaleW = 2;
            }
            else
            {
                ScaleW = 1;
            }
            // Hides every result view and enables Apply before InitValues loads saved inputs, so
            // no result page shows until Apply is pressed.
            SetFlagsDirty();
            InitValues();
        }

        #region REGISTRY FUNCTIONS

        /// <summary>
        /// Reads options and saved inputs from the current-user options key, creating it if
        /// missing, then fills the place lists from the database. Order matters: MyPath is needed
        /// for the image and database paths, and ChartImage and ChStyle must be set before
        /// GetRasiChartImagePath. A database failure closes the form and returns before the date
        /// ranges and saved times are applied.
        /// </summary>
        private void InitValues()
        {
            MyPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            Microsoft.Win32.RegistryKey selectedkey;

            selectedkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\SoldavoProphetMe\HoroOptions", true);
            if (selectedkey == null) { selectedkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\SoldavoProphetMe\HoroOptions"); }

            // Only the exact text "North Indian" picks that style; any other value, including a
            // missing one, falls back to South Indian.
            string RasiStyle = selectedkey.GetValue("chStyle", "South Indian").ToString();
            if (RasiStyle == "North Indian") { ChStyle = AstrologyMe.RasiCharStyle.NorthIndian; }
            else { ChStyle = AstrologyMe.RasiCharStyle.SouthIndian; }

            // Same exact-match rule: only "With Image" turns chart images on.
            string iImage = selectedkey.GetValue("ChartImage", "With Image").ToString();
            if (iImage == "With Image") { ChartImage = true; } else { ChartImage = false; };
            ImagePath = GetRasiChartImagePath();

            // The language code picks the font here and later forms the heading column name, "HED"
            // plus the code, used for every label on the result pages. An unknown code gets the
            // default font but still keeps its own code for those lookups.
            Language = (string)selectedkey.GetValue("Language", "MAL");
            isReg = IsRegistered();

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

            // With the default "11", Font1 becomes 11-point regular and Font2 13-point bold.
            FontSize = Convert.ToSingle(selectedkey.GetValue("FontSize", "11"));

            Font1 = new Font(FontName, FontSize, FontStyle.Regular);
            Font2 = new Font(FontName, FontSize + 2, FontStyle.Bold);

            try
            {
                // Both state lists get the same distinct values in sorted order, so the female and
                // male pickers offer identical choices.
                SqlCeConnection myConnection = new SqlCeConnection();
                myConnection.ConnectionString = "Data Source = '" + MyPath + @"\Data\Latlon.sdf'";
                SqlCeCommand dbSelectCommand = new SqlCeCommand("SELECT DISTINCT STCOUNT FROM LatLon ORDER BY STCOUNT", myConnection);
                myConnection.Open();
                SqlCeDataReader dataReader = dbSelectCommand.ExecuteReader();
                comboBoxStateF.Items.Clear();
                comboBoxStateM.Items.Clear();
                while (dataReader.Read())
                {
                    comboBoxStateF.Items.Add(dataReader.GetString(0));
                    comboBoxStateM.Items.Add(dataReader.GetString(0));
                }
                dataReader.Close();
                myConnection.Close();

                // Assigning SelectedItem fires the state handler, which reloads the place list and
                // selects its first entry; that fires the district handler, which sets the place
                // label. The next line then selects the saved place, firing the district handler
                // again. These handlers open their own connections, and the one here is closed
                // while they run.
                comboBoxStateF.SelectedItem = (selectedkey.GetValue("StateF", "KERALA")).ToString();
                comboBoxDistF.SelectedItem = (selectedkey.GetValue("DistrictF", "TRIVANDRUM")).ToString();

                comboBoxStateM.SelectedItem = (selectedkey.GetValue("StateM", "KERALA")).ToString();
                comboBoxDistM.SelectedItem = (selectedkey.GetValue("DistrictM", "TRIVANDRUM")).ToString();

                // Columns are read by position: 0 is the state, 1 the place, and 2 to 10 are the
                // coordinate and time-zone parts joined into the label.
                dbSelectCommand.CommandText = "SELECT * FROM LatLon WHERE (PLACE = @PARA)";
                dbSelectCommand.Parameters.Add("@PARA", System.Data.SqlDbType.NVarChar, 255, "PLACE").Value = comboBoxDistF.Text;

                myConnection.Open();

                dataReader = dbSelectCommand.ExecuteReader();
                // A saved place that is no longer in the list gives no row; the label then keeps
                // what the district handler set.
                if (dataReader.Read())
                {
                    comboBoxStateF.Text = dataReader.GetString(0);
                    comboBoxDistF.Text = dataReader.GetString(1);
                    // Builds the label as three '|'-terminated fields, latitude parts, longitude
                    // parts, then time-zone parts and name, which is the shape Apply splits.
                    LatLonTzF.Text = dataReader.GetValue(2).ToString() + ":" + dataReader.GetValue(3).ToString() + " " + dataReader.GetString(4) + "|" + dataReader.GetValue(5).ToString() + ":" + dataReader.GetValue(6).ToString() + " " + dataReader.GetString(7) + "|" + dataReader.GetString(8) + ":" + dataReader.GetValue(9).ToString() + ", " + dataReader.GetString(10) + "|";
                }

                dataReader.Close();

                myConnection.Close();

                dbSelectCommand.CommandText = "SELECT * FROM LatLon WHERE (PLACE = @PARA)";
                // Drops the female parameter so the male place name is the only value bound to
                // @PARA.
                dbSelectCommand.Parameters.Clear();
                dbSelectCommand.Parameters.Add("@PARA", System.Data.SqlDbType.NVarChar, 255, "PLACE").Value = comboBoxDistM.Text;

                myConnection.Open();

                dataReader = dbSelectCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    comboBoxStateM.Text = dataReader.GetString(0);
                    comboBoxDistM.Text = dataReader.GetString(1);
                    LatLonTzM.Text = dataReader.GetValue(2).ToString() + ":" + dataReader.GetValue(3).ToString() + " " + dataReader.GetString(4) + "|" + dataReader.GetValue(5).ToString() + ":" + dataReader.GetValue(6).ToString() + " " + dataReader.GetString(7) + "|" + dataReader.GetString(8) + ":" + dataReader.GetValue(9).ToString() + ", " + dataReader.GetString(10) + "|";
                }

                dataReader.Close();
                myConnection.Close();


                // The command and connection are disposed only after both lookups, because the
                // same objects serve both.
                dbSelectCommand.Dispose();
                myConnection.Dispose();
            }
            catch
            {
                // Any failure in the block, whether the engine, the database file or a column
                // read, ends here. The key is closed, the form closed and disposed, and the return
                // skips the date-range and saved-time steps.
                MessageBox.Show("Install SQL ServerCE 3.5 (file:sqlce.ppc.wce5.armv4i.CAB) to proceed.\r\n. ", "SQL ServerCE 3.5 not found");
                selectedkey.Close();
                Close();
                Dispose();
                return;
            }

            // Registered copies get a wide picker range; unregistered ones keep the narrow range
            // the designer also sets.
            if (isReg == true)
            {
                dateTimePickerF.MaxDate = new DateTime(9998, 12, 31);
                dateTimePickerF.MinDate = new DateTime(1760, 1, 1);
                dateTimePickerM.MaxDate = new DateTime(9998, 12, 31);
                dateTimePickerM.MinDate = new DateTime(1760, 1, 1);
            }
            else
            {
                dateTimePickerF.MaxDate = new DateTime(2009, 12, 31);
                dateTimePickerF.MinDate = new DateTime(2008, 1, 1);
                dateTimePickerM.MaxDate = new DateTime(2009, 12, 31);
                dateTimePickerM.MinDate = new DateTime(2008, 1, 1);
            }

            // A missing, unparsable or out-of-range saved time leaves the picker as it is; if the
            // female value fails, the male line is skipped too.
            try
            {
                dateTimePickerF.Value = DateTime.Parse((string)selectedkey.GetValue("TimeF", (DateTime.Now)));
                dateTimePickerM.Value = DateTime.Parse((string)selectedkey.GetValue("TimeM", (DateTime.Now)));
            }
            catch { }
            selectedkey.Close();
        }

        /// <summary>
        /// Picks one of four background images under the Images folder: a CO file when ChartImage
        /// is set, a BW file otherwise, with an n or s prefix for North or South Indian style.
        /// </summary>
        private string GetRasiChartImagePath()
        {
            string returnStr;
            if (ChartImage)
            {
                if (ChStyle == AstrologyMe.RasiCharStyle.NorthIndian)
                {
                    returnStr = MyPath + @"\Images\nRasiCO.jpg";
                }
                else
                {
                    returnStr = MyPath + @"\Images\sRasiCO.jpg";
                }
            }
            else
            {
                if (ChStyle == AstrologyMe.RasiCharStyle.NorthIndian)
                {
                    returnStr = MyPath + @"\Images\nRasiBW.jpg";
                }
                else
                {
                    returnStr = MyPath + @"\Images\sRasiBW.jpg";
                }
            }

            // Replaces each backslash with the platform separator; on Windows CE that is a
            // backslash, so the path stays the same there.
            return returnStr.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Registered means the short id derived from the device equals the stored licence key
        /// after SmallId1 maps it; with no options key the answer is false. With no stored licence
        /// the default is uppercased to "UNREGISTERED", whose first pair "UN" is not hex, so
        /// SmallId1 returns "UNREGISTERED" for it.
        /// </summary>
        private bool IsRegistered()
        {
            Microsoft.Win32.RegistryKey selectedkey;
            selectedkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\SoldavoProphetMe\HoroOptions", true);
            if (selectedkey == null) { return false; }

            string smallKeyFromDevId = AstrologyMe.DeviceID.GetDiviceIDSamallStr(AstrologyMe.DeviceID.GetDeviceID("@#Prophet@#"));
            // String.Compare returns 0 only when the two strings compare equal.
            int regCheck = String.Compare(smallKeyFromDevId, SmallId1(selectedkey.GetValue("LicenceKey", "Unregistered").ToString().ToUpper()));

            if (regCheck == 0) { return true; }
            return false;
        }

        /// <summary>
        /// Reads the first 16 characters as 8 hex byte pairs, XORs each byte with 0x2b and writes
        /// them back as 16 uppercase hex digits; characters past 16 are ignored. For example, the
        /// pair "00" becomes 0x2B and is written "2B". A shorter string or a non-hex pair throws
        /// inside the try and yields "UNREGISTERED".
        /// </summary>
        private string SmallId1(string ID)
        {
            try
            {
                Byte[] devKey = new Byte[8];

                for (int i = 0; i < 8; i++)
                { devKey[i] = Byte.Parse(ID.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber); }

                for (int i = 0; i < 8; i++) { devKey[i] = (Byte)(((int)devKey[i]) ^ 0x2b); }

                StringBuilder smallIdStr = new StringBuilder(ID.Length * 2);

                for (int i = 0; i < 8; i++)
                { smallIdStr.Append(devKey[i].ToString("X02")); }

                return smallIdStr.ToString();
            }
            catch { return "UNREGISTERED"; }
        }

        #endregion

        #region COMBOBOX FUNCTIONS

        /// <summary>
        /// Reloads the female place list for the chosen state, sorted by name, then selects the
        /// first place; that selection fires comboBoxDistF_SelectedIndexChanged, which fills the
        /// female place label.
        /// </summary>
        private void comboBoxStateF_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SqlCeConnection myConnection = new SqlCeConnection();
            myConnection.ConnectionString = "Data Source = '" + MyPath + @"\Data\Latlon.sdf'";
            SqlCeCommand dbSelectCommand = new SqlCeCommand("SELECT PLACE FROM LatLon WHERE (STCOUNT = @PARA) ORDER BY PLACE ", myConnection);
            dbSelectCommand.Parameters.Add("@PARA", System.Data.SqlDbType.NVarChar, 255, "STCOUNT").Value = comboBoxStateF.Text;
            myConnection.Open();
            // Cleared before reading so the list holds only this state's places.
            comboBoxDistF.Items.Clear();
            SqlCeDataReader dataReader = dbSelectCommand.ExecuteReader();
            try
            {
                while (dataReader.Read())
                {
                    comboBoxDistF.Items.Add(dataReader.GetString(0));
                }
            }
            finally
            {
                // always call Close when done reading.
                dataReader.Close();
                myConnection.Close();

            }
            // This selection triggers the label update; a place picked before the state change is
            // not kept.
            comboBoxDistF.SelectedIndex = 0;

            dbSelectCommand.Dispose();
            myConnection.Dispose();
        }

        /// <summary>
        /// Male counterpart of the female state handler, with the same cascade into
        /// comboBoxDistM_SelectedIndexChanged.
        /// </summary>
        private void comboBoxStateM_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SqlCeConnection myConnection = new SqlCeConnection();
            myConnection.ConnectionString = "Data Source = '" + MyPath + @"\Data\Latlon.sdf'";
            SqlCeCommand dbSelectCommand = new SqlCeCommand("SELECT PLACE FROM LatLon WHERE (STCOUNT = @PARA) ORDER BY PLACE ", myConnection);
            dbSelectCommand.Parameters.Add("@PARA", System.Data.SqlDbType.NVarChar, 255, "STCOUNT").Value = comboBoxStateM.Text;
            myConnection.Open();
            comboBoxDistM.Items.Clear();
            SqlCeDataReader dataReader = dbSelectCommand.ExecuteReader();
            try
            {
                while (dataReader.Read())
                {
                    comboBoxDistM.Items.Add(dataReader.GetString(0));
                }
            }
            finally
            {
                // always call Close when done reading.
                dataReader.Close();
                myConnection.Close();

            }
            comboBoxDistM.SelectedIndex = 0;

            dbSelectCommand.Dispose();
            myConnection.Dispose();
        }

        /// <summary>
        /// Looks up the selected female place by name and writes state, place and the coordinate
        /// label. The result of Read is not checked: with no row, the first GetString throws inside
        /// the try, the message shows and the label keeps its old text. A changed label fires
        /// InputValue_Changed, which marks the results stale.
        /// </summary>
        private void comboBoxDistF_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SqlCeConnection myConnection = new SqlCeConnection();
            myConnection.ConnectionString = "Data Source = '" + MyPath + @"\Data\Latlon.sdf'";
            SqlCeCommand dbSelectCommand = new SqlCeCommand("SELECT * FROM LatLon WHERE (PLACE = @PARA)", myConnection);
            dbSelectCommand.Parameters.Add("@PARA", System.Data.SqlDbType.NVarChar, 255, "PLACE").Value = comboBoxDistF.Text;
            myConnection.Open();
            SqlCeDataReader dataReader = dbSelectCommand.ExecuteReader();
            dataReader.Read();

            try
            {
                comboBoxStateF.Text = dataReader.GetString(0);
                comboBoxDistF.Text = dataReader.GetString(1);
                LatLonTzF.Text = dataReader.GetValue(2).ToString() + ":" + dataReader.GetValue(3).ToString() + " " + dataReader.GetString(4) + "|" + dataReader.GetValue(5).ToString() + ":" + dataReader.GetValue(6).ToString() + " " + dataReader.GetString(7) + "|" + dataReader.GetString(8) + ":" + dataReader.GetValue(9).ToString() + ", " + dataReader.GetString(10) + "|";
            }
            catch
            {
                MessageBox.Show("Error in Latitude Longitude of this place, Please select another place ");
            }
            finally
            {
                dataReader.Close();
                dbSelectCommand.Dispose();
                // Disposing the connection also closes it, so no separate Close is needed here.
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Male counterpart of the female place handler, filling LatLonTzM the same way.
        /// </summary>
        private void comboBoxDistM_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SqlCeConnection myConnection = new SqlCeConnection();
            myConnection.ConnectionString = "Data Source = '" + MyPath + @"\Data\Latlon.sdf'";
            SqlCeCommand dbSelectCommand = new SqlCeCommand("SELECT * FROM LatLon WHERE (PLACE = @PARA)", myConnection);
            dbSelectCommand.Parameters.Add("@PARA", System.Data.SqlDbType.NVarChar, 255, "PLACE").Value = comboBoxDistM.Text;
            myConnection.Open();
            SqlCeDataReader dataReader = dbSelectCommand.ExecuteReader();
            dataReader.Read();

            try
            {
                comboBoxStateM.Text = dataReader.GetString(0);
                comboBoxDistM.Text = dataReader.GetString(1);
                LatLonTzM.Text = dataReader.GetValue(2).ToString() + ":" + dataReader.GetValue(3).ToString() + " " + dataReader.GetString(4) + "|" + dataReader.GetValue(5).ToString() + ":" + dataReader.GetValue(6).ToString() + " " + dataReader.GetString(7) + "|" + dataReader.GetString(8) + ":" + dataReader.GetValue(9).ToString() + ", " + dataReader.GetString(10) + "|";
            }
            catch
            {
                MessageBox.Show("Error in Latitude Longitude of this place, Please select another place ");
            }
            finally
            {
                dataReader.Close();
                dbSelectCommand.Dispose();
                myConnection.Dispose();
            }
        }

        #endregion

        #region MENU ITEMS

        /// <summary>
        /// Saves both sets of inputs, disables Apply, builds the female and male horoscopes from
        /// the labels and pickers, draws the face page and then builds the match. DrawFace switches
        /// to tab 1 before MatchR is assigned. That tab has no case in the tab handler, so nothing
        /// reads MatchR at that moment, but a case 1 added there would see the previous MatchR, or
        /// null.
        /// </summary>
        private void menuItemApply_Click(object sender, System.EventArgs e)
        {
            Microsoft.Win32.RegistryKey mYregKey;
            mYregKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\SoldavoProphetMe\HoroOptions", true);
            if (mYregKey != null)
            {
                // Stored through SetValue and read back in InitValues by casting to string and
                // calling DateTime.Parse.
                mYregKey.SetValue("TimeF", dateTimePickerF.Value);
                mYregKey.SetValue("StateF", comboBoxStateF.Text);
                mYregKey.SetValue("DistrictF", comboBoxDistF.Text);

                mYregKey.SetValue("TimeM", dateTimePickerM.Value);
                mYregKey.SetValue("StateM", comboBoxStateM.Text);
                mYregKey.SetValue("DistrictM", comboBoxDistM.Text);
                mYregKey.Close();
            }

            // Disabled before the tab switch inside DrawFace, so the tab handler lets that switch
            // through.
            menuItemApply.Enabled = false;

            // A label such as "X|Y|Z|" splits into four parts with the last one empty; only parts
            // 0 to 2 are used, passed in order to LatLonLoc.
            string[] latLonTzF = LatLonTzF.Text.Split('|');
            AstrologyMe.LatLonLoc locF = new AstrologyMe.LatLonLoc(latLonTzF[0], latLonTzF[1], latLonTzF[2], comboBoxStateF.Text, comboBoxDistF.Text);

            // The female chart gets false and the male chart true as the second argument; both
            // carry the language and the registration flag.
            HoroF = new AstrologyMe.Horoscope("Female", false, dateTimePickerF.Value, locF, Language, isReg);

            string[] latLonTzM = LatLonTzM.Text.Split('|');
            AstrologyMe.LatLonLoc locM = new AstrologyMe.LatLonLoc(latLonTzM[0], latLonTzM[1], latLonTzM[2], comboBoxStateM.Text, comboBoxDistM.Text);

            HoroM = new AstrologyMe.Horoscope("Male", true, dateTimePickerM.Value, locM, Language, isReg);

            DrawFace();

            // The match reads both horoscopes, so it is built after them.
            AstrologyMe.MatchNeedFlags matchNeedFlags = Astrology.Match.GetNeededMatchFlags();
            MatchR = new Astrology.Match(HoroF, HoroM, matchNeedFlags);
        }

        #endregion

        #region Create ListView Contents

        /// <summary>
        /// Fills the face page as a three-column table: a row label, the female value, then the
        /// male value. The three headings come from the comma-separated heading "Hd59" in that
        /// order, so it must hold at least three parts. Row labels reuse the heading fields of the
        /// male panchanga strings.
        /// </summary>
        private void DrawFace()
        {
            listViewFace.Font = Font1;
            AstrologyMe.PanchagaString pnHL = AstrologyMe.Horoscope.PanchangaStr(HoroF.Panchanga, Language);
            AstrologyMe.PanchagaString pnHR = AstrologyMe.Horoscope.PanchangaStr(HoroM.Panchanga, Language);
            // Headings come from table HEDS, column "HED" plus the language code, keyed by IdStr.
            string faceStr = AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd59");
            string[] matchHeading = faceStr.Split(',');
            listViewFace.Clear();
            // Widths scale with ScaleW: 100, 100 and 300 pixels at 1, and 200, 200 and 600 at 2.
            listViewFace.Columns.Add(matchHeading[0], 100 * ScaleW, HorizontalAlignment.Left);
            listViewFace.Columns.Add(matchHeading[1], 100 * ScaleW, HorizontalAlignment.Left);
            listViewFace.Columns.Add(matchHeading[2], 300 * ScaleW, HorizontalAlignment.Left);

            listViewFace.Items.Add(new ListViewItem(new string[3] { pnHR.SrarHD, pnHL.Star + ", " + pnHL.StarPada, pnHR.Star + ", " + pnHR.StarPada }));
            listViewFace.Items.Add(new ListViewItem(new string[3] { pnHR.ThithiHD, pnHL.Thithi, pnHR.Thithi }));
            listViewFace.Items.Add(new ListViewItem(new string[3] { pnHR.KaranamHD, pnHL.Karanam, pnHR.Karanam }));
            listViewFace.Items.Add(new ListViewItem(new string[3] { pnHR.NithayYogaHD, pnHL.NithayYoga, pnHR.NithayYoga }));
            listViewFace.Items.Add(new ListViewItem(new string[3] { pnHR.StarMis1HD, pnHL.StarMis1, pnHR.StarMis1 }));
            listViewFace.Items.Add(new ListViewItem(new string[3] { pnHR.StarMis2HD, pnHL.StarMis2, pnHR.StarMis2 }));

            listViewFace.Items.Add(new ListViewItem(new string[3] { AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd22"), AstrologyMe.Horoscope.BalanceDasaStr(HoroF.BalanceDasa, Language), AstrologyMe.Horoscope.BalanceDasaStr(HoroM.BalanceDasa, Language) }));

            AstrologyMe.MalDateTimeString horoMalDatLft = AstrologyMe.Horoscope.MalDateTimeStr(HoroF.MalDate, Language);
            AstrologyMe.MalDateTimeString horoMalDatRight = AstrologyMe.Horoscope.MalDateTimeStr(HoroM.MalDate, Language);

            listViewFace.Items.Add(new ListViewItem(new string[3] { AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd10"), horoMalDatLft.Date, horoMalDatRight.Date }));
            // The calendar date and time take two rows; the second row has an empty label, so the
            // time reads as a continuation.
            listViewFace.Items.Add(new ListViewItem(new string[3] { "", horoMalDatLft.Time, horoMalDatRight.Time }));

            listViewFace.Items.Add(new ListViewItem(
                new string[3] { AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd8"), HoroF.SunRise.ToString("hh:mm:ss"), HoroM.SunRise.ToString("hh:mm:ss") }));
            listViewFace.Items.Add(new ListViewItem(
                new string[3] { AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd9"), HoroF.SunSet.ToString("HH:mm:ss"), HoroM.SunSet.ToString("HH:mm:ss") }));

            // Making the list visible marks the face page as built; selecting index 1 then shows
            // it, and because Apply is already disabled the tab handler does not block the switch.
            listViewFace.Visible = true;
            tabControlMatch.SelectedIndex = 1;
        }

        #endregion

        #region Tab Control

        /// <summary>
        /// Builds a result page the first time its tab is shown after Apply; the page's main view
        /// stays hidden until then, and a visible view means it is already built and is skipped.
        /// Index 1 has no case because DrawFace fills it during Apply, and index 0 is the input
        /// page.
        /// </summary>
        private void tabControlMatch_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Every result page is rebuilt only after Apply. An enabled Apply means inputs changed
            // since the last Apply, or Apply was never pressed, so HoroF, HoroM and MatchR may be
            // stale or null; leaving here keeps the other cases from reading them.
            if (menuItemApply.Enabled) {MessageBox.Show("Changes have been done! Press [Apply] before next page", "Prophet Mobile Edition");   return; }

            switch (tabControlMatch.SelectedIndex)
            {
                case 2: // DRAW CHART

                    if (listViewChart.Visible == false)
                    {
                        // Reuses the face headings: part 1 labels the female charts and part 2 the
                        // male charts.
                        string chartHd = AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd59");
                        string[] matchHeading = chartHd.Split(',');

                        string placeRasi = "";

                        listViewChart.Clear();
                        listViewChart.Font = Font2;

                        // Disposes the image list from an earlier build before replacing it, so
                        // old chart bitmaps are released.
                        if (listViewChart.LargeImageList != null) listViewChart.LargeImageList.Dispose();
                        ImageList Imagls = new ImageList();

                        // Four charts are added in this order: female and male with 0, then female
                        // and male with 4. DrawRasiChart returns, through placeRasi, the text
                        // shown after each heading, and each chart is 200 by 200 pixels times
                        // ScaleW.
                        Imagls.Images.Add(HoroF.DrawRasiChart(ImagePath, new System.Drawing.Size(200 * ScaleW, 200 * ScaleW), 0, ChStyle, Font1, out placeRasi));
                        listViewChart.Items.Add(new ListViewItem(matchHeading[1] + " - " + placeRasi)); 

                        Imagls.Images.Add(HoroM.DrawRasiChart(ImagePath, new System.Drawing.Size(200 * ScaleW, 200 * ScaleW), 0, ChStyle, Font1, out placeRasi));
                        listViewChart.Items.Add(new ListViewItem(matchHeading[2] + " - " + placeRasi));
                        
                        Imagls.Images.Add(HoroF.DrawRasiChart(ImagePath, new System.Drawing.Size(200 * ScaleW, 200 * ScaleW), 4, ChStyle, Font1, out placeRasi));
                        listViewChart.Items.Add(new ListViewItem(matchHeading[1] + " - " + placeRasi));

                        Imagls.Images.Add(HoroM.DrawRasiChart(ImagePath, new System.Drawing.Size(200 * ScaleW, 200 * ScaleW), 4, ChStyle, Font1, out placeRasi));
                        listViewChart.Items.Add(new ListViewItem(matchHeading[2] + " - " + placeRasi));

                        // Image i pairs with item i because both were added in the same order.
                        for (int i = 0; i < 4; i++) { listViewChart.Items[i].ImageIndex = i; }
                        listViewChart.LargeImageList = Imagls;
                        listViewChart.LargeImageList.ImageSize = new Size(200 * ScaleW, 200 * ScaleW);

                        listViewChart.Visible = true;
                    } break;

                case 3:
                    if (listViewStarMatch.Visible == false)
                    {
                        listViewStarMatch.Clear();
                        labelSarHd.Font = Font1;
                        listViewStarMatch.Font = Font1;
                        // The total is formatted with one decimal, so 20 shows as "20.0" and 18.5
                        // as "18.5".
                        labelSarHd.Text = (MatchR.StarMatch.TotalHeading) + " " + MatchR.StarMatch.Total.ToString("0.0") + "\r\n" + MatchR.StarMatch.ResultHeading + " " + MatchR.StarMatch.ResultString;

                        listViewStarMatch.Columns.Add(AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd142"), 120 * ScaleW, HorizontalAlignment.Left);
                        listViewStarMatch.Columns.Add("-", 50 * ScaleW, HorizontalAlignment.Left);
                        listViewStarMatch.Columns.Add("-", 50 * ScaleW, HorizontalAlignment.Left);

                        // Reads exactly ten entries, so StarMatchList must hold at least ten.
                        for (int i = 0; i < 10; i++)
                        {
                            // The third column halves the integer result: a MatchResult of 3 shows
                            // "1.5", and 2 shows "1.0".
                            listViewStarMatch.Items.Add(new ListViewItem(new string[3] { MatchR.StarMatch.StarMatchList[i].MatchName, MatchR.StarMatch.StarMatchList[i].MatchValueStr, ((int)MatchR.StarMatch.StarMatchList[i].MatchResult / 2.0).ToString("0.0") }));
                        }

                        listViewStarMatch.Visible = true;
                    } break;

                case 4:
                    if (listViewPapaFM.Visible == false)
                    {
                        // Hd84 heads the female side and Hd93 the male side; the dasa page uses
                        // the same two lookups for its columns.
                        string pmFHd = AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd84");
                        string pmMHd = AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd93");

                        listViewPapaFM.Clear();
                        listViewPapaM.Clear();

                        listViewPapaFM.Font = Font1;
                        listViewPapaM.Font = Font1;
                        textBoxPapam.Font = Font1;

                        textBoxPapam.Text = AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd82") + "\r\n";
                        // PapaStr[3] holds the total with its '·' separators removed. Entries 0 to
                        // 2 are split on '·' into the table rows below.
                        textBoxPapam.Text += pmFHd + ": " + HoroF.PapaValuesRasi.PapaStr[3].Replace("·", "") + "\r\n";
                        textBoxPapam.Text += pmMHd + ": " + HoroM.PapaValuesRasi.PapaStr[3].Replace("·", "") + "\r\n";
                        textBoxPapam.Text += MatchR.PapaSamya.ResultKujaStr + ", " + MatchR.PapaSamya.DifferenceStr + "\r\n";
                        textBoxPapam.Text += MatchR.PapaSamya.ResultPapaStr;

                        // Eight columns: the side heading, six numbered columns and a total headed
                        // by Hd86; each '·'-separated part of a row fills the next column in
                        // order.
                        listViewPapaFM.Columns.Add(pmFHd, 100 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaFM.Columns.Add("1", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaFM.Columns.Add("2", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaFM.Columns.Add("4", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaFM.Columns.Add("7", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaFM.Columns.Add("8", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaFM.Columns.Add("12", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaFM.Columns.Add(AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd86"), 40 * ScaleW, HorizontalAlignment.Left);

                        // Rows 0 to 2 of PapaStr go into the table; row 3 appears only in the
                        // summary text above.
                        for (int i = 0; i < 3; i++)
                        {
                            string[] papaRow = HoroF.PapaValuesRasi.PapaStr[i].Split('·');
                            listViewPapaFM.Items.Add(new ListViewItem(papaRow));
                        }

                        listViewPapaM.Columns.Add(pmMHd, 100 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaM.Columns.Add("1", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaM.Columns.Add("2", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaM.Columns.Add("4", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaM.Columns.Add("7", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaM.Columns.Add("8", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaM.Columns.Add("12", 30 * ScaleW, HorizontalAlignment.Left);
                        listViewPapaM.Columns.Add(AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd86"), 40 * ScaleW, HorizontalAlignment.Left);

                        // Same three-row fill for the male side from HoroM.
                        for (int i = 0; i < 3; i++)
                        {
                            string[] papaRow = HoroM.PapaValuesRasi.PapaStr[i].Split('·');
                            listViewPapaM.Items.Add(new ListViewItem(papaRow));
                        }

                        listViewPapaFM.Visible = true;
                        listViewPapaM.Visible = true;
                    } break;

                case 5:
                    if (listViewDasa.Visible == false)
                    {
                        listViewDasa.Clear();
                        listViewDasa.Font = Font1;

                        listViewDasa.Columns.Add(AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd84"), 120 * ScaleW, HorizontalAlignment.Right);
                        listViewDasa.Columns.Add(AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd93"), 120 * ScaleW, HorizontalAlignment.Right);

                        // Nine rows, pairing the i-th female period with the i-th male period, so
                        // both lists need at least nine entries. Each cell reads name, start date,
                        // "...", end date, both dates in day-month-year form.
                        for (int i = 0; i < 9; i++)
                        {
                            listViewDasa.Items.Add(new ListViewItem(
                                new string[2] {MatchR.DasaMatch.FemaleDasaList[i].DasaName + " " + 
                                    MatchR.DasaMatch.FemaleDasaList[i].StartDT.ToString("dd-MM-yyyy") +
                                    "..." +
                                    MatchR.DasaMatch.FemaleDasaList[i].EndDT.ToString("dd-MM-yyyy"),
                                    MatchR.DasaMatch.MaleDasaList[i].DasaName + " " +
                                    MatchR.DasaMatch.MaleDasaList[i].StartDT.ToString("dd-MM-yyyy") +
                                    "..." +
                                    MatchR.DasaMatch.MaleDasaList[i].EndDT.ToString("dd-MM-yyyy")
                                    }));
                        }

                        // The two summary strings go on separate lines above the table, in the
                        // larger bold font.
                        textBoxDasa.Text = MatchR.DasaMatch.EqualDasaStr  + "\r\n" + MatchR.DasaMatch.DasaOverlapStr;
                        textBoxDasa.Font = Font2;
                        listViewDasa.Visible = true;
                    } break;

                case 6:
                    if (textBoxFinal.Visible == false)
                    {
                        textBoxFinal.Font = Font1;
                        textBoxFinal.Text = AstrologyMe.GetSqlCeData.GetSqlData("HEDS", "HED" + Language, "IdStr", "Hd124") + "\r\n";
                        // Numbers the final results from 1 in list order, then adds the overall
                        // result after a blank line.
                        int finalCount = 1;
                        foreach (AstrologyMe.MatchArray mtch in MatchR.FinalResult.ResultList)
                        {
                            textBoxFinal.Text += finalCount.ToString() + ". " + mtch.MatchResultString + "\r\n";
                            finalCount++;
                        }
                        textBoxFinal.Text += "\r\n" + MatchR.FinalResult.FinalResultStr;

                        textBoxFinal.Visible = true;
                    } break;
            }
        }

        #endregion

        #region MISC FORM FUNCTIONS

        /// <summary>
        /// Marks every result page stale. Enabling Apply makes the tab handler refuse page changes,
        /// and hiding each page's main view makes it rebuild that page after the next Apply.
        /// </summary>
        private void SetFlagsDirty()
        {
            menuItemApply.Enabled = true;

            listViewFace.Visible = false;
            listViewChart.Visible = false;
            listViewStarMatch.Visible = false;
            listViewPapaFM.Visible = false;
            listViewPapaM.Visible = false;
            listViewDasa.Visible = false;
            textBoxFinal.Visible = false;
            
        }
        #endregion

        /// <summary>
        /// Shared handler for both date pickers and both place labels; a new place reaches here
        /// through the label's TextChanged.
        /// </summary>
        private void InputValue_Changed(object sender, System.EventArgs e)
        {
            SetFlagsDirty();
        }

        /// <summary>
        /// Returns a flag set with every section switched on; because the local is used without
        /// new, C# requires each of its fields to be assigned before it is returned.
        /// </summary>
        public static AstrologyMe.MatchNeedFlags GetNeededMatchFlags()
        {
            AstrologyMe.MatchNeedFlags matchNeedFlags;
            matchNeedFlags.FacePage = true;
            matchNeedFlags.RasiChart = true;
            matchNeedFlags.NavamsaChart = true;
            matchNeedFlags.StarMatch = true;
            matchNeedFlags.Papasamya = true;
            matchNeedFlags.RasiBased = true;
            matchNeedFlags.DasaMatch = true;
            matchNeedFlags.FinalResult = true;
            return matchNeedFlags;
        }

        

        /// <summary>
        /// Toggles between the default Angle0 and Angle270; from any other angle it returns to
        /// Angle0.
        /// </summary>
        private void menuItemRotate_Click(object sender, EventArgs e)
        {
            if ( SystemSettings.ScreenOrientation == ScreenOrientation.Angle0)
                SystemSettings.ScreenOrientation = ScreenOrientation.Angle270;
            else
                SystemSettings.ScreenOrientation = ScreenOrientation.Angle0;

        }

    }
}

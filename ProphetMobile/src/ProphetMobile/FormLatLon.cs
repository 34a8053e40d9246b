/*
 * Lets the user save, look up and delete place records in the LATLON table of the SQL Server
 * Compact file Data\Latlon.sdf, which sits beside the executable. Each record holds a place, a
 * country/state, latitude and longitude in degrees and minutes with N/S and E/W, and a time zone.
 * Save first calls ExistData on state and place, and calls AddData to insert only when no row
 * matches. Get fills the form from the first row that matches the place, turning the stored signed
 * hour and minutes back into the time zone box text. Each handler makes its own local connection,
 * and the form keeps no connection field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection;
using System.IO;



namespace ProphetMobile
{
	/// <summary>
	/// Edits the latitude, longitude and time zone of places.
	/// </summary>
	public class FormLatLon : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox textBoxState;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxDist;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.TextBox textBoxLatDeg;
		private System.Windows.Forms.TextBox textBoxLatMin;
		private System.Windows.Forms.ComboBox comboBoxNS;
		private System.Windows.Forms.TextBox textBoxLonMin;
		private System.Windows.Forms.ComboBox comboBoxEW;
		private System.Windows.Forms.TextBox textBoxLonDeg;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// Items are "GMT" plus a signed hour and optional ":minutes". AddData splits this text
		/// into hour and minutes, and buttonGetData_Click rebuilds it in the same format.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxTZ;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBoxTZname;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonGetData;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonClean;

		/// <summary>
		/// The container is disposed only when it is set, so the call is skipped while components
		/// is null.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonGetData = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxDist = new System.Windows.Forms.TextBox();
			this.textBoxState = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.textBoxLatMin = new System.Windows.Forms.TextBox();
			this.comboBoxNS = new System.Windows.Forms.ComboBox();
			this.textBoxLatDeg = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.textBoxLonMin = new System.Windows.Forms.TextBox();
			this.comboBoxEW = new System.Windows.Forms.ComboBox();
			this.textBoxLonDeg = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.textBoxTZname = new System.Windows.Forms.TextBox();
			this.comboBoxTZ = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonClean = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonGetData);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.textBoxDist);
			this.panel1.Controls.Add(this.textBoxState);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 50);
			// 
			// buttonGetData
			// 
			this.buttonGetData.Location = new System.Drawing.Point(206, 25);
			this.buttonGetData.Name = "buttonGetData";
			this.buttonGetData.Size = new System.Drawing.Size(30, 23);
			this.buttonGetData.TabIndex = 4;
			this.buttonGetData.Text = "Get";
			this.buttonGetData.Click += new System.EventHandler(this.buttonGetData_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(78, 20);
			this.label2.Text = "District/Place";
			// 
			// textBoxDist
			// 
			this.textBoxDist.Location = new System.Drawing.Point(84, 25);
			this.textBoxDist.Name = "textBoxDist";
			this.textBoxDist.Size = new System.Drawing.Size(120, 21);
			this.textBoxDist.TabIndex = 2;
			// 
			// textBoxState
			// 
			this.textBoxState.Location = new System.Drawing.Point(84, 2);
			this.textBoxState.Name = "textBoxState";
			this.textBoxState.Size = new System.Drawing.Size(153, 21);
			this.textBoxState.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 20);
			this.label1.Text = "Country/State";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.textBoxLatMin);
			this.panel2.Controls.Add(this.comboBoxNS);
			this.panel2.Controls.Add(this.textBoxLatDeg);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 50);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 42);
			// 
			// textBoxLatMin
			// 
			this.textBoxLatMin.Location = new System.Drawing.Point(118, 17);
			this.textBoxLatMin.MaxLength = 2;
			this.textBoxLatMin.Name = "textBoxLatMin";
			this.textBoxLatMin.Size = new System.Drawing.Size(43, 21);
			this.textBoxLatMin.TabIndex = 4;
			// 
			// comboBoxNS
			// 
			this.comboBoxNS.Items.Add("N");
			this.comboBoxNS.Items.Add("S");
			this.comboBoxNS.Location = new System.Drawing.Point(167, 17);
			this.comboBoxNS.Name = "comboBoxNS";
			this.comboBoxNS.Size = new System.Drawing.Size(36, 22);
			this.comboBoxNS.TabIndex = 5;
			// 
			// textBoxLatDeg
			// 
			this.textBoxLatDeg.Location = new System.Drawing.Point(69, 17);
			this.textBoxLatDeg.MaxLength = 2;
			this.textBoxLatDeg.Name = "textBoxLatDeg";
			this.textBoxLatDeg.Size = new System.Drawing.Size(43, 21);
			this.textBoxLatDeg.TabIndex = 3;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(167, 3);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(36, 20);
			this.label6.Text = "Dir";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(118, 3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(36, 20);
			this.label5.Text = "Min";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(69, 3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(43, 20);
			this.label4.Text = "Deg";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 20);
			this.label3.Text = "Latitude";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.textBoxLonMin);
			this.panel3.Controls.Add(this.comboBoxEW);
			this.panel3.Controls.Add(this.textBoxLonDeg);
			this.panel3.Controls.Add(this.label10);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 92);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(240, 30);
			// 
			// textBoxLonMin
			// 
			this.textBoxLonMin.Location = new System.Drawing.Point(118, 5);
			this.textBoxLonMin.MaxLength = 2;
			this.textBoxLonMin.Name = "textBoxLonMin";
			this.textBoxLonMin.Size = new System.Drawing.Size(43, 21);
			this.textBoxLonMin.TabIndex = 7;
			// 
			// comboBoxEW
			// 
			this.comboBoxEW.Items.Add("E");
			this.comboBoxEW.Items.Add("W");
			this.comboBoxEW.Location = new System.Drawing.Point(167, 5);
			this.comboBoxEW.Name = "comboBoxEW";
			this.comboBoxEW.Size = new System.Drawing.Size(36, 22);
			this.comboBoxEW.TabIndex = 8;
			// 
			// textBoxLonDeg
			// 
			this.textBoxLonDeg.Location = new System.Drawing.Point(69, 5);
			this.textBoxLonDeg.MaxLength = 3;
			this.textBoxLonDeg.Name = "textBoxLonDeg";
			this.textBoxLonDeg.Size = new System.Drawing.Size(43, 21);
			this.textBoxLonDeg.TabIndex = 6;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(3, 5);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(58, 20);
			this.label10.Text = "Longitude";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.textBoxTZname);
			this.panel4.Controls.Add(this.comboBoxTZ);
			this.panel4.Controls.Add(this.label11);
			this.panel4.Controls.Add(this.label12);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 122);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(240, 45);
			// 
			// textBoxTZname
			// 
			this.textBoxTZname.Location = new System.Drawing.Point(100, 17);
			this.textBoxTZname.Name = "textBoxTZname";
			this.textBoxTZname.Size = new System.Drawing.Size(136, 21);
			this.textBoxTZname.TabIndex = 10;
			// 
			// comboBoxTZ
			// 
			this.comboBoxTZ.Items.Add("GMT-12");
			this.comboBoxTZ.Items.Add("GMT-11");
			this.comboBoxTZ.Items.Add("GMT-10");
			this.comboBoxTZ.Items.Add("GMT-9");
			this.comboBoxTZ.Items.Add("GMT-8");
			this.comboBoxTZ.Items.Add("GMT-7");
			this.comboBoxTZ.Items.Add("GMT-6");
			this.comboBoxTZ.Items.Add("GMT-5");
			this.comboBoxTZ.Items.Add("GMT-4:30");
			this.comboBoxTZ.Items.Add("GMT-4");
			this.comboBoxTZ.Items.Add("GMT-3");
			this.comboBoxTZ.Items.Add("GMT-2");
			this.comboBoxTZ.Items.Add("GMT-1");
			this.comboBoxTZ.Items.Add("GMT+0");
			this.comboBoxTZ.Items.Add("GMT+1");
			this.comboBoxTZ.Items.Add("GMT+2");
			this.comboBoxTZ.Items.Add("GMT+3");
			this.comboBoxTZ.Items.Add("GMT+3:30");
			this.comboBoxTZ.Items.Add("GMT+4");
			this.comboBoxTZ.Items.Add("GMT+4:30");
			this.comboBoxTZ.Items.Add("GMT+5");
			this.comboBoxTZ.Items.Add("GMT+5:30");
			this.comboBoxTZ.Items.Add("GMT+5:45");
			this.comboBoxTZ.Items.Add("GMT+6");
			this.comboBoxTZ.Items.Add("GMT+6:30");
			this.comboBoxTZ.Items.Add("GMT+7");
			this.comboBoxTZ.Items.Add("GMT+8");
			this.comboBoxTZ.Items.Add("GMT+9");
			this.comboBoxTZ.Items.Add("GMT+9:30");
			this.comboBoxTZ.Items.Add("GMT+10");
			this.comboBoxTZ.Items.Add("GMT+11");
			this.comboBoxTZ.Items.Add("GMT+12");
			this.comboBoxTZ.Items.Add("GMT+13");
			this.comboBoxTZ.Location = new System.Drawing.Point(6, 16);
			this.comboBoxTZ.Name = "comboBoxTZ";
			this.comboBoxTZ.Size = new System.Drawing.Size(88, 22);
			this.comboBoxTZ.TabIndex = 9;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(3, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(75, 20);
			this.label11.Text = "Time Zone";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(100, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(124, 20);
			this.label12.Text = "Time zone name";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.buttonSave);
			this.panel5.Controls.Add(this.buttonDelete);
			this.panel5.Controls.Add(this.buttonClean);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel5.Location = new System.Drawing.Point(0, 241);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(240, 27);
			// 
			// buttonSave
			// 
			this.buttonSave.Dock = System.Windows.Forms.DockStyle.Left;
			this.buttonSave.Location = new System.Drawing.Point(139, 0);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(72, 27);
			this.buttonSave.TabIndex = 12;
			this.buttonSave.Text = "&Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Left;
			this.buttonDelete.Location = new System.Drawing.Point(72, 0);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(67, 27);
			this.buttonDelete.TabIndex = 13;
			this.buttonDelete.Text = "&Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonClean
			// 
			this.buttonClean.Dock = System.Windows.Forms.DockStyle.Left;
			this.buttonClean.Location = new System.Drawing.Point(0, 0);
			this.buttonClean.Name = "buttonClean";
			this.buttonClean.Size = new System.Drawing.Size(72, 27);
			this.buttonClean.TabIndex = 14;
			this.buttonClean.Text = "&Clean";
			this.buttonClean.Click += new System.EventHandler(this.buttonClean_Click);
			// 
			// FormLatLon
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Menu = this.mainMenu1;
			this.Name = "FormLatLon";
			this.Text = "Latitude Longitude Time Zone";
			this.Load += new System.EventHandler(this.FormLatLon_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the controls and wires the Load and button handlers. The combo boxes get their
		/// items here but no selection until FormLatLon_Load runs.
		/// </summary>
		public FormLatLon()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		private void FormLatLon_Load(object sender, System.EventArgs e)
		{
			// Sets the defaults E and N, and time zone index 21. Counting from GMT-12 at index 0
			// in the list built by InitializeComponent, index 21 is GMT+5:30.
			comboBoxEW.SelectedIndex= 0;
			comboBoxNS.SelectedIndex= 0;
			comboBoxTZ.SelectedIndex= 21;
			textBoxState.Focus();
		}

		/// <summary>
		/// Saves only new records: AddData is called only when ExistData finds no row with the same
		/// state and place. To change a record, the user must delete it and save it again.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Check if data already exists
			if (!ExistData()) 
			{
				AddData();
			}
			else 
			{
				MessageBox.Show("Can't save! record already exists! [Delete] and [Save]" , this.textBoxDist.Text);
			}
		}

		private void AddData()
		{
			// The default button is No (Button2), so pressing Enter on the prompt saves nothing.
			if ( MessageBox.Show("Do you want to SAVE this?", this.textBoxDist.Text, MessageBoxButtons.YesNo,MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				string mypath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				string path = mypath + @"\Data\Latlon.sdf";
				// Splits the time zone into a signed hour and minutes. "GMT+5:30" loses its first
				// three characters to give "+5:30", which splits into "+5" for TZHour and 30 for
				// TZMin. "GMT-8" gives "-8" with no second part, so TZMin stays 0.
				string myTZ = comboBoxTZ.Text.Substring(3);
				string[] TZwork = myTZ.Split(':');
				int myTZmin = 0;
				if ( TZwork.Length >1 )
				{
					myTZmin = int.Parse(TZwork[1]);
				}
				// The insert connection opens in exclusive mode, unlike the lookup and delete
				// connections, which give no mode.
				SqlCeConnection mycrm = new SqlCeConnection("data source='" + path + "'; mode=Exclusive;");
				try
				{
					SqlCeCommand mycmd = new SqlCeCommand("INSERT INTO LATLON ([PLACE], [STCOUNT], [LAT1], [LAT2], [LATNS], [LONG1], [LONG2], [LONGEW], [TZHour], [TZMin],[TZName]) VALUES (@PLACE, @STCOUNT, @LAT1, @LAT2, @LATNS, @LONG1, @LONG2, @LONGEW, @TZHour, @TZMin, @TZName )", mycrm);
					try
					{
						mycmd.Parameters.Add("@PLACE", SqlDbType.NVarChar, 20).Value = this.textBoxDist.Text;
						
						mycmd.Parameters.Add("@STCOUNT", SqlDbType.NVarChar, 20).Value = this.textBoxState.Text;

						// The degree and minute boxes are parsed as integers. A parse failure
						// throws here, before the connection is opened, and lands in the outer
						// catch.
						mycmd.Parameters.Add("@LAT1", SqlDbType.SmallInt).Value = int.Parse(this.textBoxLatDeg.Text);
						
						mycmd.Parameters.Add("@LAT2", SqlDbType.SmallInt).Value = int.Parse(this.textBoxLatMin.Text);

						// Only the first character of the direction box is stored, such as 'N' or
						// 'W'.
						mycmd.Parameters.Add("@LATNS", SqlDbType.NChar).Value = this.comboBoxNS.Text[0];

						mycmd.Parameters.Add("@LONG1", SqlDbType.SmallInt).Value = int.Parse(this.textBoxLonDeg.Text);
						
						mycmd.Parameters.Add("@LONG2", SqlDbType.SmallInt).Value = int.Parse(this.textBoxLonMin.Text);

						mycmd.Parameters.Add("@LONGEW", SqlDbType.NChar).Value = this.comboBoxEW.Text[0];

						mycmd.Parameters.Add("@TZHour", SqlDbType.NVarChar, 4).Value = TZwork[0];
						
						mycmd.Parameters.Add("@TZMin", SqlDbType.SmallInt).Value = myTZmin;

						mycmd.Parameters.Add("@TZName", SqlDbType.NVarChar, 50).Value = this.textBoxTZname.Text;

						try
						{
							int ret = 0;
							mycrm.Open();
							ret =  mycmd.ExecuteNonQuery();
							// ret is the number of inserted rows, and the success message shows
							// only when it is above zero.
							if (ret > 0 )
							{
								MessageBox.Show("Record saved to database" , this.textBoxDist.Text);
							}
						}
						catch
						{
							// Failures while opening the file or running the insert end here. The
							// finally blocks still dispose the command and the connection.
							MessageBox.Show("Record not saved!" , this.textBoxDist.Text);
						}
					}
					catch
					{
						// A degree or minute box that is empty or not a number.
						MessageBox.Show("Record not saved!" , this.textBoxDist.Text);
					}
					finally
					{
						mycmd.Dispose();
					}
					mycrm.Close();
				}
				finally
				{
					mycrm.Dispose();
				}
			}
		}

		/// <summary>
		/// Returns true when at least one row has this state and place. Only the first row is read,
		/// so several matches give the same result as one.
		/// </summary>
		private bool ExistData()
		{
			bool ExistRec = false;
			string mypath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// Matches on both state and place, so the same place name can be saved under different
			// states. Delete matches the same way; Get matches on place alone.
			SqlCeConnection mycrm = new SqlCeConnection("Data Source = '" + mypath + @"\Data\Latlon.sdf'");
			SqlCeCommand mycmd = new SqlCeCommand("SELECT * FROM LatLon WHERE (STCOUNT=@STCOUNT AND PLACE = @PLACE)", mycrm);
			mycmd.Parameters.Add("@STCOUNT", SqlDbType.NVarChar, 255, "STCOUNT").Value = this.textBoxState.Text;
			mycmd.Parameters.Add("@PLACE", SqlDbType.NVarChar, 20, "PLACE").Value = this.textBoxDist.Text;
			mycrm.Open();
			System.Data.SqlServerCe.SqlCeDataReader mydr = mycmd.ExecuteReader();

			ExistRec = mydr.Read();
			mydr.Close();
			mycmd.Dispose();
			mycrm.Close();	
			return ExistRec;
		}

		private void buttonGetData_Click(object sender, System.EventArgs e)
		{
			bool ExistRec = false;
			string mypath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			SqlCeConnection mycrm = new SqlCeConnection("Data Source = '" + mypath + @"\Data\Latlon.sdf'");
			// Looks up by place only. When several states share a place name, the form is filled
			// from the first row the reader returns.
			SqlCeCommand mycmd = new SqlCeCommand("SELECT * FROM LatLon WHERE (PLACE = @PLACE)", mycrm);
			mycmd.Parameters.Add("@PLACE", SqlDbType.NVarChar, 20, "PLACE").Value = this.textBoxDist.Text;
			mycrm.Open();
			System.Data.SqlServerCe.SqlCeDataReader mydr = mycmd.ExecuteReader();
			ExistRec = mydr.Read();

			if (ExistRec) 
			{
				// Ordinals follow the table's column order, as the horoscope screens read it:
				// STCOUNT, PLACE, LAT1, LAT2, LATNS, LONG1, LONG2, LONGEW, TZHour, TZMin, TZName.
				textBoxState.Text = mydr.GetString(0);
				textBoxDist.Text = mydr.GetString(1);
				textBoxLatDeg.Text = mydr.GetValue(2).ToString();
				textBoxLatMin.Text = mydr.GetValue(3).ToString();
				comboBoxNS.Text = mydr.GetString(4);
				textBoxLonDeg.Text = mydr.GetValue(5).ToString();
				textBoxLonMin.Text = mydr.GetValue(6).ToString();
				comboBoxEW.Text = mydr.GetString(7);
				// Rebuilds the time zone text from TZHour and TZMin. "+5" and 30 give "GMT+5:30",
				// while "-8" and 0 give "GMT-8", because a zero minute adds no suffix.
				string myTZmin = mydr.GetValue(9).ToString();
				comboBoxTZ.Text = "GMT" + mydr.GetString(8) + (myTZmin == "0" ? "" : ":" + myTZmin);
				textBoxTZname.Text = mydr.GetString(10);
			} 
			else 
			{
				MessageBox.Show(textBoxDist.Text + " does not exist in database. Type District/Place and try again." , this.textBoxDist.Text);
			}
			// Close the streams
			mydr.Close();
			mycmd.Dispose();
			mycrm.Close();	
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// Asks first, with No as the default. The delete then removes every row that matches
			// both state and place.
			if ( MessageBox.Show("Do you want to delete this record?", this.textBoxDist.Text, MessageBoxButtons.YesNo,MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				int ret = 0;
				string mypath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				SqlCeConnection mycrm = new SqlCeConnection("Data Source = '" + mypath + @"\Data\Latlon.sdf'");
				SqlCeCommand mycmd = new SqlCeCommand("DELETE FROM LatLon WHERE (STCOUNT=@STCOUNT AND PLACE = @PLACE)", mycrm);
				mycmd.Parameters.Add("@STCOUNT", SqlDbType.NVarChar, 255, "STCOUNT").Value = this.textBoxState.Text;
				mycmd.Parameters.Add("@PLACE", SqlDbType.NVarChar, 20, "PLACE").Value = this.textBoxDist.Text;
				
				mycrm.Open();
				// Returns the number of rows removed: the one row of this state and place.
				ret = mycmd.ExecuteNonQuery();
				if (ret > 0 )
				{
					MessageBox.Show("Record deleted from database" , this.textBoxDist.Text);
				}
				else 
				{
					MessageBox.Show("Record not found!" , this.textBoxDist.Text);
				}
				mycmd.Dispose();
				mycrm.Close();	
			}
		}

		/// <summary>
		/// Resets every field to the defaults FormLatLon_Load sets: blank text, E, N and GMT+5:30.
		/// </summary>
		private void buttonClean_Click(object sender, System.EventArgs e)
		{
			this.textBoxState.Text = ""; 
			this.textBoxDist.Text = "";
			this.textBoxLatDeg.Text = "";
			this.textBoxLatMin.Text = "";
			this.textBoxLonDeg.Text = "";
			this.textBoxLonMin.Text = ""; 
			this.comboBoxTZ.SelectedIndex = 21; 
			this.textBoxTZname.Text = "";
			this.comboBoxEW.SelectedIndex = 0;
			this.comboBoxNS.SelectedIndex = 0;
		}
	}
}

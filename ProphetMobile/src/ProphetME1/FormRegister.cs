/*
 * Lets the user register this copy. The constructor fills a read-only box with the ID that
 * AstrologyMe.DeviceID derives for this device. Save writes the trimmed key text under the current
 * user's options key, shows a message and closes. Nothing here checks the key, and Cancel closes
 * without writing.
 */
using System;
using System.Windows.Forms;

namespace ProphetME1
{
    /// <summary>
    /// Shows this device's ID, which the user sends to obtain a licence key, and saves the key
    /// the user types as LicenceKey in the options key. The main window checks it at its next
    /// start.
    /// </summary>
    public class FormRegister : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDeviceID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxKey;

        public FormRegister()
        {
            InitializeComponent();
            // Another seed string gives another ID, as the tests check, so the ID shown depends on
            // this exact seed.
            textBoxDeviceID.Text = AstrologyMe.DeviceID.GetDiviceIDSamallStr(AstrologyMe.DeviceID.GetDeviceID("@#Prophet@#"));
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemSave = new System.Windows.Forms.MenuItem();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDeviceID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemSave);
            this.mainMenu1.MenuItems.Add(this.menuItemCancel);
            // 
            // menuItemSave
            // 
            this.menuItemSave.Text = "Save";
            this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 34);
            this.label1.Text = "Device ID. Send it to obtain your licence key:";
            // 
            // textBoxDeviceID
            // 
            this.textBoxDeviceID.Location = new System.Drawing.Point(3, 45);
            this.textBoxDeviceID.Name = "textBoxDeviceID";
            this.textBoxDeviceID.ReadOnly = true;
            this.textBoxDeviceID.Size = new System.Drawing.Size(234, 21);
            this.textBoxDeviceID.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(234, 20);
            this.label2.Text = "Licence key:";
            // 
            // textBoxKey
            // 
            this.textBoxKey.Location = new System.Drawing.Point(3, 103);
            this.textBoxKey.MaxLength = 16;
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(234, 21);
            this.textBoxKey.TabIndex = 1;
            // 
            // FormRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.textBoxKey);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxDeviceID);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormRegister";
            this.Text = "Register";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Saves the typed key as LicenceKey. Whether it registers this copy is decided at the
        /// next start.
        /// </summary>
        private void menuItemSave_Click(object sender, EventArgs e)
        {
            Microsoft.Win32.RegistryKey MyKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\SoldavoProphetMe\HoroOptions");
            // Trim drops spaces around a pasted key; the box already caps input at 16 characters.
            MyKey.SetValue("LicenceKey", textBoxKey.Text.Trim());
            MyKey.Close();
            MessageBox.Show("Licence key saved. It is checked at the next start.", "Register");
            this.Close();
        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

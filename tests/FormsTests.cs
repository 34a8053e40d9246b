/*
 * Drives the screens inside the test process: Get reads a private field and Call invokes a private
 * handler by name through reflection, so renaming a control or handler breaks these tests at run
 * time. Most tests first call SetOptions, so each screen starts unregistered and with known
 * options. Where a handler shows message boxes, MessageBoxes answers them so the call returns. The
 * options key and the place database are shared by all tests, so the test that adds places deletes
 * them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The screens' jobs through their own handlers, on the display (Xvfb under CI).
    /// </summary>
    public class FormsTests
    {
        /// <summary>
        /// FormRegister writes LicenceKey under this same key.
        /// </summary>
        private const string OptionsKey = @"Software\SoldavoProphetMe\HoroOptions";

        /// <summary>
        /// A name that is public or not found gives null here, so the test fails with a
        /// NullReferenceException.
        /// </summary>
        private static object Get(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// An exception thrown by the handler arrives wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>Answers Yes to each message box the screens show, and keeps its text.</summary>
        private sealed class MessageBoxes : IDisposable
        {
            /// <summary>
            /// Texts are kept in the order the boxes were answered; tests read the last one to see
            /// what a handler reported.
            /// </summary>
            public readonly List<string> Shown = new List<string>();
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, and a modal box keeps pumping
            /// messages, so the timer still ticks while a handler waits in MessageBox.Show.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 50 };

            public MessageBoxes()
            {
                // This is the internal form class behind MessageBox in the WinForms library in
                // use; if that library has no such class, this is null, no form matches and boxes
                // stay open.
                Type box = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
                timer.Tick += (sender, e) =>
                {
                    // ToList takes a snapshot, so answering a box cannot change the collection
                    // being walked.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == box).ToList())
                    {
                        Shown.Add((string)Get(form, "msgbox_text"));
                        // Every box gets Yes, whether or not it asks a question; setting
                        // DialogResult on a modal form ends its ShowDialog.
                        form.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
            }

            public void Dispose() { timer.Dispose(); }
        }

        /// <summary>
        /// Sets fixed options with a Kerala place; DeleteValue with false does not throw when
        /// LicenceKey is absent.
        /// </summary>
        private static void SetOptions(string language, string style, string image)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(OptionsKey);
            key.SetValue("Language", language);
            key.SetValue("chStyle", style);
            key.SetValue("ChartImage", image);
            key.SetValue("FontSize", "10");
            key.SetValue("State", "KERALA");
            key.SetValue("District", "TRIVANDRUM");
            // SetValue stores a DateTime as its ToString text, which follows the current culture.
            key.SetValue("Time", new DateTime(2009, 6, 15, 10, 30, 0));
            key.DeleteValue("LicenceKey", false);
        }

        [Fact]
        public void OptionsAreTickedSavedAndTickedAgainAtTheNextStart()
        {
            SetOptions("MAL", "South Indian", "With Image");
            using (ProphetMobile.FormMain main = new ProphetMobile.FormMain())
            {
                main.Show();
                // A fresh unregistered window says Unregistered, shows Register and ticks the
                // stored Malayalam choice.
                Assert.Contains("Unregistered", ((Label)Get(main, "labelMain")).Text);
                Assert.True(((Button)Get(main, "buttonRegister")).Visible);
                Assert.True(((MenuItem)Get(main, "menuItemLngMal")).Checked);
                // Each handler gets the chosen MenuItem as sender, as a real click would pass it.
                Call(main, "menuItemLng_Click", Get(main, "menuItemLngTlg"), EventArgs.Empty);
                Call(main, "menuItemTextSize_Click", Get(main, "menuItemSize14"), EventArgs.Empty);
                Call(main, "MenuChartImage_Click", Get(main, "menuItemNoImage"), EventArgs.Empty);
                Call(main, "menuItemChSty_Click", Get(main, "menuItemChartNorth"), EventArgs.Empty);
                Assert.False(((MenuItem)Get(main, "menuItemLngMal")).Checked);
            }
            // This window is built after the first is disposed and still ticks all four choices,
            // so they were stored, not only held by the first window.
            using (ProphetMobile.FormMain main = new ProphetMobile.FormMain())
            {
                main.Show();
                Assert.True(((MenuItem)Get(main, "menuItemLngTlg")).Checked);
                Assert.True(((MenuItem)Get(main, "menuItemSize14")).Checked);
                Assert.True(((MenuItem)Get(main, "menuItemNoImage")).Checked);
                Assert.True(((MenuItem)Get(main, "menuItemChartNorth")).Checked);
            }
        }

        [Fact]
        public void AKeyThatIsNotThisDevicesLeavesTheCopyUnregistered()
        {
            SetOptions("ENG", "South Indian", "With Image");
            string device = AstrologyMe.DeviceID.GetDiviceIDSamallStr(AstrologyMe.DeviceID.GetDeviceID("@#Prophet@#"));
            // The ID is 16 upper-case hexadecimal characters, and a different seed gives a
            // different ID.
            Assert.Matches("^[0-9A-F]{16}$", device);
            Assert.NotEqual(device, AstrologyMe.DeviceID.GetDiviceIDSamallStr(AstrologyMe.DeviceID.GetDeviceID("another application")));
            using (ProphetMobile.FormMain main = new ProphetMobile.FormMain())
            {
                Assert.False((bool)Call(main, "IsRegistered"));
                // The device ID itself, and its bytes turned, are not keys for this device.
                foreach (string key in new[] { device, "0123456789ABCDEF", "" })
                {
                    // Each candidate is written straight to the key, as Save would store it, and
                    // checked on the same window without a restart.
                    Registry.CurrentUser.CreateSubKey(OptionsKey).SetValue("LicenceKey", key);
                    Assert.False((bool)Call(main, "IsRegistered"));
                }
            }
            using (ProphetME1.FormRegister register = new ProphetME1.FormRegister())
            {
                // The register screen shows the same string computed above.
                Assert.Equal(device, ((TextBox)Get(register, "textBoxDeviceID")).Text);
            }
        }

        [Fact]
        public void HoroscopeScreenFillsEveryPageAfterApply()
        {
            SetOptions("ENG", "North Indian", "No Image");
            using (ProphetME1.FormHoroscope form = new ProphetME1.FormHoroscope())
            {
                form.Show();
                // North Indian style with No Image selects nRasiBW.jpg, and FontSize 10 gives a
                // 10-point Font1.
                Assert.EndsWith("nRasiBW.jpg", (string)Get(form, "ImagePath"));
                Assert.Equal(AstrologyMe.RasiCharStyle.NorthIndian, Get(form, "ChStyle"));
                Assert.Equal(10f, ((System.Drawing.Font)Get(form, "Font1")).Size);
                ComboBox states = (ComboBox)Get(form, "comboBoxState");
                Assert.Contains("TAMIL NADU", states.Items.Cast<object>());
                // The stored Trivandrum place is shown as latitude, longitude and time zone, each
                // ended by '|'.
                Assert.Equal("8:29 N|76:57 E|+5:30, IST|", ((Label)Get(form, "LatLonTz")).Text);
                ((CheckBox)Get(form, "checkBoxPreview")).Checked = true;
                // With Preview ticked, a change of input fills the face label, which then names a
                // pada, before Apply is pressed.
                Call(form, "InputData_ValueChanged", null, EventArgs.Empty);
                Assert.Contains("pada", ((Label)Get(form, "labelFace")).Text);
                // Apply fills the pages and disables its own menu item; Time now enables it again.
                Call(form, "buttonAppley_Click", null, EventArgs.Empty);
                Assert.False(((MenuItem)Get(form, "menuItemAppely")).Enabled);
                ListView face = (ListView)Get(form, "listViewFace");
                Assert.Equal("Star", face.Columns[0].Text);
                TabControl tabs = (TabControl)Get(form, "tabControl2");
                string[] pages = { "listViewFace", "listViewPos", "listViewChart", "treeViewDasa", "listViewBhava", "listViewShedV", "listViewAstakV", "listViewPapam", "textBoxGenPred", "textBoxPredMore" };
                // Page 0 starts selected, and a control counts as Visible only while its page is
                // selected, so pages 1 to 9 are each selected before their check.
                for (int i = 1; i < 10; i++)
                {
                    tabs.SelectedIndex = i;
                    Assert.True(((Control)Get(form, pages[i])).Visible, pages[i]);
                }
                Assert.Equal(10, ((ListView)Get(form, "listViewChart")).Items.Count);
                Assert.Equal(23, ((ListView)Get(form, "listViewPos")).Items.Count);
                Assert.Equal(12, ((ListView)Get(form, "listViewBhava")).Items.Count);
                Assert.Equal(8, ((ListView)Get(form, "listViewAstakV")).Items.Count);
                Assert.Contains("The dasa of", ((TextBox)Get(form, "textBoxDasa")).Text);
                Assert.Contains("With ", ((TextBox)Get(form, "textBoxGenPred")).Text);
                Assert.Contains("Born on a", ((TextBox)Get(form, "textBoxPredMore")).Text);
                // The SystemSettings stub keeps the last orientation set, so the rotate handler
                // shows as a changed value.
                Microsoft.WindowsCE.Forms.ScreenOrientation before = Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation;
                Call(form, "menuItem1_Click", null, EventArgs.Empty);
                Assert.NotEqual(before, Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation);
                // A minute of slack keeps the check from depending on the exact moment the handler
                // reads the clock.
                DateTime start = DateTime.Now.AddMinutes(-1);
                Call(form, "buttonTimeNow_Click", null, EventArgs.Empty);
                Assert.True(((DateTimePicker)Get(form, "dateTimePicker1")).Value >= start);
                Assert.True(((MenuItem)Get(form, "menuItemAppely")).Enabled);
            }
        }

        [Fact]
        public void CompatibilityScreenFillsItsPagesAndKeepsTheTrialDates()
        {
            SetOptions("ENG", "South Indian", "With Image");
            using (ProphetMobile.FormMatch form = new ProphetMobile.FormMatch())
            {
                form.Show();
                DateTimePicker bride = (DateTimePicker)Get(form, "dateTimePickerF");
                // Both pickers are held to the trial range.
                Assert.Equal(new DateTime(2009, 12, 31), bride.MaxDate);
                Assert.Equal(new DateTime(2008, 1, 1), ((DateTimePicker)Get(form, "dateTimePickerM")).MinDate);
                bride.Value = new DateTime(2009, 3, 1, 8, 0, 0);
                Call(form, "menuItemApply_Click", null, EventArgs.Empty);
                TabControl tabs = (TabControl)Get(form, "tabControlMatch");
                string[] pages = { "", "listViewFace", "listViewChart", "listViewStarMatch", "listViewPapaFM", "listViewDasa", "textBoxFinal" };
                // pages[0] is a placeholder and page 1 is not checked, so the loop starts at 2.
                for (int i = 2; i < 7; i++)
                {
                    tabs.SelectedIndex = i;
                    Assert.True(((Control)Get(form, pages[i])).Visible, pages[i]);
                }
                Assert.Equal(4, ((ListView)Get(form, "listViewChart")).Items.Count);
                Assert.Equal(10, ((ListView)Get(form, "listViewStarMatch")).Items.Count);
                Assert.Contains("The match is", ((TextBox)Get(form, "textBoxFinal")).Text);
            }
            // A saved place that has since been deleted leaves the screen open on the trial dates.
            Registry.CurrentUser.CreateSubKey(OptionsKey).SetValue("DistrictF", "DELETED PLACE");
            // MessageBoxes answers any box that appears while the screen opens with the missing
            // place, and keeps its text, so the next checks can see that none mentions SQL
            // ServerCE.
            using (MessageBoxes boxes = new MessageBoxes())
            using (ProphetMobile.FormMatch form = new ProphetMobile.FormMatch())
            {
                form.Show();
                Assert.False(form.IsDisposed);
                Assert.DoesNotContain(boxes.Shown, text => text.Contains("SQL ServerCE"));
                // The screen still opens on the trial range, and Apply still fills the face list.
                Assert.Equal(new DateTime(2009, 12, 31), ((DateTimePicker)Get(form, "dateTimePickerM")).MaxDate);
                Call(form, "menuItemApply_Click", null, EventArgs.Empty);
                Assert.True(((ListView)Get(form, "listViewFace")).Visible);
            }
        }

        [Fact]
        public void PlaceEditorGetFillsTheBoxesAsTheHoroscopeScreensReadThem()
        {
            using (ProphetMobile.FormLatLon form = new ProphetMobile.FormLatLon())
            {
                form.Show();
                ((TextBox)Get(form, "textBoxDist")).Text = "KATHMANDU";
                // Get looks up the typed district and fills each box from its stored row, in the
                // forms the horoscope screens read: whole degrees, an E or W letter, a GMT offset
                // and a zone name.
                Call(form, "buttonGetData_Click", null, EventArgs.Empty);
                Assert.Equal("NEPAL", ((TextBox)Get(form, "textBoxState")).Text);
                Assert.Equal("KATHMANDU", ((TextBox)Get(form, "textBoxDist")).Text);
                Assert.Equal("27", ((TextBox)Get(form, "textBoxLatDeg")).Text);
                Assert.Equal("85", ((TextBox)Get(form, "textBoxLonDeg")).Text);
                Assert.Equal("E", ((ComboBox)Get(form, "comboBoxEW")).Text);
                Assert.Equal("GMT+5:45", ((ComboBox)Get(form, "comboBoxTZ")).Text);
                Assert.Equal("NPT", ((TextBox)Get(form, "textBoxTZname")).Text);
            }
        }

        [Fact]
        public void PlaceEditorSavesAPlaceUnderEachStateAndDeletesOnlyTheOneShown()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            using (ProphetMobile.FormLatLon form = new ProphetMobile.FormLatLon())
            {
                form.Show();
                ((TextBox)Get(form, "textBoxDist")).Text = "TESTPLACE";
                ((TextBox)Get(form, "textBoxState")).Text = "TEST ONE";
                ((TextBox)Get(form, "textBoxLatMin")).Text = "10";
                ((TextBox)Get(form, "textBoxLonDeg")).Text = "76";
                ((TextBox)Get(form, "textBoxLonMin")).Text = "5";
                // An empty degree is reported, not a crash.
                Call(form, "buttonSave_Click", null, EventArgs.Empty);
                // With the latitude degree empty, the save reports Record not saved!
                Assert.Equal("Record not saved!", boxes.Shown.Last());
                ((TextBox)Get(form, "textBoxLatDeg")).Text = "9";
                // With a degree of 9, the place saves under TEST ONE, then under TEST TWO as a
                // second record.
                Call(form, "buttonSave_Click", null, EventArgs.Empty);
                ((TextBox)Get(form, "textBoxState")).Text = "TEST TWO";
                Call(form, "buttonSave_Click", null, EventArgs.Empty);
                Assert.Equal("Record saved to database", boxes.Shown.Last());
                ((TextBox)Get(form, "textBoxState")).Text = "TEST ONE";
                // Delete takes the district and state shown, so only the TEST ONE record goes.
                Call(form, "buttonDelete_Click", null, EventArgs.Empty);
                Assert.Equal("Record deleted from database", boxes.Shown.Last());
                // Get then finds the TEST TWO record, with its saved degree.
                Call(form, "buttonGetData_Click", null, EventArgs.Empty);
                Assert.Equal("TEST TWO", ((TextBox)Get(form, "textBoxState")).Text);
                Assert.Equal("9", ((TextBox)Get(form, "textBoxLatDeg")).Text);
                // Removes the last record the test added.
                Call(form, "buttonDelete_Click", null, EventArgs.Empty);
                Assert.Equal("Record deleted from database", boxes.Shown.Last());
            }
        }
    }
}

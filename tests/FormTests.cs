/*
 * Drives the real forms against a loaded engine. ShowMainForm sets Global.App and a fresh
 * Preferences before the window is shown, because the form's Load handler reads both. The first
 * test checks the list's columns, widths and rows, and that resizing a column reaches the
 * preferences. The second opens the Preferences dialog three times through OpenPreferences to
 * check which controls are enabled, that OK stores the values, that Cancel discards edits, and
 * what Defaults does.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using OBTARIX.DupeGuru.Base;
using Xunit;

namespace dupeGuru.Tests
{
    public class FormTests
    {
        static T Find<T>(Control parent, string name) where T : class
        {
            // Searches all nested controls and takes the first match. If nothing matches, the
            // indexer throws.
            return parent.Controls.Find(name, true)[0] as T;
        }

        static MainForm ShowMainForm()
        {
            string appdata;
            Global.App = Engine.LoadedApp(out appdata);
            Global.pref = new Preferences();
            var form = new MainForm();
            // Show raises Load, which fills the list, before it returns.
            form.Show();
            return form;
        }

        [Fact]
        public void MainFormListsTheResultsAtThePreferenceWidthsAndKeepsAWidthChange()
        {
            using (var form = ShowMainForm())
            {
                var list = Find<ListView>(form, "lvResults");
                Assert.Equal(Global.App.ColumnNames, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal(new[] { 200, 280, 75, 100, 100, 100, 60 }, list.Columns.Cast<ColumnHeader>().Select(c => c.Width));
                // Rows are matched by file name plus folder, in order.
                Assert.Equal(Global.App.Rows.Select(r => r[0] + r[1]),
                    list.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + i.SubItems[1].Text));

                // Setting Width raises ColumnWidthChanged, whose handler copies 150 into
                // Global.pref.
                list.Columns[1].Width = 150;
                Assert.Equal(150, Global.pref.ColumnWidths[1]);
            }
        }

        /// <summary>
        /// Clicks the window's Preferences button and, once the dialog is up, hands it to answer.
        /// </summary>
        static void OpenPreferences(MainForm form, Action<PreferencesForm> answer)
        {
            // PerformClick below blocks inside ShowDialog's modal loop. This timer ticks within
            // that loop every 50 ms until the dialog is visible, then stops and hands the dialog
            // over.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.OfType<PreferencesForm>().FirstOrDefault();
                if (dialog == null || !dialog.Visible)
                    return;
                timer.Stop();
                // answer has to close the dialog, for example by clicking OK or Cancel; otherwise
                // PerformClick never returns.
                answer(dialog);
            };
            timer.Start();
            var toolStrip = Find<ToolStrip>(form, "tsMain");
            toolStrip.Items["tsbPreferences"].PerformClick();
            // Reached only after the dialog has closed.
            timer.Dispose();
        }

        [Fact]
        public void PreferencesDialogShowsAndStoresThePreferencesOnOkOnly()
        {
            using (var form = ShowMainForm())
            {
                OpenPreferences(form, dialog =>
                {
                    var scanType = Find<ComboBox>(dialog, "cbScanType");
                    // Index 1 is the scan type a fresh Preferences starts with. In that mode the
                    // hardness slider and word weighting are off, and choosing index 0 turns on
                    // the hardness slider and similar-word matching.
                    Assert.Equal(1, scanType.SelectedIndex);
                    Assert.False(Find<TrackBar>(dialog, "tbFilterHardness").Enabled);
                    Assert.False(Find<CheckBox>(dialog, "cbWordWeighting").Enabled);
                    scanType.SelectedIndex = 0;
                    Assert.True(Find<TrackBar>(dialog, "tbFilterHardness").Enabled);
                    Assert.True(Find<CheckBox>(dialog, "cbMatchSimilarWords").Enabled);
                    Find<TrackBar>(dialog, "tbFilterHardness").Value = 55;
                    Find<ComboBox>(dialog, "cbCopyMove").SelectedIndex = 1;
                    Find<CheckBox>(dialog, "cbMixFileKinds").Checked = true;
                    Find<CheckBox>(dialog, "cbIgnoreSmallFiles").Checked = false;
                    Find<NumericUpDown>(dialog, "nudSmallFileThreshold").Value = 12;
                    Find<Button>(dialog, "btnOk").PerformClick();
                });
                // After OK, every edited control is reflected in Global.pref.
                Assert.Equal(ScanType.FileName, Global.pref.ScanType);
                Assert.Equal(55, Global.pref.FilterHardness);
                Assert.Equal(1, Global.pref.CopyMove);
                Assert.True(Global.pref.MixFileKind);
                Assert.False(Global.pref.IgnoreSmallFiles);
                Assert.Equal(12, Global.pref.SmallFileThreshold);

                OpenPreferences(form, dialog =>
                {
                    // The label shows the stored hardness, 55.
                    Assert.Equal("55", Find<Label>(dialog, "lblFilterHardness").Text);
                    Assert.True(Find<CheckBox>(dialog, "cbMixFileKinds").Checked);
                    Find<CheckBox>(dialog, "cbMixFileKinds").Checked = false;
                    Find<Button>(dialog, "btnCancel").PerformClick();
                });
                // Cancel discards the unchecked box, so the stored value stays true.
                Assert.True(Global.pref.MixFileKind);

                OpenPreferences(form, dialog =>
                {
                    Find<Button>(dialog, "btnDefaults").PerformClick();
                    Assert.Equal(1, Find<ComboBox>(dialog, "cbScanType").SelectedIndex);
                    Assert.Equal("80", Find<Label>(dialog, "lblFilterHardness").Text);
                    Assert.False(Find<CheckBox>(dialog, "cbMixFileKinds").Checked);
                    Find<Button>(dialog, "btnCancel").PerformClick();
                });
                // Defaults followed by Cancel still leaves the default scan type and an unchecked
                // mix-kinds value in Global.pref. So the test expects the Defaults button to reset
                // the stored preferences at once.
                Assert.Equal(ScanType.Contents, Global.pref.ScanType);
                Assert.False(Global.pref.MixFileKind);
            }
        }
    }
}

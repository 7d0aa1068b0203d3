/*
 * Modal preferences dialog that mirrors Global.pref: LoadPreferences copies the shared settings
 * into the controls and SavePreferences copies them back. Clicking OK only sets DialogResult.OK
 * and closes the form. Cancel works through the button's DialogResult. Neither button writes
 * anything, so SavePreferences has to be called separately. Defaults, by contrast, resets
 * Global.pref itself at once and then reloads the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using dupeGuru;
using OBTARIX.DupeGuru.Base;

namespace dupeGuru
{
    public class PreferencesForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cbScanType;
        private System.Windows.Forms.TrackBar tbFilterHardness;
        private System.Windows.Forms.Label lblFilterHardness;
        private System.Windows.Forms.CheckBox cbWordWeighting;
        private System.Windows.Forms.CheckBox cbMatchSimilarWords;
        private System.Windows.Forms.CheckBox cbMixFileKinds;
        private System.Windows.Forms.ComboBox cbCopyMove;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnDefaults;
        private System.Windows.Forms.CheckBox cbUseRegexpFilter;
        private System.Windows.Forms.CheckBox cbDeleteEmptyFolders;
        private System.Windows.Forms.CheckBox cbIgnoreSmallFiles;
        private System.Windows.Forms.NumericUpDown nudSmallFileThreshold;

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbScanType = new System.Windows.Forms.ComboBox();
            this.tbFilterHardness = new System.Windows.Forms.TrackBar();
            this.lblFilterHardness = new System.Windows.Forms.Label();
            this.cbWordWeighting = new System.Windows.Forms.CheckBox();
            this.cbMatchSimilarWords = new System.Windows.Forms.CheckBox();
            this.cbMixFileKinds = new System.Windows.Forms.CheckBox();
            this.cbCopyMove = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnDefaults = new System.Windows.Forms.Button();
            this.cbUseRegexpFilter = new System.Windows.Forms.CheckBox();
            this.cbDeleteEmptyFolders = new System.Windows.Forms.CheckBox();
            this.cbIgnoreSmallFiles = new System.Windows.Forms.CheckBox();
            this.nudSmallFileThreshold = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbFilterHardness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSmallFileThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(62, 13);
            label1.TabIndex = 6;
            label1.Text = "Scan Type:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 50);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(77, 13);
            label2.TabIndex = 7;
            label2.Text = "Filter Hardness";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(98, 81);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(64, 13);
            label3.TabIndex = 9;
            label3.Text = "More results";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(183, 81);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(62, 13);
            label4.TabIndex = 10;
            label4.Text = "Less results";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(12, 111);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(85, 13);
            label5.TabIndex = 11;
            label5.Text = "Copy and Move:";
            // 
            // cbScanType
            // 
            this.cbScanType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScanType.FormattingEnabled = true;
            this.cbScanType.Items.AddRange(new object[] {
            "Filename",
            "Content"});
            this.cbScanType.Location = new System.Drawing.Point(97, 15);
            this.cbScanType.Name = "cbScanType";
            this.cbScanType.Size = new System.Drawing.Size(149, 21);
            this.cbScanType.TabIndex = 0;
            this.cbScanType.SelectedIndexChanged += new System.EventHandler(this.cbScanType_SelectedIndexChanged);
            // 
            // tbFilterHardness
            // 
            this.tbFilterHardness.LargeChange = 10;
            this.tbFilterHardness.Location = new System.Drawing.Point(97, 50);
            this.tbFilterHardness.Maximum = 100;
            this.tbFilterHardness.Minimum = 1;
            this.tbFilterHardness.Name = "tbFilterHardness";
            this.tbFilterHardness.Size = new System.Drawing.Size(149, 45);
            this.tbFilterHardness.SmallChange = 5;
            this.tbFilterHardness.TabIndex = 1;
            this.tbFilterHardness.TickFrequency = 25;
            this.tbFilterHardness.Value = 80;
            this.tbFilterHardness.Scroll += new System.EventHandler(this.tbFilterHardness_Scroll);
            // 
            // lblFilterHardness
            // 
            this.lblFilterHardness.AutoSize = true;
            this.lblFilterHardness.Location = new System.Drawing.Point(250, 50);
            this.lblFilterHardness.Name = "lblFilterHardness";
            this.lblFilterHardness.Size = new System.Drawing.Size(19, 13);
            this.lblFilterHardness.TabIndex = 8;
            this.lblFilterHardness.Text = "80";
            // 
            // cbWordWeighting
            // 
            this.cbWordWeighting.AutoSize = true;
            this.cbWordWeighting.Location = new System.Drawing.Point(15, 139);
            this.cbWordWeighting.Name = "cbWordWeighting";
            this.cbWordWeighting.Size = new System.Drawing.Size(100, 17);
            this.cbWordWeighting.TabIndex = 3;
            this.cbWordWeighting.Text = "Word weighting";
            this.cbWordWeighting.UseVisualStyleBackColor = true;
            // 
            // cbMatchSimilarWords
            // 
            this.cbMatchSimilarWords.AutoSize = true;
            this.cbMatchSimilarWords.Location = new System.Drawing.Point(15, 162);
            this.cbMatchSimilarWords.Name = "cbMatchSimilarWords";
            this.cbMatchSimilarWords.Size = new System.Drawing.Size(118, 17);
            this.cbMatchSimilarWords.TabIndex = 4;
            this.cbMatchSimilarWords.Text = "Match similar words";
            this.cbMatchSimilarWords.UseVisualStyleBackColor = true;
            // 
            // cbMixFileKinds
            // 
            this.cbMixFileKinds.AutoSize = true;
            this.cbMixFileKinds.Location = new System.Drawing.Point(15, 185);
            this.cbMixFileKinds.Name = "cbMixFileKinds";
            this.cbMixFileKinds.Size = new System.Drawing.Size(86, 17);
            this.cbMixFileKinds.TabIndex = 5;
            this.cbMixFileKinds.Text = "Mix file kinds";
            this.cbMixFileKinds.UseVisualStyleBackColor = true;
            // 
            // cbCopyMove
            // 
            this.cbCopyMove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCopyMove.FormattingEnabled = true;
            this.cbCopyMove.Items.AddRange(new object[] {
            "Right in destination",
            "Recreate relative path",
            "Recreate absolute path"});
            this.cbCopyMove.Location = new System.Drawing.Point(97, 108);
            this.cbCopyMove.Name = "cbCopyMove";
            this.cbCopyMove.Size = new System.Drawing.Size(149, 21);
            this.cbCopyMove.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(211, 281);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(130, 281);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnDefaults
            // 
            this.btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefaults.Location = new System.Drawing.Point(36, 281);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(75, 23);
            this.btnDefaults.TabIndex = 8;
            this.btnDefaults.Text = "Defaults";
            this.btnDefaults.UseVisualStyleBackColor = true;
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            // 
            // cbUseRegexpFilter
            // 
            this.cbUseRegexpFilter.AutoSize = true;
            this.cbUseRegexpFilter.Location = new System.Drawing.Point(15, 208);
            this.cbUseRegexpFilter.Name = "cbUseRegexpFilter";
            this.cbUseRegexpFilter.Size = new System.Drawing.Size(203, 17);
            this.cbUseRegexpFilter.TabIndex = 6;
            this.cbUseRegexpFilter.Text = "Use regular expressions when filtering";
            this.cbUseRegexpFilter.UseVisualStyleBackColor = true;
            // 
            // cbDeleteEmptyFolders
            // 
            this.cbDeleteEmptyFolders.AutoSize = true;
            this.cbDeleteEmptyFolders.Location = new System.Drawing.Point(15, 231);
            this.cbDeleteEmptyFolders.Name = "cbDeleteEmptyFolders";
            this.cbDeleteEmptyFolders.Size = new System.Drawing.Size(228, 17);
            this.cbDeleteEmptyFolders.TabIndex = 7;
            this.cbDeleteEmptyFolders.Text = "Remove empty folders after delete or move";
            this.cbDeleteEmptyFolders.UseVisualStyleBackColor = true;
            // 
            // cbIgnoreSmallFiles
            // 
            this.cbIgnoreSmallFiles.AutoSize = true;
            this.cbIgnoreSmallFiles.Location = new System.Drawing.Point(15, 254);
            this.cbIgnoreSmallFiles.Name = "cbIgnoreSmallFiles";
            this.cbIgnoreSmallFiles.Size = new System.Drawing.Size(136, 17);
            this.cbIgnoreSmallFiles.TabIndex = 12;
            this.cbIgnoreSmallFiles.Text = "Ignore files smaller than";
            this.cbIgnoreSmallFiles.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(208, 255);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(21, 13);
            label6.TabIndex = 14;
            label6.Text = "KB";
            // 
            // nudSmallFileThreshold
            // 
            this.nudSmallFileThreshold.Location = new System.Drawing.Point(149, 253);
            this.nudSmallFileThreshold.Name = "nudSmallFileThreshold";
            this.nudSmallFileThreshold.Size = new System.Drawing.Size(56, 20);
            this.nudSmallFileThreshold.TabIndex = 15;
            this.nudSmallFileThreshold.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // PreferencesForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(298, 316);
            this.Controls.Add(this.nudSmallFileThreshold);
            this.Controls.Add(label6);
            this.Controls.Add(this.cbIgnoreSmallFiles);
            this.Controls.Add(this.cbUseRegexpFilter);
            this.Controls.Add(this.cbDeleteEmptyFolders);
            this.Controls.Add(this.btnDefaults);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbCopyMove);
            this.Controls.Add(label5);
            this.Controls.Add(this.cbMixFileKinds);
            this.Controls.Add(this.cbMatchSimilarWords);
            this.Controls.Add(this.cbWordWeighting);
            this.Controls.Add(this.lblFilterHardness);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(this.tbFilterHardness);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(this.cbScanType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Preferences";
            ((System.ComponentModel.ISupportInitialize)(this.tbFilterHardness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSmallFileThreshold)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        
        public PreferencesForm()
        {
            InitializeComponent();
        }

        private void tbFilterHardness_Scroll(object sender, EventArgs e)
        {
            // TrackBar raises Scroll only for user input, so LoadPreferences calls this directly
            // to refresh the label.
            lblFilterHardness.Text = tbFilterHardness.Value.ToString();
        }

        public void LoadPreferences()
        {
            // Index 0 is "Filename" and 1 is "Content", matching the item order. Setting
            // SelectedIndex raises SelectedIndexChanged, which enables or disables the
            // filename-only controls.
            this.cbScanType.SelectedIndex = Global.pref.ScanType == ScanType.FileName ? 0 : 1;
            // The value must lie within the trackbar's 1 to 100 range, or the setter throws
            // ArgumentOutOfRangeException.
            this.tbFilterHardness.Value = Global.pref.FilterHardness;
            tbFilterHardness_Scroll(null, null);
            // Stored as the raw index into the three copy and move choices, so it must be 0, 1 or
            // 2.
            this.cbCopyMove.SelectedIndex = Global.pref.CopyMove;
            this.cbWordWeighting.Checked = Global.pref.WordWeighting;
            this.cbMatchSimilarWords.Checked = Global.pref.MatchSimilarWords;
            this.cbMixFileKinds.Checked = Global.pref.MixFileKind;
            this.cbUseRegexpFilter.Checked = Global.pref.UseRegexpFilter;
            this.cbDeleteEmptyFolders.Checked = Global.pref.DeleteEmptyFolders;
            cbIgnoreSmallFiles.Checked = Global.pref.IgnoreSmallFiles;
            // The control keeps its default 0 to 100 range, so a stored threshold of, for example,
            // 150 throws ArgumentOutOfRangeException.
            nudSmallFileThreshold.Value = Global.pref.SmallFileThreshold;
        }

        public void SavePreferences()
        {
            // Any index other than 0, including -1 when nothing is selected, maps to Contents.
            Global.pref.ScanType = this.cbScanType.SelectedIndex == 0 ? ScanType.FileName : ScanType.Contents;
            Global.pref.FilterHardness = this.tbFilterHardness.Value;
            Global.pref.CopyMove = this.cbCopyMove.SelectedIndex;
            Global.pref.WordWeighting = this.cbWordWeighting.Checked;
            Global.pref.MatchSimilarWords = this.cbMatchSimilarWords.Checked;
            Global.pref.MixFileKind = this.cbMixFileKinds.Checked;
            Global.pref.UseRegexpFilter = this.cbUseRegexpFilter.Checked;
            Global.pref.DeleteEmptyFolders = this.cbDeleteEmptyFolders.Checked;
            Global.pref.IgnoreSmallFiles = cbIgnoreSmallFiles.Checked;
            // Casting the decimal to int drops any fractional part, so 5.0 becomes 5.
            Global.pref.SmallFileThreshold = (int)nudSmallFileThreshold.Value;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnDefaults_Click(object sender, EventArgs e)
        {
            // This changes Global.pref immediately, not just the controls, so cancelling
            // afterwards keeps the defaults.
            Global.pref.ResetToDefault();
            LoadPreferences();
        }

        private void cbScanType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the Filename scan (index 0) enables the hardness, similar-word and
            // word-weighting controls; Content greys them out.
            bool enabled = cbScanType.SelectedIndex == 0;
            tbFilterHardness.Enabled = enabled;
            cbMatchSimilarWords.Enabled = enabled;
            cbWordWeighting.Enabled = enabled;
        }
    }
}

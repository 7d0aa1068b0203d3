/*
 * On load, the main window builds one list column for each column name the engine reports, using
 * the width stored at the same index in Global.pref.ColumnWidths. It then adds every result row.
 * Each later width change is written back into that array, and the toolbar button runs the
 * Preferences dialog.
 */
using System;
using System.Windows.Forms;

namespace dupeGuru
{
    /// <summary>
    /// Lists the loaded results, one row a file, and opens the Preferences dialog. Column widths
    /// are read from and written back to Global.pref.
    /// </summary>
    public class MainForm : Form
    {
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbPreferences;
        private System.Windows.Forms.ListView lvResults;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbPreferences = new System.Windows.Forms.ToolStripButton();
            this.lvResults = new System.Windows.Forms.ListView();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPreferences});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(920, 25);
            this.tsMain.TabIndex = 0;
            // 
            // tsbPreferences
            // 
            this.tsbPreferences.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbPreferences.Name = "tsbPreferences";
            this.tsbPreferences.Size = new System.Drawing.Size(72, 22);
            this.tsbPreferences.Text = "Preferences";
            this.tsbPreferences.Click += new System.EventHandler(this.tsbPreferences_Click);
            // 
            // lvResults
            // 
            this.lvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvResults.FullRowSelect = true;
            this.lvResults.Location = new System.Drawing.Point(0, 25);
            this.lvResults.Name = "lvResults";
            this.lvResults.Size = new System.Drawing.Size(920, 435);
            this.lvResults.TabIndex = 1;
            this.lvResults.UseCompatibleStateImageBehavior = false;
            this.lvResults.View = System.Windows.Forms.View.Details;
            this.lvResults.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvResults_ColumnWidthChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 460);
            this.Controls.Add(this.lvResults);
            this.Controls.Add(this.tsMain);
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public MainForm()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Column i takes Global.pref.ColumnWidths[i], so that array needs at least as many
            // entries as there are names.
            string[] names = Global.App.ColumnNames;
            for (int i = 0; i < names.Length; i++)
                lvResults.Columns.Add(names[i], Global.pref.ColumnWidths[i]);
            foreach (string[] row in Global.App.Rows)
                lvResults.Items.Add(new ListViewItem(row));
        }

        /// <summary>
        /// Keeps the stored width in step with the user's resizing. The change lives only in memory
        /// until the preferences are saved.
        /// </summary>
        private void lvResults_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            Global.pref.ColumnWidths[e.ColumnIndex] = lvResults.Columns[e.ColumnIndex].Width;
        }

        private void tsbPreferences_Click(object sender, EventArgs e)
        {
            using (PreferencesForm form = new PreferencesForm())
            {
                // The dialog is filled before it is shown, and its values are stored only when it
                // closes with OK.
                form.LoadPreferences();
                if (form.ShowDialog(this) == DialogResult.OK)
                    form.SavePreferences();
            }
        }
    }
}

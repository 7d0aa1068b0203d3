/*
 * Runs a piece of work on a background thread behind a small modal window that shows a message,
 * and blocks the caller until the work ends. ShowProgressDialog builds the dialog and shows it
 * modally. Once the window appears, the Shown handler starts the thread, and when the work returns
 * the thread sends Close back to the UI thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace OBTARIX.DupeGuru.Base
{
    public delegate void Work();

    /// <summary>
    /// A modal dialog that shows a text while its work runs on another thread, and closes itself
    /// when the work ends.
    /// </summary>
    public class ProgressDialog : Form
    {
        private System.Windows.Forms.Label lblText;
        private Work _work;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Name = "lblText";
            this.lblText.TabIndex = 0;
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 60);
            this.ControlBox = false;
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.ProgressDialog_Shown);
            this.ResumeLayout(false);

        }
        #endregion

        private ProgressDialog(string text, Work work)
        {
            InitializeComponent();
            this.Text = Application.ProductName;
            lblText.Text = text;
            _work = work;
        }

        private void ProgressDialog_Shown(object sender, EventArgs e)
        {
            // The thread starts on Shown rather than in the constructor, so the window already
            // exists when Close is invoked. BeginInvoke is used because Close has to run on the UI
            // thread, not on this worker.
            new Thread(delegate()
            {
                _work();
                this.BeginInvoke(new MethodInvoker(this.Close));
            }).Start();
        }

        /// <summary>
        /// Returns only after the dialog has closed, which is after work has returned.
        /// </summary>
        public static void ShowProgressDialog(string text, Work work)
        {
            using (ProgressDialog dialog = new ProgressDialog(text, work))
            {
                dialog.ShowDialog();
            }
        }
    }
}

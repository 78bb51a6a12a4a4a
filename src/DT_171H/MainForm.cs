/*
 * Opens the Datalogger child window inside an MDI container and passes the File menu on to it:
 * Open sets its OpenOrSave to 0 and Save sets it to 1. A meter file path handed to the constructor
 * is opened once the main window is first shown.
 */
using System;
using System.Windows.Forms;

namespace DT_171H
{
    /// <summary>
    /// The main window: an MDI container holding the Datalogger window, with File → Open and Save.
    /// </summary>
    public class MainForm : Form
    {
        private RealTimeForm realTimeForm;
        private string meterFile;

        /// <summary>
        /// The child gets MdiParent before Show, so it opens inside this container instead of as a
        /// separate window.
        /// </summary>
        public MainForm(string meterFile)
        {
            InitializeComponent();
            this.meterFile = meterFile;
            realTimeForm = new RealTimeForm();
            realTimeForm.MdiParent = this;
            realTimeForm.Show();
        }

        /// <summary>
        /// Opening waits for Shown, which fires after the main and child windows are first
        /// displayed; a null path skips it.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            if (meterFile != null)
            {
                realTimeForm.StartRunOpenFile(meterFile);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            realTimeForm.OpenOrSave = 0;
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            realTimeForm.OpenOrSave = 1;
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "Datalogger";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

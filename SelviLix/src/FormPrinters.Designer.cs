using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Printing;

namespace SelviLix
{
	public partial class FormPrinters
	{
		private IContainer components;

		private Button buttonRefresh;

		private Panel panelTop;

		private Label labelWorkingDir;

		private TextBox textBoxPrinterLocation;

		private Label labelParameters;

		private TextBox textBoxShare;

		private Label labelApplicaitonName;

		private TextBox textBoxPrintQueue;

		private Label labelTaskname;

		private TextBox textBoxPrintServer;

		private PictureBox pictureBox;

		private Panel panel1;

		private Label labelStatus;

		private TextBox textBoxStatus;

		private ErrorProvider errorProvider;

		private Button buttonResume;

		private Panel panel4;

		private Label labelQueue;

		private ListBox listBoxQueue;

		private ContextMenuStrip contextMenuStrip;

		private ToolStripMenuItem cancelToolStripMenuItem;

		private ToolStripMenuItem pauseJobToolStripMenuItem;

		private ToolStripMenuItem restartJobToolStripMenuItem;

		private ToolStripMenuItem resumeToolStripMenuItem;

		private Button buttonPause;

		private Button buttonPurge;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			buttonRefresh = new Button();
			panelTop = new Panel();
			labelWorkingDir = new Label();
			textBoxPrinterLocation = new TextBox();
			labelParameters = new Label();
			textBoxShare = new TextBox();
			labelApplicaitonName = new Label();
			textBoxPrintQueue = new TextBox();
			labelTaskname = new Label();
			textBoxPrintServer = new TextBox();
			pictureBox = new PictureBox();
			panel1 = new Panel();
			labelStatus = new Label();
			textBoxStatus = new TextBox();
			errorProvider = new ErrorProvider(components);
			buttonResume = new Button();
			panel4 = new Panel();
			listBoxQueue = new ListBox();
			contextMenuStrip = new ContextMenuStrip(components);
			cancelToolStripMenuItem = new ToolStripMenuItem();
			pauseJobToolStripMenuItem = new ToolStripMenuItem();
			restartJobToolStripMenuItem = new ToolStripMenuItem();
			resumeToolStripMenuItem = new ToolStripMenuItem();
			labelQueue = new Label();
			buttonPause = new Button();
			buttonPurge = new Button();
			panelTop.SuspendLayout();
			((ISupportInitialize)pictureBox).BeginInit();
			panel1.SuspendLayout();
			((ISupportInitialize)errorProvider).BeginInit();
			panel4.SuspendLayout();
			contextMenuStrip.SuspendLayout();
			SuspendLayout();
			// 
			// buttonRefresh
			// 
			buttonRefresh.Location = new System.Drawing.Point(134, 457);
			buttonRefresh.Name = "buttonRefresh";
			buttonRefresh.Size = new System.Drawing.Size(75, 23);
			buttonRefresh.TabIndex = 0;
			buttonRefresh.Text = "Refresh";
			buttonRefresh.UseVisualStyleBackColor = true;
			buttonRefresh.Click += new System.EventHandler(this.button1_Click);
			// 
			// panelTop
			// 
			panelTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panelTop.Controls.Add(labelWorkingDir);
			panelTop.Controls.Add(textBoxPrinterLocation);
			panelTop.Controls.Add(labelParameters);
			panelTop.Controls.Add(textBoxShare);
			panelTop.Controls.Add(labelApplicaitonName);
			panelTop.Controls.Add(textBoxPrintQueue);
			panelTop.Controls.Add(labelTaskname);
			panelTop.Controls.Add(textBoxPrintServer);
			panelTop.Location = new System.Drawing.Point(24, 59);
			panelTop.Name = "panelTop";
			panelTop.Size = new System.Drawing.Size(556, 120);
			panelTop.TabIndex = 2;
			// 
			// labelWorkingDir
			// 
			labelWorkingDir.AutoSize = true;
			labelWorkingDir.Location = new System.Drawing.Point(17, 94);
			labelWorkingDir.Name = "labelWorkingDir";
			labelWorkingDir.Size = new System.Drawing.Size(78, 13);
			labelWorkingDir.TabIndex = 7;
			labelWorkingDir.Text = "PrinterLocation";
			// 
			// textBoxPrinterLocation
			// 
			textBoxPrinterLocation.Location = new System.Drawing.Point(108, 91);
			textBoxPrinterLocation.Name = "textBoxPrinterLocation";
			textBoxPrinterLocation.ReadOnly = true;
			textBoxPrinterLocation.Size = new System.Drawing.Size(421, 20);
			textBoxPrinterLocation.TabIndex = 6;
			// 
			// labelParameters
			// 
			labelParameters.AutoSize = true;
			labelParameters.Location = new System.Drawing.Point(37, 70);
			labelParameters.Name = "labelParameters";
			labelParameters.Size = new System.Drawing.Size(65, 13);
			labelParameters.TabIndex = 5;
			labelParameters.Text = "PrinterShare";
			// 
			// textBoxShare
			// 
			textBoxShare.Location = new System.Drawing.Point(108, 67);
			textBoxShare.Name = "textBoxShare";
			textBoxShare.ReadOnly = true;
			textBoxShare.Size = new System.Drawing.Size(421, 20);
			textBoxShare.TabIndex = 4;
			// 
			// labelApplicaitonName
			// 
			labelApplicaitonName.AutoSize = true;
			labelApplicaitonName.Location = new System.Drawing.Point(35, 43);
			labelApplicaitonName.Name = "labelApplicaitonName";
			labelApplicaitonName.Size = new System.Drawing.Size(60, 13);
			labelApplicaitonName.TabIndex = 3;
			labelApplicaitonName.Text = "PrintQueue";
			// 
			// textBoxPrintQueue
			// 
			textBoxPrintQueue.Location = new System.Drawing.Point(108, 40);
			textBoxPrintQueue.Name = "textBoxPrintQueue";
			textBoxPrintQueue.ReadOnly = true;
			textBoxPrintQueue.Size = new System.Drawing.Size(421, 20);
			textBoxPrintQueue.TabIndex = 2;
			// 
			// labelTaskname
			// 
			labelTaskname.AutoSize = true;
			labelTaskname.Location = new System.Drawing.Point(36, 13);
			labelTaskname.Name = "labelTaskname";
			labelTaskname.Size = new System.Drawing.Size(59, 13);
			labelTaskname.TabIndex = 1;
			labelTaskname.Text = "PrintServer";
			// 
			// textBoxPrintServer
			// 
			textBoxPrintServer.Location = new System.Drawing.Point(108, 10);
			textBoxPrintServer.Name = "textBoxPrintServer";
			textBoxPrintServer.ReadOnly = true;
			textBoxPrintServer.Size = new System.Drawing.Size(421, 20);
			textBoxPrintServer.TabIndex = 0;
			// 
			// pictureBox
			// 
			pictureBox.Image = SelviLix.Properties.Resources.printservers;
			pictureBox.Location = new System.Drawing.Point(13, 13);
			pictureBox.Name = "pictureBox";
			pictureBox.Size = new System.Drawing.Size(53, 40);
			pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			pictureBox.TabIndex = 3;
			pictureBox.TabStop = false;
			// 
			// panel1
			// 
			panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel1.Controls.Add(labelStatus);
			panel1.Controls.Add(textBoxStatus);
			panel1.Location = new System.Drawing.Point(24, 209);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(556, 52);
			panel1.TabIndex = 4;
			// 
			// labelStatus
			// 
			labelStatus.AutoSize = true;
			labelStatus.Location = new System.Drawing.Point(36, 13);
			labelStatus.Name = "labelStatus";
			labelStatus.Size = new System.Drawing.Size(37, 13);
			labelStatus.TabIndex = 1;
			labelStatus.Text = "Status";
			// 
			// textBoxStatus
			// 
			textBoxStatus.Location = new System.Drawing.Point(108, 10);
			textBoxStatus.Name = "textBoxStatus";
			textBoxStatus.ReadOnly = true;
			textBoxStatus.Size = new System.Drawing.Size(421, 20);
			textBoxStatus.TabIndex = 0;
			// 
			// errorProvider
			// 
			errorProvider.ContainerControl = this;
			// 
			// buttonResume
			// 
			buttonResume.Location = new System.Drawing.Point(411, 457);
			buttonResume.Name = "buttonResume";
			buttonResume.Size = new System.Drawing.Size(75, 23);
			buttonResume.TabIndex = 5;
			buttonResume.Text = "Resume";
			buttonResume.UseVisualStyleBackColor = true;
			buttonResume.Click += new System.EventHandler(buttonResetPrinter_Click);
			// 
			// panel4
			// 
			panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel4.Controls.Add(listBoxQueue);
			panel4.Controls.Add(labelQueue);
			panel4.Location = new System.Drawing.Point(24, 282);
			panel4.Name = "panel4";
			panel4.Size = new System.Drawing.Size(556, 148);
			panel4.TabIndex = 6;
			// 
			// listBoxQueue
			// 
			listBoxQueue.BackColor = System.Drawing.SystemColors.Control;
			listBoxQueue.ContextMenuStrip = contextMenuStrip;
			listBoxQueue.FormattingEnabled = true;
			listBoxQueue.HorizontalScrollbar = true;
			listBoxQueue.Location = new System.Drawing.Point(108, 19);
			listBoxQueue.Name = "listBoxQueue";
			listBoxQueue.Size = new System.Drawing.Size(421, 121);
			listBoxQueue.TabIndex = 4;
			// 
			// contextMenuStrip
			// 
			contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            cancelToolStripMenuItem,
            pauseJobToolStripMenuItem,
            restartJobToolStripMenuItem,
            resumeToolStripMenuItem});
			contextMenuStrip.Name = "contextMenuStrip";
			contextMenuStrip.Size = new System.Drawing.Size(140, 92);
			contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
			// 
			// cancelToolStripMenuItem
			// 
			cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
			cancelToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
			cancelToolStripMenuItem.Text = "Cancel job";
			cancelToolStripMenuItem.Click += new System.EventHandler(this.cancelToolStripMenuItem_Click);
			// 
			// pauseJobToolStripMenuItem
			// 
			pauseJobToolStripMenuItem.Name = "pauseJobToolStripMenuItem";
			pauseJobToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
			pauseJobToolStripMenuItem.Text = "Pause job";
			pauseJobToolStripMenuItem.Click += new System.EventHandler(this.pauseJobToolStripMenuItem_Click);
			// 
			// restartJobToolStripMenuItem
			// 
			restartJobToolStripMenuItem.Name = "restartJobToolStripMenuItem";
			restartJobToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
			restartJobToolStripMenuItem.Text = "Restart job";
			restartJobToolStripMenuItem.Click += new System.EventHandler(this.restartJobToolStripMenuItem_Click);
			// 
			// resumeToolStripMenuItem
			// 
			resumeToolStripMenuItem.Name = "resumeToolStripMenuItem";
			resumeToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
			resumeToolStripMenuItem.Text = "Resume";
			resumeToolStripMenuItem.Click += new System.EventHandler(this.resumeToolStripMenuItem_Click);
			// 
			// labelQueue
			// 
			labelQueue.AutoSize = true;
			labelQueue.Location = new System.Drawing.Point(30, 19);
			labelQueue.Name = "labelQueue";
			labelQueue.Size = new System.Drawing.Size(75, 13);
			labelQueue.TabIndex = 3;
			labelQueue.Text = "Jobs in Queue";
			// 
			// buttonPause
			// 
			buttonPause.Location = new System.Drawing.Point(505, 457);
			buttonPause.Name = "buttonPause";
			buttonPause.Size = new System.Drawing.Size(75, 23);
			buttonPause.TabIndex = 8;
			buttonPause.Text = "Pause";
			buttonPause.UseVisualStyleBackColor = true;
			buttonPause.Click += new System.EventHandler(buttonPause_Click);
			// 
			// buttonPurge
			// 
			buttonPurge.Location = new System.Drawing.Point(228, 457);
			buttonPurge.Name = "buttonPurge";
			buttonPurge.Size = new System.Drawing.Size(75, 23);
			buttonPurge.TabIndex = 9;
			buttonPurge.Text = "Purge";
			buttonPurge.UseVisualStyleBackColor = true;
			buttonPurge.Click += new System.EventHandler(buttonPurge_Click);
			// 
			// FormPrinters
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(605, 504);
			Controls.Add(buttonPurge);
			Controls.Add(buttonPause);
			Controls.Add(panel4);
			Controls.Add(panel1);
			Controls.Add(buttonResume);
			Controls.Add(pictureBox);
			Controls.Add(panelTop);
			Controls.Add(buttonRefresh);
			Name = "FormPrinters";
			Text = "CyvaTro Printers";
			Load += new System.EventHandler(FormPrinters_Load);
			panelTop.ResumeLayout(false);
			panelTop.PerformLayout();
			((ISupportInitialize)pictureBox).EndInit();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			((ISupportInitialize)errorProvider).EndInit();
			panel4.ResumeLayout(false);
			panel4.PerformLayout();
			contextMenuStrip.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();

		}
	}
}

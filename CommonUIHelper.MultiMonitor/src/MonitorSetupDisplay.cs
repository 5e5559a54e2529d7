/*
 * Shows the current monitor arrangement as a scaled picture that fills the control, and lets the
 * user pick monitors by left-clicking them. Refresh rebuilds the scaled layout from MonitorTools
 * at the picture box's current size, starts a new empty selection and redraws. It runs at
 * construction and on every resize, so resizing drops any selection. Clicks are hit-tested against
 * that scaled layout, the selection list is updated in single- or multi-select mode, and the
 * picture is redrawn with the selected monitors outlined in a lighter colour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonUIHelper.MultiMonitor
{
    public class MonitorSetupDisplay : UserControl
    {
        /// <summary>
        /// Monitors picked by clicking. The objects come from m_monitorSetup and are matched by
        /// reference, and Refresh replaces this list with a new one instead of clearing it.
        /// </summary>
        private System.Collections.Generic.List<MonitorTools.MyMonitor> m_selectedMons;
        /// <summary>
        /// Scaled layout in picture-box coordinates, rebuilt by Refresh; click positions are
        /// hit-tested against it, which only works because it was built at pbImage.Size.
        /// </summary>
        private MonitorTools.MonitorSetup m_monitorSetup;
        private bool m_multiSelect;
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;
        #region Windows Form Designer generated code
        public MonitorSetupDisplay()
        {
            InitializeComponent();
            Refresh();
        }

        public Image Image
        {
            get { return pbImage.Image; }
        }

        /// <summary>
        /// Returns the live list, which Refresh replaces. A reference kept by a caller stops
        /// tracking the control after a resize or refresh.
        /// </summary>
        public List<MonitorTools.MyMonitor> SelectedMonitors
        {
            get { return m_selectedMons; }
        }

        public bool MultiSelect
        {
            get { return m_multiSelect; }
            // Switching mode keeps the current selection; the next single-select click replaces
            // it.
            set
            {
                m_multiSelect = value;
            }
        }

        public override void Refresh()
        {
            m_selectedMons = new List<MonitorTools.MyMonitor>();
            m_monitorSetup = MonitorTools.GetMonitorSetup(pbImage.Size);
            // The image builder returns null when the picture box has zero width or height, so
            // Image can be null, for example while the control is collapsed.
            pbImage.Image = MonitorTools.GetMonitorSetupImage(m_monitorSetup);
            
            base.Refresh();
        }

        private void pbImage_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_monitorSetup == null)
                return;
            if (e.Button == MouseButtons.Left)
            {
                // Returns null when the click lands between or outside the scaled monitors, and
                // then nothing changes.
                MonitorTools.MyMonitor monitor = m_monitorSetup.GetMonitorFromPoint(e.Location);
                if (monitor != null)
                {
                    // In multi-select mode a click toggles the monitor; otherwise the click
                    // replaces the whole selection with this one monitor.
                    if (m_multiSelect)
                    {
                        if (m_selectedMons.Contains(monitor))
                        {
                            m_selectedMons.Remove(monitor);
                        }
                        else
                        {
                            m_selectedMons.Add(monitor);
                        }
                    }
                    else
                    {
                        m_selectedMons.Clear();
                        m_selectedMons.Add(monitor);
                    }
                    // Redraws the whole bitmap so the outline colours match the updated selection.
                    pbImage.Image = MonitorTools.GetMonitorSetupImage(m_monitorSetup, m_selectedMons);
                }
            }
        }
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
        private void InitializeComponent()
        {
            this.pbImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pbImage
            // 
            this.pbImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbImage.Location = new System.Drawing.Point(0, 0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(384, 149);
            this.pbImage.TabIndex = 1;
            this.pbImage.TabStop = false;
            this.pbImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbImage_MouseClick);
            // 
            // MonitorSetupDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbImage);
            this.Name = "MonitorSetupDisplay";
            this.Size = new System.Drawing.Size(384, 149);
            this.Resize += new System.EventHandler(this.MonitorSetupDisplay_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.PictureBox pbImage;
        
        /// <summary>
        /// Resizing rebuilds the layout at the new size, because the old scaled rectangles would no
        /// longer match click positions; the selection is cleared as a side effect.
        /// </summary>
        private void MonitorSetupDisplay_Resize(object sender, EventArgs e)
        {
            Refresh();
        }        
    }
}

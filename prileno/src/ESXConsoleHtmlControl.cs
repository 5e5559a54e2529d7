/*
 * Designer-side part of a control derived from ESXConsoleControlBase: the constructor creates a
 * component container and switches to font-based scaling, and Dispose releases that container,
 * when disposing, before the base cleanup runs.
 */
using System.Windows.Forms;

namespace prileno
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    internal class ESXConsoleHtmlControl : cysaNex.vVM.Frontend.ESXConsoleControlBase
    {
        private System.ComponentModel.IContainer components;

        public ESXConsoleHtmlControl()
        {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // Placed in finally so the base still disposes even if releasing the container
                // throws.
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}

/*
 * A DockManager whose panel factory always returns a CustomDockPanel, so every panel the manager
 * creates itself is of the custom type; both constructors only pass through to the base.
 */
using System.ComponentModel;
using DevExpress.XtraBars.Docking;

namespace CloudAdminCommon.Helper
{
    /// <summary>The dock manager of the desktop: its panels are CustomDockPanels.</summary>
    public class CustomDockManager : DockManager
    {
        public CustomDockManager()
        {
        }

        public CustomDockManager(IContainer container) : base(container)
        {
        }

        protected override DockPanel CreateDockPanel(DockingStyle dock, bool createControlContainer)
        {
            return new CustomDockPanel();
        }
    }
}

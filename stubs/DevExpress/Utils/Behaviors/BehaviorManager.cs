// Stands in for DevExpress.Utils.Behaviors.BehaviorManager (DevExpress WinForms): attaches behaviours to controls.
using System.ComponentModel;

namespace DevExpress.Utils.Behaviors
{
    /// <summary>
    /// The component designer code creates to hold control behaviours; the forms here attach none.
    /// </summary>
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager(IContainer container)
        {
            container.Add(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

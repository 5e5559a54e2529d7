/*
 * Wraps the list of accounts assigned to a connection, for display in the connection control.
 */
using System;
using System.Collections.Generic;

namespace PlugInBeyond.DataObjects
{
    public class BeyondConnectionProperties : ICloneable
    {
        public List<AccountInfo> Accounts { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is BeyondConnectionProperties))
            {
                return false;
            }
            else
            {
                BeyondConnectionProperties comp = (BeyondConnectionProperties)obj;
                // List<T>.Equals compares references, so two instances are equal only when they
                // hold the same list object, as an original and its Clone do; equal contents in
                // separate lists compare unequal.
                return this.Accounts.Equals(comp.Accounts);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public object Clone()
        {
            // The clone shares the Accounts list with the original.
            return this.MemberwiseClone();
        }
    }
}

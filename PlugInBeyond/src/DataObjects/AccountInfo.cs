/*
 * Names one account by numeric id and display name, as listed by the connection control and the
 * account selection dialog.
 */
using CommonHelper.Helper;

namespace PlugInBeyond.DataObjects
{
    public class AccountInfo
    {
        public int AccountId { get; set; }

        public string AccountName { get; set; }

        /// <summary>
        /// Equality uses AccountId alone, so (7, "admin") equals (7, "root"); GetHashCode returns
        /// the id to match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is AccountInfo))
            {
                return false;
            }
            else
            {
                AccountInfo comp = (AccountInfo)obj;
                return this.AccountId.Equals(comp.AccountId);
            }
        }

        public override int GetHashCode()
        {
            return this.AccountId;
        }
    }
}

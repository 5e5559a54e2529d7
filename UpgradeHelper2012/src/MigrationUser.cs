/*
 * Holds one user's Id, Name, Domain and Sid as public mutable fields, all set together by the
 * single constructor.
 */
using System;

namespace UpgradeHelper2012
{
    public class MigrationUser
    {
        public Guid Id = Guid.Empty;
        public string Name = string.Empty;
        public string Domain = string.Empty;
        public string Sid = string.Empty;

        //--------------------------------------------------------------------------------------------------------------------//

        public MigrationUser(Guid id, string name, string _domain, string sid)
        {
            // Arguments are stored as given, without checks, so a null argument replaces the
            // field's empty default.
            Id = id;
            Name = name;
            Domain = _domain;
            Sid = sid;
        }
    }
}

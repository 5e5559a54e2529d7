/*
 * Plain holder for an account's name, ID, description, user role and an untyped Tag. All five are
 * set together by the single constructor and can be changed later through setters.
 */
namespace prileno.cysaNex
{
    public class VERunAsAccount
    {
        private string _Name;
        private string _ID;
        private string _Description;
        private string _UserRole;
        private object _Tag;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string UserRole
        {
            get { return _UserRole; }
            set { _UserRole = value; }
        }
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Only constructor, so every instance is built with all five values. It assigns through
        /// the properties with no validation, so nulls are kept as given.
        /// </summary>
        public VERunAsAccount(string name, string id, string description, string userRole, object tag)
        {
            Name = name;
            ID = id;
            Description = description;
            UserRole = userRole;
            Tag = tag;
        }
    }
}

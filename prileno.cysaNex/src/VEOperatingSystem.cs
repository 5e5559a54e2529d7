/*
 * Plain holder for an operating system's name, ID, description and an untyped Tag for caller data.
 * Every property can be set freely, with no validation.
 */
namespace prileno.cysaNex
{
    public class VEOperatingSystem
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Typed as object, so callers must cast it back to whatever they stored.
        /// </summary>
        private object _Tag;
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Chains to the four-argument constructor with nulls, so every property is null until set.
        /// </summary>
        public VEOperatingSystem()
            : this(null, null, null, null)
        {
        }

        public VEOperatingSystem(string name, string id, string description, object tag)
        {
            Name = name;
            ID = id;
            Description = description;
            Tag = tag;
        }
    }
}

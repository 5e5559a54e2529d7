/*
 * Plain data classes for one exported vault item. Root holds the item's ids, type, name, notes,
 * favorite flag, collection ids and revision time. It owns a Login with username, password, TOTP
 * and a list of Uri entries, plus a list of name/value Field entries. Each class only stores
 * values and has no logic.
 */
using System;
using System.Collections.Generic;

namespace PlugInBitwarden.DataObjects
{
    public class Uri
    {
        public object match { get; set; }

        public string uri { get; set; }
    }

    public class Login
    {
        public string username { get; set; }
        public string password { get; set; }
        public object totp { get; set; }
        public object passwordRevisionDate { get; set; }
        public List<Uri> uris { get; set; }
    }

    public class Field
    {
        public string name { get; set; }
        public string value { get; set; }
        public int type { get; set; }
    }

    public class Root
    {
        /// <summary>
        /// The @ prefix lets the property use the keyword object as its name.
        /// </summary>
        public string @object { get; set; }
        public string id { get; set; }
        public string organizationId { get; set; }
        public object folderId { get; set; }
        public int type { get; set; }
        public int reprompt { get; set; }
        public string name { get; set; }
        public string notes { get; set; }
        public bool favorite { get; set; }
        public Login login { get; set; }
        public List<string> collectionIds { get; set; }
        public DateTime revisionDate { get; set; }
        public List<Field> fields { get; set; }
    }
}

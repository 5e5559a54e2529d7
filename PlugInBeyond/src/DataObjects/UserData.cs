/*
 * User identity record; every field is a string that stays null until set.
 */
namespace PlugInBeyond.DataObjects
{
    public class UserData
    {
        public string UserId;
        public string SID;
        public string EmailAddress;
        public string UserName;
        public string Name;
    }
}

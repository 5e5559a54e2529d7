/*
 * Login response: data.token carries the returned token, and two_fa stays untyped.
 */
namespace PlugInRPort.DataObjects
{
    public class RootLogin
    {
        public LoginData data { get; set; }
    }

    public class LoginData
    {
        public string token { get; set; }
        public object two_fa { get; set; }
    }
}

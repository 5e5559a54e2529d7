using System;
using Vim25Api;

namespace Managed {
    /// <summary>
    /// One virtual machine of a session, re-pointed by SetMoref; it keeps the server and the
    /// credentials of the session that owns it.
    /// </summary>
    public class CESXiVM_sharp {
        private VimService service;
        private ServiceContent sc;
        private ManagedObjectReference moref;
        private string server;
        private string username;
        private string password;

        public CESXiVM_sharp(VimService _service, ServiceContent _sc) {
            service = _service;
            sc = _sc;
        }

        public void SetMoref(string vmID, string _server, string _username, string _password) {
            if (moref == null) {
                moref = new ManagedObjectReference();
            }
            moref.type = "VirtualMachine";
            moref.Value = vmID;
            server = _server;
            username = _username;
            password = _password;
        }
    }
}

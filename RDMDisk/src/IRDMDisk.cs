/*
 * Declares a COM-visible contract whose five calls each take the host's address, port, protocol
 * and credentials as strings; four return an int and one returns a string.
 */
using System;
using Vim25Api;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Runtime.InteropServices;

namespace RDMDisk
{
    /// <summary>
    /// COM clients find the interface by this Guid, so changing it breaks callers bound to the old
    /// one.
    /// </summary>
    [Guid("3686E387-3D6E-4E22-A517-461A889A6F2B")]
    public interface IRDMDisk
    {
        /// <summary>
        /// Late-bound callers invoke members by these DispIds, so each must stay unique and
        /// unchanged.
        /// </summary>
        [DispId(2)]
        int CreateRDM(string ipAddress, string port, string protocol,
            string userName, string password, string lunID);

        [DispId(3)]
        int RemoveRDM(string ipAddress, string port, string protocol,
            string userName, string password, string lunID);

        [DispId(4)]
        string GetHostName(string ipAddress, string port, string protocol,
            string userName, string password);

        [DispId(5)]
        int ReScan(string ipAddress, string port, string protocol,
            string userName, string password);

        [DispId(6)]
        int ConnectToESX(string ipAddress, string port, string protocol,
            string userName, string password);
    }
}

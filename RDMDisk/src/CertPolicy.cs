using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace RDMDisk
{
    /// <summary>
    /// The certificate rule of Managed's CertPolicy, in the form ServicePointManager.CertificatePolicy
    /// takes: only a certificate without problems is accepted.
    /// </summary>
    public class CertPolicy : ICertificatePolicy
    {
        public bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate, WebRequest request, int certificateProblem)
        {
            return certificateProblem == 0;
        }
    }
}

/*
 * Certificate check the API wrapper installs for its HTTPS connections.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace Managed {
    public class CertPolicy {
        public CertPolicy() { }

        public static bool ValidateRemoteCertificate(
            System.Object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors policyErrors) {
            // Accepts only when no SSL policy errors were raised.
            return policyErrors == SslPolicyErrors.None;
        }
    }
}

/*
 * Finds smartcard logon certificates in the current user's personal store, reads the names they
 * carry and proves that the card holds the matching private key. StartAuthentication is the entry
 * point. When it is given no certificate it calls GetClientCertificate, which filters the store
 * through IsLogonCertificate and lets the user pick one. It then checks the validity period and
 * signs a random challenge. GetSubjectAlternativeNames reads one extension's raw DER itself, using
 * ReadHeader and DecodeOid. With silent set, no dialog or message box is ever shown.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Smartcard login: picks a logon certificate of the user's personal store and proves
    /// that its private key is present (signs a random challenge and checks the signature).
    /// </summary>
    public class SmartcardHelper
    {
        /// <summary>
        /// The first two are the extended key usages that IsLogonCertificate accepts, and either
        /// one is enough; the third is compared with the type id of each otherName entry to pick
        /// out user principal names.
        /// </summary>
        private const string SmartcardLogonOid = "1.3.6.1.4.1.311.20.2.2";
        private const string ClientAuthenticationOid = "1.3.6.1.5.5.7.3.2";
        private const string UserPrincipalNameOid = "1.3.6.1.4.1.311.20.2.3";

        /// <summary>
        /// Lets the user choose one of the logon certificates with a private key; null when
        /// there is none or the choice is cancelled.
        /// </summary>
        public X509Certificate2 GetClientCertificate(IWin32Window owner, bool silent)
        {
            List<X509Certificate2> certificates = new List<X509Certificate2>();
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                // With OpenExistingOnly a missing store is not created; opening throws
                // CryptographicException instead, which the catch turns into an empty result.
                store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                foreach (X509Certificate2 cert in store.Certificates)
                {
                    if (cert.HasPrivateKey && IsLogonCertificate(cert))
                        certificates.Add(cert);
                }
            }
            catch (CryptographicException)
            {
                // no personal store on this computer: no certificates
            }
            finally
            {
                store.Close();
            }

            if (certificates.Count == 0)
            {
                if (!silent)
                    XtraMessageBox.Show(owner, "No smartcard logon certificate was found on this computer.", ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            // A single candidate is taken without asking, and in silent mode the first of several
            // is taken, because no dialog may be shown.
            if (certificates.Count == 1 || silent)
                return certificates[0];

            using (Form form = new Form())
            using (ListBox list = new ListBox())
            using (Button ok = new Button())
            {
                form.Text = ProgramName.Fullname;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new System.Drawing.Size(480, 240);
                form.MinimizeBox = form.MaximizeBox = false;
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Dock = DockStyle.Bottom;
                list.Dock = DockStyle.Fill;
                // Each line shows subject and issuer, so list index i matches certificates[i],
                // which the return statement relies on.
                foreach (X509Certificate2 cert in certificates)
                    list.Items.Add(cert.Subject + " (" + cert.Issuer + ")");
                list.SelectedIndex = 0;
                list.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                // Closing the window any other way gives a result other than OK and returns null;
                // the index check guards against an empty selection.
                return form.ShowDialog(owner) == DialogResult.OK && list.SelectedIndex >= 0 ? certificates[list.SelectedIndex] : null;
            }
        }

        /// <summary>
        /// The user principal names and e-mail addresses from the certificate's subject
        /// alternative names, user principal names first.
        /// </summary>
        public List<string> GetSubjectAlternativeNames(X509Certificate2 cert)
        {
            List<string> upns = new List<string>();
            List<string> mails = new List<string>();
            foreach (X509Extension extension in cert.Extensions)
            {
                // Only the extension with this OID is parsed; its RawData is a DER sequence of
                // context-tagged names.
                if (extension.Oid.Value != "2.5.29.17")
                    continue;
                byte[] der = extension.RawData;
                int pos = 0;
                // Reads the outer sequence header: pos moves to its first element and end marks
                // where the sequence stops.
                int end = ReadHeader(der, ref pos, out byte tag);
                while (pos < end)
                {
                    int next = ReadHeader(der, ref pos, out tag);
                    if (tag == 0xA0)
                    {
                        // otherName: type id, then [0] explicit value
                        int oidEnd = ReadHeader(der, ref pos, out tag);
                        // The OID content runs from pos to oidEnd, and DecodeOid turns it into
                        // dotted text for the comparison below.
                        string oid = DecodeOid(der, pos, oidEnd);
                        pos = oidEnd;
                        ReadHeader(der, ref pos, out tag);
                        int valueEnd = ReadHeader(der, ref pos, out tag);
                        if (oid == UserPrincipalNameOid)
                            upns.Add(Encoding.UTF8.GetString(der, pos, valueEnd - pos));
                    }
                    else if (tag == 0x81)
                    {
                        // Context tag [1], primitive, holds the address bytes directly; they are
                        // decoded as ASCII from pos to the end of the name.
                        mails.Add(Encoding.ASCII.GetString(der, pos, next - pos));
                    }
                    // Jumps to the end of the name whatever was read inside it, so names with tags
                    // other than 0xA0 and 0x81 are passed over unread.
                    pos = next;
                }
            }
            // Appending the mails after the user principal names gives the promised order;
            // duplicates are kept.
            upns.AddRange(mails);
            return upns;
        }

        /// <summary>
        /// Authenticates with the card: the certificate (chosen now when none is given) must be
        /// valid today and its private key must sign a random challenge that its public key
        /// verifies. Returns the certificate, or null when authentication fails.
        /// </summary>
        public X509Certificate2 StartAuthentication(IWin32Window owner, bool silent, X509Certificate2 cert)
        {
            if (cert == null)
                cert = GetClientCertificate(owner, silent);
            // Nothing was found or the choice was cancelled; GetClientCertificate has already
            // warned when not silent, so no second message is shown.
            if (cert == null)
                return null;

            string error = null;
            // NotBefore and NotAfter are local times, compared with the local clock; outside that
            // range the key is never touched.
            if (DateTime.Now < cert.NotBefore || DateTime.Now > cert.NotAfter)
                error = "The smartcard certificate is not valid today.";
            else
            {
                try
                {
                    byte[] challenge = new byte[32];
                    using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                        rng.GetBytes(challenge);
                    using (RSA privateKey = cert.GetRSAPrivateKey())
                    using (RSA publicKey = cert.GetRSAPublicKey())
                    {
                        // The challenge is signed with the private key and verified with the
                        // public key, both with SHA-256 and PKCS#1 padding; a null key, as for a
                        // key that is not RSA, is reported instead.
                        if (privateKey == null || publicKey == null)
                            error = "The smartcard certificate has no usable RSA key.";
                        else if (!publicKey.VerifyData(challenge, privateKey.SignData(challenge, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                            error = "The smartcard did not sign the challenge correctly.";
                    }
                }
                catch (CryptographicException ex)
                {
                    // Any cryptographic failure while reading the key or signing becomes the text
                    // shown to the user.
                    error = ex.Message;
                }
            }

            if (error == null)
                return cert;
            if (!silent)
                XtraMessageBox.Show(owner, error, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
        }

        /// <summary>
        /// True at the first enhanced key usage extension that lists either accepted usage; a
        /// certificate without such an extension is never offered.
        /// </summary>
        private static bool IsLogonCertificate(X509Certificate2 cert)
        {
            foreach (X509Extension extension in cert.Extensions)
            {
                if (extension is X509EnhancedKeyUsageExtension usage)
                {
                    foreach (Oid oid in usage.EnhancedKeyUsages)
                    {
                        if (oid.Value == SmartcardLogonOid || oid.Value == ClientAuthenticationOid)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>Reads a DER tag and length at pos; pos moves to the content, returns its end.</summary>
        private static int ReadHeader(byte[] der, ref int pos, out byte tag)
        {
            // Tags are one byte, followed by the length. Example: bytes 30 82 01 2C at pos 0 give
            // tag 0x30 and a two-byte long-form length 0x012C = 300, so pos ends at 4 and 304 is
            // returned.
            tag = der[pos++];
            int length = der[pos++];
            // A length byte below 0x80 is the length itself; otherwise its low seven bits count
            // the big-endian length bytes that follow.
            if (length > 0x7F)
            {
                int bytes = length & 0x7F;
                length = 0;
                for (int i = 0; i < bytes; i++)
                    length = (length << 8) | der[pos++];
            }
            return pos + length;
        }

        private static string DecodeOid(byte[] der, int pos, int end)
        {
            StringBuilder oid = new StringBuilder();
            // The first byte packs the first two arcs as 40·a + b; for example, 0x2A (42) gives
            // 1.2.
            oid.Append(der[pos] / 40).Append('.').Append(der[pos] % 40);
            long value = 0;
            for (int i = pos + 1; i < end; i++)
            {
                // Each later arc is base-128, and the high bit marks that more bytes follow: 0x86
                // 0x48 gives (6 << 7) | 0x48 = 840, so 2A 86 48 decodes to 1.2.840.
                value = (value << 7) | (uint)(der[i] & 0x7F);
                if ((der[i] & 0x80) == 0)
                {
                    oid.Append('.').Append(value);
                    value = 0;
                }
            }
            return oid.ToString();
        }
    }
}

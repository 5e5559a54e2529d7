/*
 * Asks for a six-digit authenticator code and accepts it only when it matches a code computed from
 * the user's key. The constructor either creates a random key and shows it for enrollment, or
 * decrypts the stored one. ButtonOK_Click checks the typed code through CheckCode, which uses
 * GetCode for neighbouring time steps. A newly created key is written to the user only after its
 * first code has been accepted, so cancelling leaves the user without a stored key.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Security;
using CloudAdminCommon.Access;
using DevExpress.XtraEditors;
using prileno.vSIT;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>
    /// Second log-in factor with an authenticator app (time-based one-time codes, RFC 6238:
    /// HMAC-SHA1, 6 digits, 30 seconds). A user without a key (first use or after a reset)
    /// gets a new key to add to the app, confirmed by its first code; the key is kept,
    /// encrypted, in the user's Extension. OK only with a correct code.
    /// </summary>
    public class Login2FA : XtraForm
    {
        private readonly ConsoleUser m_User;
        private readonly byte[] m_Key;
        private readonly bool m_NewKey;
        private readonly TextEdit m_Code = new TextEdit();

        public Login2FA(ConsoleUser user)
        {
            m_User = user;
            // An empty Extension means no key has been set up yet, which puts the dialog into
            // enrollment mode.
            m_NewKey = string.IsNullOrEmpty(user.Extension);
            if (m_NewKey)
            {
                // 20 random bytes give 160 bits, which ToBase32 turns into exactly 32 characters
                // with no padding.
                m_Key = new byte[20];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                    rng.GetBytes(m_Key);
            }
            else
            {
                // The stored form is the encrypted Base64 of the raw key, the same form
                // ButtonOK_Click writes.
                m_Key = Convert.FromBase64String(vSecureIT.Decrypt(user.Extension));
            }

            Text = "Two-factor authentication";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            int top = 12;
            // Enrollment needs 90 more pixels for the explanation, the key and the URI; top is
            // advanced by the same 90 below.
            ClientSize = new Size(400, m_NewKey ? 190 : 100);

            if (m_NewKey)
            {
                LabelControl info = new LabelControl();
                info.Text = "Add this key to your authenticator app, then enter the code it shows:";
                info.SetBounds(12, top, 376, 20);
                TextEdit key = new TextEdit();
                key.Properties.ReadOnly = true;
                key.Text = ToBase32(m_Key);
                key.SetBounds(12, top + 25, 376, 20);
                TextEdit uri = new TextEdit();
                uri.Properties.ReadOnly = true;
                // The otpauth URI carries the same Base32 key plus a label made of program name
                // and user name, which authenticator apps can import instead of the typed key.
                uri.Text = "otpauth://totp/" + Uri.EscapeDataString(ProgramName.Fullname + ":" + user.Username) + "?secret=" + key.Text + "&issuer=" + Uri.EscapeDataString(ProgramName.Fullname);
                uri.SetBounds(12, top + 50, 376, 20);
                Controls.Add(info);
                Controls.Add(key);
                Controls.Add(uri);
                top += 90;
            }

            LabelControl label = new LabelControl();
            label.Text = "Code:";
            label.Location = new Point(12, top + 3);
            m_Code.SetBounds(120, top, 268, 20);
            Controls.Add(label);
            Controls.Add(m_Code);

            SimpleButton buttonOK = new SimpleButton();
            buttonOK.Text = CloudAdminResources.Resources.ButtonOK;
            buttonOK.SetBounds(232, ClientSize.Height - 35, 75, 23);
            buttonOK.Click += ButtonOK_Click;
            SimpleButton buttonCancel = new SimpleButton();
            buttonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(313, ClientSize.Height - 35, 75, 23);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // The typed code is trimmed but otherwise compared as text, so it must be exactly the
            // six digits GetCode produces.
            if (!CheckCode(m_Key, m_Code.Text.Trim(), DateTime.UtcNow))
            {
                XtraMessageBox.Show(this, "The code is wrong.", ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_Code.Text = string.Empty;
                return;
            }
            if (m_NewKey)
            {
                // Stored only at this point, after a correct code has shown that the app holds the
                // key.
                m_User.Extension = vSecureIT.Encrypt(Convert.ToBase64String(m_Key));
                DataAccessor.User2FAUpdate(m_User);
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>The code of the current 30-second step, or of the one before or after (clock drift).</summary>
        private static bool CheckCode(byte[] key, string code, DateTime utcNow)
        {
            // Whole seconds since 1970 UTC, divided by 30. For example, 90 seconds after the epoch
            // is step 3, so steps 2, 3 and 4 are tried, accepting a code up to one step early or
            // late.
            long step = (long)(utcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds / 30;
            for (long s = step - 1; s <= step + 1; s++)
            {
                if (GetCode(key, s) == code)
                    return true;
            }
            return false;
        }

        private static string GetCode(byte[] key, long step)
        {
            // The step is hashed as an 8-byte big-endian counter, hence the reversal on
            // little-endian machines.
            byte[] counter = BitConverter.GetBytes(step);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(counter);
            byte[] hash;
            using (HMACSHA1 hmac = new HMACSHA1(key))
                hash = hmac.ComputeHash(counter);
            // The low four bits of the last hash byte pick an offset from 0 to 15. With a 20-byte
            // hash, the four bytes read from there always exist.
            int offset = hash[hash.Length - 1] & 0x0F;
            // The top bit is masked off, so the value is a non-negative 31-bit number before its
            // last six digits are taken.
            int value = ((hash[offset] & 0x7F) << 24) | (hash[offset + 1] << 16) | (hash[offset + 2] << 8) | hash[offset + 3];
            // D6 keeps leading zeros: a remainder of 42 gives "000042".
            return (value % 1000000).ToString("D6");
        }

        private static string ToBase32(byte[] data)
        {
            const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
            StringBuilder result = new StringBuilder();
            int buffer = 0, bits = 0;
            foreach (byte b in data)
            {
                // Only the lowest bits of buffer are ever read, at most 12 of them, so high bits
                // shifted out of the int do not affect the result.
                buffer = (buffer << 8) | b;
                bits += 8;
                while (bits >= 5)
                {
                    result.Append(alphabet[(buffer >> (bits - 5)) & 0x1F]);
                    bits -= 5;
                }
            }
            // Leftover bits are padded with zeros on the right, and no '=' padding is added. One
            // byte of value 255 gives 5 bits (index 31, '7'), then 3 bits shifted up to 28 ('4'),
            // so the result is "74".
            if (bits > 0)
                result.Append(alphabet[(buffer << (5 - bits)) & 0x1F]);
            return result.ToString();
        }
    }
}

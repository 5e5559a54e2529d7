using System;

namespace PlugInSSHTelnet.DataObjects
{
    /// <summary>
    /// Serializable, so the passphrase and both keys are written out along with the file name
    /// whenever an instance is serialized.
    /// </summary>
    [Serializable]
    public class KeyFileProperties : ICloneable
    {
        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        /// <value>The filename.</value>
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the passphrase.
        /// </summary>
        /// <value>The passphrase.</value>
        public string Passphrase { get; set; }

        /// <summary>
        /// Gets or sets the private key.
        /// </summary>
        /// <value>The private key.</value>
        public string PrivateKey { get; set; }

        /// <summary>
        /// Gets or sets the public key.
        /// </summary>
        /// <value>The public key.</value>
        public string PublicKey { get; set; }

        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if (obj == null || !(obj is KeyFileProperties))
            {
                return false;
            }
            else
            {
                KeyFileProperties kfpObj = (KeyFileProperties)obj;
                // Equal only when all four strings match exactly, case included; a derived type
                // also passes the type test.
                return (string.Equals(this.Filename, kfpObj.Filename)
                    && string.Equals(this.Passphrase, kfpObj.Passphrase)
                    && string.Equals(this.PrivateKey, kfpObj.PrivateKey)
                    && string.Equals(this.PublicKey, kfpObj.PublicKey));
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // Every field is a string, and strings are immutable, so this shallow copy behaves as
            // a full one.
            return this.MemberwiseClone();
        }
    }
}

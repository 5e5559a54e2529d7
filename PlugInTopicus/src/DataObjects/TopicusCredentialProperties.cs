using System;

namespace PlugInTopicus.DataObjects
{
    /// <summary>
    /// The Topicus page of a credential: whether the credential takes the rotating password of
    /// the KeyHub account ("Get rotating password" and the timed sync write it there).
    /// </summary>
    public class TopicusCredentialProperties : ICloneable
    {
        public bool UseRotatingPwd;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

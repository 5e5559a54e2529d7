/*
 * Gecko prompt service that answers synchronous authentication requests with a user name and
 * password set beforehand through SetUserAndPassword.
 */
using System.Runtime.InteropServices;
using Gecko;

namespace PlugInHttp.Helper
{
    public class MyPromptService : PromptService, nsIAuthPrompt2
    {
        public string User;
        public string Pass;


        public void SetUserAndPassword(string aUser, string aPassword)
        {
            this.User = aUser;
            this.Pass = aPassword;
        }

        public bool PromptAuth(nsIChannel aChannel, uint level, nsIAuthInformation authInfo)
        {
            nsString.Set(authInfo.SetUsernameAttribute, User);
            nsString.Set(authInfo.SetPasswordAttribute, Pass);

            // The stored credentials are always written into authInfo first. True is returned
            // directly when the flags value exceeds 16; otherwise base PromptAuth decides.
            return authInfo.GetFlagsAttribute() > 16u || base.PromptAuth(aChannel, level, authInfo);
        }

        public nsICancelable AsyncPromptAuth(nsIChannel aChannel, nsIAuthPromptCallback aCallback, nsISupports aContext, uint level, nsIAuthInformation authInfo)
        {
            // Asynchronous prompts always fail with a COMException.
            throw new COMException();
        }
    }
}

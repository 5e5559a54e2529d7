// Stands in for GeckoFX's start-up and prompt classes (Xpcom, PromptFactory, PromptService and the
// nsI* interfaces the HTTP plug-in uses): no Gecko runtime is loaded, the page helper shows the pages.
using System;

namespace Gecko
{
    public static class Xpcom
    {
        public static string ProfileDirectory { get; set; }
        public static bool IsInitialized { get; private set; }

        /// <summary>The stand-in needs no Gecko runtime in binDirectory.</summary>
        public static void Initialize(string binDirectory)
        {
            IsInitialized = true;
        }

        public static void Shutdown()
        {
            IsInitialized = false;
        }
    }

    public static class PromptFactory
    {
        /// <summary>Creates the prompt service a page asking for a log-in is answered by.</summary>
        public static Func<object> PromptServiceCreator { get; set; }
    }

    public interface nsISupports { }
    public interface nsIChannel : nsISupports { }
    public interface nsICancelable : nsISupports { }
    public interface nsIAuthPromptCallback : nsISupports { }

    public class nsAStringBase
    {
        internal string Value;
    }

    public static class nsString
    {
        public static void Set(Action<nsAStringBase> setter, string value)
        {
            setter(new nsAStringBase { Value = value ?? string.Empty });
        }
    }

    public interface nsIAuthInformation
    {
        uint GetFlagsAttribute();
        void SetUsernameAttribute(nsAStringBase aUsername);
        void SetPasswordAttribute(nsAStringBase aPassword);
    }

    public interface nsIAuthPrompt2
    {
        bool PromptAuth(nsIChannel aChannel, uint level, nsIAuthInformation authInfo);
        nsICancelable AsyncPromptAuth(nsIChannel aChannel, nsIAuthPromptCallback aCallback, nsISupports aContext, uint level, nsIAuthInformation authInfo);
    }

    /// <summary>
    /// The log-in a server asks for: flags 1 (a host asks), 16 more when the answer before was
    /// refused.
    /// </summary>
    internal class AuthInformation : nsIAuthInformation
    {
        public const uint AUTH_HOST = 1;
        public const uint PREVIOUS_FAILED = 16;

        public uint Flags;
        public string UserName;
        public string Password;

        public uint GetFlagsAttribute() { return Flags; }
        public void SetUsernameAttribute(nsAStringBase aUsername) { UserName = aUsername.Value; }
        public void SetPasswordAttribute(nsAStringBase aPassword) { Password = aPassword.Value; }
    }

    internal class Channel : nsIChannel
    {
        public Uri Uri;
    }

    /// <summary>
    /// Shows no dialog: a log-in is answered with what the authentication information already
    /// holds, and refused when it holds no user name.
    /// </summary>
    public class PromptService
    {
        public bool PromptAuth(nsIChannel aChannel, uint level, nsIAuthInformation authInfo)
        {
            AuthInformation info = authInfo as AuthInformation;
            return info != null && !string.IsNullOrEmpty(info.UserName);
        }
    }
}

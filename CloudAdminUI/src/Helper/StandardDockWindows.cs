/*
 * Gives each standard dock window a fixed Guid, parsed once when the class is first used. Changing
 * a value breaks the match with any identifier saved under the old one.
 */
using System;

namespace CloudAdminUI.Helper
{
   /// <summary>
   /// A class to hold the guids for the standard dock windows. 
   /// </summary>
   public static class StandardDockWindows
   {
      #region Fields

      public static Guid Messages = new Guid("7921f932-9b93-44fd-8f36-28c97e07f702");
      public static Guid Changes = new Guid("8664aa47-583b-4f63-8fc7-e13db6bd2a50");
      public static Guid Overview = new Guid("db713c93-7ff6-41bc-9b40-069a055de98c");
      public static Guid Find = new Guid("129ca7bb-c14a-421f-b7f2-c785baf54159");
      public static Guid QuickConnect = new Guid("53557221-3bc6-4641-bbf3-977c1f3b7e89");
      public static Guid History = new Guid("77f1ef1a-156d-4f55-b58e-8e5ae850d66f");
      public static Guid ComponentsCheck = new Guid("86df0345-3d8f-45ea-93d6-77b3ba952247");
      public static Guid Logbook = new Guid("c20ab921-8f2e-4eda-a501-48c56e61957d");
      #endregion Fields
   }
}

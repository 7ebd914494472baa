/*
 * Holds the single settings instance that the Default property returns.
 */
namespace imap_pim.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        /// <summary>
        /// It is created once, at first use of the class, and Synchronized wraps it for access from
        /// several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
    }
}

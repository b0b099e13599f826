using System.Configuration;

namespace Barracuda2
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The path of the library file that the window last opened.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LibraryPath
        {
            get { return (string)this["LibraryPath"]; }
            set { this["LibraryPath"] = value; }
        }
    }
}

using System.Configuration;
using SpecDesignerPreference;

namespace SpecDesigner.Infrastructure
{
    /// <summary>
    /// The editor's preference, the section "Preference" of the application's config file.
    /// </summary>
    public class SettingManager
    {
        private static SettingManager _instance;

        private Configuration _config;
        private PreferenceConfigSection _preference;

        private SettingManager()
        {
            this._config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            this._preference = this._config.GetSection("Preference") as PreferenceConfigSection;
            if (null == this._preference)
            {
                this._preference = new PreferenceConfigSection();
                this._config.Sections.Add("Preference", this._preference);
            }
        }

        public static SettingManager Get()
        {
            if (null == _instance)
            {
                _instance = new SettingManager();
            }
            return _instance;
        }

        /// <summary>
        /// Saves the program as the last one used, at the front of the recent history.
        /// </summary>
        public void SaveSetting(PackageKey key)
        {
            PreferenceConfigElement setting = this._preference.settingElement;
            // AddHistory works on the list that reading RecentHistory fills.
            _ = setting.RecentHistory;
            setting.AddHistory(key.Program);
            this._config.Save(ConfigurationSaveMode.Modified);
        }
    }
}

using System.Configuration;

namespace SpecDesignerPreference
{
    /// <summary>
    /// One entry of the common-used list, keyed by Name.
    /// </summary>
    public class CommonUsedElement : ConfigurationElement
    {
        [ConfigurationProperty("Name", IsKey = true)]
        public string Name
        {
            get { return (string)this["Name"]; }
            set { this["Name"] = value; }
        }

        /// <summary>
        /// "Y" when the entry is enabled.
        /// </summary>
        [ConfigurationProperty("Enable")]
        public string Enable
        {
            get { return (string)this["Enable"]; }
            set { this["Enable"] = value; }
        }
    }
}

namespace DORDEREX.Console.Properties
{
    /// <summary>
    /// Strongly-typed application settings class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Static singleton property to obtain the setting instance.
        /// </summary>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}

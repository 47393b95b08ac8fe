namespace TelneRen.Properties
{
    /// <summary>
    /// The URLs the generated proxies read in their constructors. The defaults point at the local
    /// UETDS stand-in (stubs/Uetds); the host program overrides them in its config, in the
    /// applicationSettings section "TelneRen.Properties.Settings".
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        #region Fields

        private static Settings _defaultInstance = (Settings)Synchronized(new Settings());

        #endregion

        #region Methods

        /// <summary>
        /// The one settings instance of the process.
        /// </summary>
        public static Settings Default
        {
            get { return _defaultInstance; }
        }

        /// <summary>
        /// Address of the test UETDS service.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8091/UdhbUetdsEsyaWsService/test")]
        public string TelneRen_UETDSTestReference_UdhbUetdsEsyaWsService
        {
            get { return (string)this["TelneRen_UETDSTestReference_UdhbUetdsEsyaWsService"]; }
        }

        /// <summary>
        /// Address of the live UETDS service.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8091/UdhbUetdsEsyaWsService/live")]
        public string TelneRen_UETDSLiveReference_UdhbUetdsEsyaWsService
        {
            get { return (string)this["TelneRen_UETDSLiveReference_UdhbUetdsEsyaWsService"]; }
        }

        #endregion
    }
}

namespace Plugin
{
    /// <summary>
    /// These are compile-time constants, so referencing assemblies must be rebuilt after a change.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// ID модуля лицензии плагина. Запрашивается у техногик-поддержки, для использования в релизе.
        /// </summary>
        public const int PluginLicenseModuleId = 61040018;

        /// <summary>
        /// URL Sentry
        /// </summary>
        public const string SentryDsn = "https://PUBLIC_KEY@sentry.example/23";
        
        /// <summary>
        /// URL Elastic
        /// </summary>
        public const string ElkUrl = "https://logs.example";

        /// <summary>
        /// Matches AssemblyVersion and is reported as the Sentry release.
        /// </summary>
        public const string ReleaseVersion = "0.32.1.25";
        /// <summary>
        /// Also used as the Sentry environment and passed to SailPlay.PluginContext.Initialize.
        /// </summary>
        public const string ReleaseType = "market";
        public const string ProjectName = "iiko-sailplay";
        public const string SourceName = "plugin";
        public const string PluginName = "Plugin.SailPlayPlugin";
    }
}

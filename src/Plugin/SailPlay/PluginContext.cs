namespace Plugin.SailPlay
{
    public static class PluginContext
    {
        /// <summary>
        /// The environment the plugin runs in, set once at start.
        /// </summary>
        public static string ReleaseType { get; private set; }

        public static void Initialize(string releaseType)
        {
            ReleaseType = releaseType;
        }
    }
}

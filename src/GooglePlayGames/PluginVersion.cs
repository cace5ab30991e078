namespace GooglePlayGames
{
    /// <summary>
    /// Plugin version information for the BasicApi version of the plugin.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The version string as a parsable integer.
        /// </summary>
        public const int VersionInt = 2306;
        /// <summary>
        /// The plugin version string.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary><see cref="GooglePlayGames.BasicApi.GameInfo.GmsCoreMinimumVersionCode"/></summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}

namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const string VersionKeyCPP = "00911";
        public const string VersionKeyU5 = "00915";
        public const int VersionInt = 2325;
        public const string VersionString = "0.9.15";

        /// <summary>
        /// VersionKey is bound to VersionKeyU5, so editing that constant also changes VersionKey.
        /// </summary>
        public const string VersionKey = PluginVersion.VersionKeyU5;

        /// <summary>
        /// The minimum GMS Core version (version code) that we support.
        /// </summary>
        public const int MinGmsCoreVersionCode = 0;
    }
}

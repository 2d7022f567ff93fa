/*
 * Identifier, name and version shared by plugin registration, the Harmony instance and log output.
 */
namespace TeleporterFix
{
    internal static class MyPluginInfo
    {
        public const string PLUGIN_GUID    = "welsavia.TeleporterFix";
        public const string PLUGIN_NAME    = "TeleporterFix";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}

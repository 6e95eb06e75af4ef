/*
 * Identity constants passed to BepInPlugin; PLUGIN_NAME also names the patch logger.
 */
namespace RandomHorn
{
    public static class PluginInfo
    {
        public const string PLUGIN_GUID = "ELMEMEX.RandomHorn";
        public const string PLUGIN_NAME = "RandomHorn";
        public const string PLUGIN_VERSION = "1.2.0";
    }
}

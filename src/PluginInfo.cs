namespace RandomHorn
{
    public static class PluginInfo
    {
        /// <summary>
        /// The GUID and version here differ from the values given in the BepInPlugin attribute.
        /// </summary>
        public const string PLUGIN_GUID = "ELMEMEX.RandomHorn";
        public const string PLUGIN_NAME = "RandomHorn";
        public const string PLUGIN_VERSION = "1.2.0";
    }
}

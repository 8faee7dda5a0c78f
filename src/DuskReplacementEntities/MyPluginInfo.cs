/*
 * Holds the plugin's identifier, name and version constants; the assembly title and version
 * attributes read the last two.
 */
namespace DuskReplacementEntities
{
    public static class MyPluginInfo
    {
        public const string PLUGIN_GUID = "com.local.PelbeRex.DuskReplacementEntities.Assembly-CSharp";
        public const string PLUGIN_NAME = "com.local.PelbeRex.DuskReplacementEntities.Assembly-CSharp";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}

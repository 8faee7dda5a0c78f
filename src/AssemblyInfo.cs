using System.Reflection;
using System.Runtime.CompilerServices;
using DuskReplacementEntities;

[assembly: AssemblyTitle(MyPluginInfo.PLUGIN_NAME)]
[assembly: AssemblyDescription("Experimental entity replacements for Dusk")]
[assembly: AssemblyCompany("Example Author")]
[assembly: AssemblyProduct(MyPluginInfo.PLUGIN_NAME)]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyVersion(MyPluginInfo.PLUGIN_VERSION)]
[assembly: AssemblyFileVersion(MyPluginInfo.PLUGIN_VERSION)]

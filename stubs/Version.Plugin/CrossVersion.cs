// Stand-in for Xam.Plugin.Version (not served here): only CrossVersion.Current.Version, which
// MainView reads. It gives the version of the running program, as the plugin gives the app's.
using System.Reflection;

namespace Version.Plugin
{
    public static class CrossVersion
    {
        public static IVersion Current { get; } = new VersionImplementation();
    }

    public interface IVersion
    {
        string Version { get; }
    }

    internal class VersionImplementation : IVersion
    {
        public string Version => (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
    }
}

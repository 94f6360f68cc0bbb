namespace Syvavo.KeyToSteel.Core.Framework
{
    /// <summary>
    /// Key and value store that outlasts the app; Get returns null for a key never set.
    /// </summary>
    public interface ISettings
    {
        string Get(string key);

        void Set(string key, string value);
    }
}

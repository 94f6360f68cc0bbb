namespace Syvavo.KeyToSteel.Core.Framework
{
    /// <summary>
    /// The platform's busy overlay, fetched through DependencyService by App.Hud.
    /// </summary>
    public interface IHUDProvider
    {
        void DisplayProgress(string message);

        void Dismiss();
    }
}

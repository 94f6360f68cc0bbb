namespace Syvavo.KeyToSteel.Core.Framework
{
    /// <summary>
    /// Implemented by a material page, or by its view model, that may have nothing to show.
    /// </summary>
    public interface INavigate
    {
        bool CanNavigateTo { get; }
    }
}

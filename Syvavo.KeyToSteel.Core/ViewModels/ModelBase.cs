using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    /// <summary>
    /// Base of the view models and menu items; tells bound views that a property changed.
    /// </summary>
    public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

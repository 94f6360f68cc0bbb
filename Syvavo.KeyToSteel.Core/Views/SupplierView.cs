using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    /// <summary>
    /// A supplier's details and its materials and products as two tabs; both bind the details.
    /// </summary>
    public class SupplierView : TabbedPage
    {
        public SupplierView(SupplierDetails details)
        {
            Title = Localizer.Instance.GetString("Supplier");
            BindingContext = details;
            Children.Add(new SupplierDetailsView());
            Children.Add(new SupplierProductsView());
        }
    }
}

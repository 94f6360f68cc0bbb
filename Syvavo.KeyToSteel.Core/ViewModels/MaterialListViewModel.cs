/*
 * Wraps the given material list for binding; Materials keeps that same list and Count reads it on
 * each access, so neither raises PropertyChanged.
 */
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Models;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    public class MaterialListViewModel : ModelBase
    {
        public MaterialListViewModel(IList<Material> materials)
        {
            Materials = materials;
        }

        public IList<Material> Materials { get; }

        public int Count => Materials.Count;
    }
}

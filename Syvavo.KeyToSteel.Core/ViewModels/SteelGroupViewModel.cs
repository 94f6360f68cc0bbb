/*
 * Shows one material's designation and "country / standard" header at once and fills SteelGroups
 * from DataManager after the constructor has returned. Until the query completes, SteelGroups is
 * null; its setter then raises PropertyChanged so a bound list appears.
 */
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Data;
using Syvavo.KeyToSteel.Core.Models;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    /// <summary>
    /// A grade's steel groups; the list fills in once the query returns.
    /// </summary>
    public class SteelGroupViewModel : ModelBase
    {
        private IList<SteelGroup> _steelGroups;

        public SteelGroupViewModel(Material material)
        {
            Material = material.MaterialDesignation;
            CountryStandard = string.Format("{0} / {1}", material.Standard.Country, material.Standard.Id);
            LoadSteelGroups(material.Id);
        }

        public string Material { get; }

        public string CountryStandard { get; }

        public IList<SteelGroup> SteelGroups
        {
            get { return _steelGroups; }
            private set
            {
                _steelGroups = value;
                OnPropertyChanged();
            }
        }

        private async void LoadSteelGroups(int id)
        {
            using (new HUD())
            {
                // Unlike MaterialViewMainViewModel, the list is assigned inside the HUD's block,
                // so it is published before the HUD is disposed.
                SteelGroups = await DataManager.Instance.GetSteelGroups(id);
            }
        }
    }
}

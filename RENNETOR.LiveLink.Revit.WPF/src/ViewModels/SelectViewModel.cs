using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.WPF.ViewModels
{
    /// <summary>
    /// A view of the model offered in the "New from View" list.
    /// </summary>
    public class ViewItem
    {
        public string UniqueId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Lists the 3D and level views; the chosen one becomes a new configuration.
    /// </summary>
    public class SelectViewModel : ViewModelBase
    {
        public string ViewsLabelText { get; private set; } = "Views";
        public ObservableCollection<ViewItem> Views { get; } = new ObservableCollection<ViewItem>();
        public ViewItem SelectedView { get; set; }

        public void Localize(ILocalization localization)
        {
            CancelButtonText = localization.Localize("Cancel");
            OkButtonText = localization.Localize("Ok");
            ViewsLabelText = localization.Localize("Views");
        }

        /// <summary>
        /// Each tuple holds a view's unique id, then its name.
        /// </summary>
        public void AddViews(List<Tuple<string, string>> threeDimensionalViews, List<Tuple<string, string>> levelViews)
        {
            foreach (var view in threeDimensionalViews)
            {
                Views.Add(new ViewItem { UniqueId = view.Item1, Name = view.Item2 });
            }
            foreach (var view in levelViews)
            {
                Views.Add(new ViewItem { UniqueId = view.Item1, Name = view.Item2 });
            }
        }
    }
}

using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// A collection node read as a sequence of a (possibly derived) view model type.
    /// </summary>
    public interface ICollectionDerivedViewModel<out TViewModel> : IViewModel, IEnumerable<TViewModel>
        where TViewModel : IViewModel
    {
    }
}

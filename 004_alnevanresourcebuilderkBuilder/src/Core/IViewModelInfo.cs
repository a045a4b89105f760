using System;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// Describes a view model type for a resource type and creates it.
    /// </summary>
    public interface IViewModelInfo
    {
        string DisplayName { get; }

        Type Type { get; }

        Type ViewModelType { get; }

        IViewModel Create(object resource = null, string name = null);
    }
}

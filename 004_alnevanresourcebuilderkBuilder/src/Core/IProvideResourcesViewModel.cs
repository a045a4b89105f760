/*
 * Internal view model contract returning resources of a caller-chosen type.
 */
using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Core;

internal interface IProvideResourcesViewModel : IViewModel
{
    IEnumerable<TResource> ProvideResources<TResource>();
}

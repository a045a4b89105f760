/*
 * Internal view model contract returning a sequence of strings from ProvideEntityDefs.
 */
using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Core;

internal interface IProvideEntityDefsViewModel : IViewModel
{
    IEnumerable<string> ProvideEntityDefs ();
}

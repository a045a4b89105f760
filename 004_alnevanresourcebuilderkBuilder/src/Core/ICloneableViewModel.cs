/*
 * Contract for view models that copy themselves under a given parent.
 */
namespace alnevan.resourcebuilder.kBuilder.Core;

public interface ICloneableViewModel
{
    ViewModel Clone(ViewModel parent);
}

/*
 * Internal view model contract returning one relative path string.
 */
namespace alnevan.resourcebuilder.kBuilder.Core;

internal interface IProvideRelativePathViewModel : IViewModel
{
    string ProvideRelativePath ();
}

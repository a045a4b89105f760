/*
 * Contract for view models with a settable IsLocal flag.
 */
namespace alnevan.resourcebuilder.kBuilder.Core
{
    public interface IInheritedViewModel
    {
        bool IsLocal { get; set; }
    }
}

/*
 * View model contract for moving a child up or down, with a check for each direction;
 * contravariant in the child type.
 */
namespace alnevan.resourcebuilder.kBuilder.Core
{
    public interface ICanMoveChild<in TResourceViewModel> : IViewModel
        where TResourceViewModel : IResourceViewModel
    {
        bool IsMoveable { get; }

        bool CanMoveUp (TResourceViewModel resourceViewModel);
        bool CanMoveDown(TResourceViewModel resourceViewModel);

        void MoveUp(TResourceViewModel resourceViewModel);
        void MoveDown(TResourceViewModel resourceViewModel);
    }
}

/*
 * Implemented by view models that OutputShape opens on double-click.
 */
namespace alnevan.resourcebuilder.kBuilder.Controls.Flow
{
#nullable enable
    public interface IPopup
    {
        void Open();
    }
}

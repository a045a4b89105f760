/*
 * Exposes a label with its setter, a label path and a launch target.
 */
namespace alnevan.galnelio.hub.definition.visual;

public interface ILaunchLink
{
    string Label();

    void SetLabel(string label);

    string LabelPath();

    alnevan.galnelio.app.launch.LaunchTarget Target();
}

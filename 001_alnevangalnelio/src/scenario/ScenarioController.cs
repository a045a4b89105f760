/*
 * An internal class with only an empty constructor; it holds no state and has no behaviour.
 */
namespace alnevan.galnelio.scenario
{
    internal class ScenarioController
    {
        public ScenarioController() { }
    }
}

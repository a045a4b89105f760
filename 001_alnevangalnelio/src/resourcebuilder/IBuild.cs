/*
 * Contract with a single method for objects that need a Prepare step.
 */
namespace alnevan.galnelio.resourcebuilder
{
    public interface IBuild
    {
        void Prepare();
    }
}

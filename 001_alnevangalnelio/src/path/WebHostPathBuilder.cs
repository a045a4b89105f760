/*
 * Inherits PathBuilder unchanged and adds no members of its own.
 */
namespace alnevan.galnelio.path
{
    public class WebHostPathBuilder : PathBuilder
    {
    }
}

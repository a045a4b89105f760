/*
 * Three share resource kinds with fixed numbers; Default is 0, which is the unset value.
 */
namespace alnevan.galnelio.share
{
    public enum ShareResourceType
    {
        Default = 0,
        App = 1,
        Partition = 2
    }
}

/*
 * Where a transform takes its entity from; Default is zero.
 */
namespace alnevan.galnelio.entity
{  
    public enum EntityTransformEntityOrigin
    {
        Default,
        None,
        Context,
        ContextSource,
        Primary,
    }
}

/*
 * Reference commands: save, fetch by a list of ids, or render a composite.
 */
namespace alnevan.galnelio.reference
{
    public enum ReferenceCommand
    {
        None,
        SaveReference,
        GetReferencesByIdList,
        RenderCompositeReference
    }
}

/*
 * Sealed ThreadContext subtype, held in a using block by TreeItemViewModel while it sets the
 * project's selected tree item.
 */
namespace alnevan.resourcebuilder.kBuilder.Core
{
    public sealed class TreeItemSelectedContext : alnevan.galnelio.threading.ThreadContext<TreeItemSelectedContext>
    {
        public TreeItemSelectedContext() : base(true) { }
    }

}

/*
 * Approval document of kind PortableView that adds a Name string to the ApprovalDocument base,
 * stored in a property collection named PortableView.
 */
namespace alnevan.galnelio.hub.definition.approval
{
    using System.ComponentModel;
    using property;

    /// <summary>
    /// Bindable(true) on the class and on Name marks them for data binding.
    /// </summary>
    [Bindable(true)]
    public class PortableViewApprovalDocument : ApprovalDocument
    {
        public static class Names
        {
            public const string PortableView = "PortableView";
            public const string Name = "Name";
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public PortableViewApprovalDocument Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public PortableViewApprovalDocument() : base("PortableView")
        {
        }

        public PortableViewApprovalDocument(PropertyCollection properties) : base(properties)
        {
        }
    }
}

using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Directive with no settings of its own; only its type name sets its behaviour.
    /// </summary>
    [ Bindable( true ) ]
    public class RemoteRestoreDirective : Directive
    {
        /// <summary>
        /// The type name given to the base constructor.
        /// </summary>
        private static class Names
        {
            public const string RemoteRestore = "RemoteRestore";
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public RemoteRestoreDirective()
            : base( Names.RemoteRestore )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public RemoteRestoreDirective( PropertyCollection properties )
            : base( properties )
        {
        }
    }
}

using System;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    /// <summary>
    /// Directive that moves a project from one partition to another, with both ids held as
    /// expression strings.
    /// </summary>
    [ Bindable(true) ]
    public class ProjectMoveDirective : Directive<ProjectMoveDirective>
    {
        /// <summary>
        /// Internal so code in the assembly can use the same key strings as ProjectCopyDirective.
        /// </summary>
        internal static class Names
        {
            public const string ProjectMove = "ProjectMove";
            public const string FromPartitionId = "FromPartitionId";
            public const string ToPartitionId = "ToPartitionId";
        }

        [ Bindable( true ) ]
        [ ExpressionEditor ]
        public string? FromPartitionId()
        {
            // Null when no source partition has been set.
            return Properties.String( Names.FromPartitionId );
        }

        public ProjectMoveDirective FromPartitionId( string? value )
        {
            Properties.String( Names.FromPartitionId, value );
            return this;
        }

        [Bindable( true )]
        [ExpressionEditor]
        public string? ToPartitionId()
        {
            // Null when no target partition has been set.
            return Properties.String( Names.ToPartitionId );
        }

        public ProjectMoveDirective ToPartitionId( string? value )
        {
            Properties.String( Names.ToPartitionId, value );
            return this;
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public ProjectMoveDirective() 
            : base( Names.ProjectMove )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public ProjectMoveDirective( PropertyCollection properties ) 
            : base( properties )
        {
        }
    }
}

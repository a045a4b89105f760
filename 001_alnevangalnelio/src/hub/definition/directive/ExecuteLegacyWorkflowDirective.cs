/*
 * Directive rooted under ExecuteLegacyWorkflow that names an entity by path and an action to run
 * on it. Both are plain strings in the property collection, exposed as bindable getters with
 * fluent setters that return the instance. The entity path getter is tagged with PathEditor, like
 * other path settings in these directives.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ExecuteLegacyWorkflowDirective : Directive
    {
        static class Names 
        {
            public const string ExecuteLegacyWorkflow = "ExecuteLegacyWorkflow";
            public const string EntityPath = "EntityPath";
            public const string Action = "Action";
        }

        [Bindable(true), PathEditor]
        public string EntityPath()
        {
            return Properties.String(Names.EntityPath);
        }
        
        [Bindable(true)]
        public string Action()
        {
            return Properties.String(Names.Action);    
        }
        
        /// <summary>
        /// The setters sit apart from their getters but write the same keys, so EntityPath(x)
        /// followed by EntityPath() returns x.
        /// </summary>
        public ExecuteLegacyWorkflowDirective EntityPath(string entityPath)
        {
            Properties.String(Names.EntityPath, entityPath);
            return this;

        }
   
        public ExecuteLegacyWorkflowDirective Action(string action)
        {
            Properties.String(Names.Action, action);
            return this;
        }

        public ExecuteLegacyWorkflowDirective() : base(Names.ExecuteLegacyWorkflow) { }
        public ExecuteLegacyWorkflowDirective(PropertyCollection properties) : base(properties) { }
    }
}

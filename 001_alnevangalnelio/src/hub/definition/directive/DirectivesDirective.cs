/*
 * A directive that points to a directive set through the string stored under Set, which is chosen
 * with the directive set editor. The parameterless constructor gives it the Directives name.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive;

[Bindable(true)]
public class DirectivesDirective : Directive
{
    private static class Names
    {
        public const string Directives = "Directives";
        
        public const string Set = "Set";
    }

    [Bindable(true)]
    [DirectiveSetEditor]
    public string Set()
    {
        // Returns only the stored string; the set itself is not looked up here.
        return Properties.String("Set");
    }
    
    public DirectivesDirective Set(string set)
    {
        Properties.String("Set", set);
        return this;
    }

    public DirectivesDirective() : base("Directives")
    {
    }
    
    public DirectivesDirective(PropertyCollection properties) : base(properties)
    {
    }
}

/*
 * Permission condition holding two actor lists as plain strings: Actors to include and
 * ExcludeActors to leave out. Both are edited with Everyone as the editor's default actor. Each
 * setter writes its property and returns the instance for chaining, and the default constructor
 * passes "Permission" to the base.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition;

[Bindable(true)]
public class PermissionCondition : Condition
{
    [Bindable(true)]
    [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
    public string Actors() => Properties.String(Names.Actors);
    public PermissionCondition Actors(string actors)
    {
        Properties.String(Names.Actors, actors);
        return this;
    }

    [Bindable(true)]
    [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
    public string ExcludeActors() => Properties.String(Names.ExcludeActors);
    public PermissionCondition ExcludeActors(string excludeActors)
    {
        Properties.String(Names.ExcludeActors, excludeActors);
        return this;
    }

    public PermissionCondition() : base(Names.Permission) { }
    public PermissionCondition(PropertyCollection properties) : base(properties) { }

    private static class Names
    {
        public const string Actors = "Actors";
        public const string ExcludeActors = "ExcludeActors";
        public const string Permission = "Permission";
    }
}

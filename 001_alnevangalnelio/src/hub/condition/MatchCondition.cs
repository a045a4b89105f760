/*
 * Condition named "Match" whose only setting is a path stored under "Path". The setter returns the
 * same instance so calls can be chained.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition;

[Bindable(true)]
public class MatchCondition : Condition
{
    public MatchCondition() : base("Match") { }
    public MatchCondition(PropertyCollection properties) : base(properties) { }

    [Bindable(true)]
    [PathEditor]
    public string Path() => Properties.String(Names.Path);
    public MatchCondition Path(string path)
    {
        Properties.String(Names.Path, path);
        return this;
    }

    private static class Names
    {
        public const string Path = "Path";
    }
}

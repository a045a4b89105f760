/*
 * Stores a link condition's path and a list of target entity ids in the property collection. The
 * ids are kept as one comma-joined string under "ToEntityRange". Both range setters accept either
 * an id array or raw text, and both store null when the input is null or empty, so the readers
 * return null rather than an empty result.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.condition;

[Bindable(false)]
public class LinkInCondition : Condition
{
    [Bindable(false)]
    public string Path() => Properties.String("Path");
    public LinkInCondition Path(string path)
    {
        Properties.String("Path", path);
        return this;
    }

    [Bindable(false)]
    public long[] ToEntityRange()
    {
        var entityRange = Properties.String("ToEntityRange");
        if (string.IsNullOrEmpty(entityRange))
            return null;

        // Each comma-separated piece goes through long.Parse, so "3,7" yields [3, 7], and a piece
        // that is not a whole number makes this throw FormatException.
        return entityRange.Split(',').Select(long.Parse).ToArray();
    }

    [Bindable(false)]
    public string RawToEntityRange()
    {
        var entityRange = Properties.String("ToEntityRange");
        if (string.IsNullOrEmpty(entityRange))
            return null;

        return entityRange;
    }

    public LinkInCondition ToEntityRange(params long[] entityRange)
    {
        if (entityRange == null || entityRange.Length == 0)
            Properties.String("ToEntityRange", null);
        else
            Properties.String("ToEntityRange", string.Join(",", entityRange));

        return this;
    }

    public LinkInCondition ToEntityRange(string entityRange)
    {
        if (entityRange == null || entityRange.Length == 0)
            Properties.String("ToEntityRange", null);
        else
            Properties.String("ToEntityRange", entityRange);

        return this;
    }

    public LinkInCondition() : base("LinkIn") { }
    public LinkInCondition(PropertyCollection properties) : base(properties) { }
}

/*
 * Holds two ordered lists of reference links, HasLinks and HasNoLinks, read from nested property
 * collections of the same names. The lists are rebuilt in onPropertiesSet. When a nested
 * collection is absent, the accessors return an empty ordered list rather than null.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition;

public class ReferenceEvaluationChecks : Propertied
{
    private ReferenceLinkCollection _hasLinks = null;
    private ReferenceLinkCollection _hasNoLinks = null;

    public ReferenceEvaluationChecks() : base(Names.Checks) { }
    public ReferenceEvaluationChecks(PropertyCollection properties) : base(properties) { }

    public IOrdered<ReferenceLink> HasLinks() => _hasLinks ?? OrderedHelper<ReferenceLink>.Empty;
    public IOrdered<ReferenceLink> HasNoLinks() => _hasNoLinks ?? OrderedHelper<ReferenceLink>.Empty;

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        // If a nested collection is missing, the field is not touched, so a list built by an
        // earlier call stays in place.
        var hasLinks = Properties.Properties("HasLinks");
        if (hasLinks != null)
            _hasLinks = new ReferenceLinkCollection(hasLinks);
        var hasNoLinks = Properties.Properties("HasNoLinks");
        if (hasNoLinks != null)
            _hasNoLinks = new ReferenceLinkCollection(hasNoLinks);
    }

    private static class Names
    {
        public const string Checks = "Checks";
    }
}

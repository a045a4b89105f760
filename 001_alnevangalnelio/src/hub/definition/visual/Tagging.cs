/*
 * Holds tagging options in its property store: tag kind, optional cardinality, and the required
 * and location-matching flags, each as a reading and writing overload pair.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

public class Tagging : Propertied
{
    public TagKind Kind()
    {
        // Falls back to TagKind.Location when no kind is stored.
        return Properties.EnumOrDefault("Kind", TagKind.Location);
    }

    public Tagging Kind(TagKind kind)
    {
        Properties.Enum("Kind", kind);
        return this;
    }

    public Cardinality? Cardinality()
    {
        // EnumOrNull lets an unset cardinality come back as null rather than a default value.
        return Properties.EnumOrNull<Cardinality>("Cardinality");
    }

    public Tagging Cardinality(Cardinality cardinality)
    {
        Properties.Enum("Cardinality", cardinality);
        return this;
    }

    public bool IsRequired()
    {
        return Properties.BoolOrDefault("IsRequired", false) ?? false;
    }

    public Tagging IsRequired(bool isRequired)
    {
        Properties.Bool("IsRequired", isRequired);
        return this;
    }

    public bool MatchLocation()
    {
        // Defaults to true, and the null check keeps true as the result even if the store yields
        // null.
        var matchLocation = Properties.BoolOrDefault("MatchLocation", true);
        if (matchLocation == null)
            return true;

        return (bool)matchLocation;
    }

    public Tagging MatchLocation(bool matchLocation)
    {
        Properties.Bool("MatchLocation", matchLocation);
        return this;
    }

    public Tagging() : base("Tagging")
    {
    }

    public Tagging(PropertyCollection properties) : base(properties)
    {
    }
}

/*
 * Defines the tabs container visual, which only supplies its Tabs type name; the IsCollection
 * attribute names Tab as the item type it holds.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
[IsCollection(typeof(Tab))]
public class Tabs : Visual<Tabs>
{
    #region Names
    private static class Names
    {
        public const string Tabs = nameof(Tabs);
    }
    #endregion

    public override string Type => Names.Tabs;

    public Tabs() : base(Names.Tabs)
    {
    }

    public Tabs(PropertyCollection properties) : base(properties)
    {
    }
}

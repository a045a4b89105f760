/*
 * Holds one table row's sizing as Height, MinHeight and MaxHeight strings in its property store.
 * Each value has a reading overload that can return null and a writing overload that returns the
 * row for chaining.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class TableRowDefinition : Propertied
{
    #region Names
    private static class Names
    {
        public static string RowDefinition = nameof(RowDefinition);

        public static string Height = nameof(Height);
        public static string MinHeight = nameof(MinHeight);
        public static string MaxHeight = nameof(MaxHeight);
    }
    #endregion

    [System.ComponentModel.Bindable(true)]
    public string? Height() => Properties.String(Names.Height);

    public TableRowDefinition Height(string height)
    {
        Properties.String(Names.Height, height);
        return this;
    }
    [System.ComponentModel.Bindable(true)]
    public string? MinHeight() => Properties.String(Names.MinHeight);

    public TableRowDefinition MinHeight(string minHeight)
    {
        Properties.String(Names.MinHeight, minHeight);
        return this;
    }
    [Bindable(true)]
    public string? MaxHeight() => Properties.String(Names.MaxHeight);

    public TableRowDefinition MaxHeight(string maxHeight)
    {
        Properties.String(Names.MaxHeight, maxHeight);
        return this;
    }

    /// <summary>
    /// A new row is created under the RowDefinition type name. The other constructor wraps
    /// properties, as TableItemsField does when it rebuilds its rows.
    /// </summary>
    public TableRowDefinition() : base(Names.RowDefinition)
    {

    }
    public TableRowDefinition(PropertyCollection properties) : base(properties)
    {
    }
}

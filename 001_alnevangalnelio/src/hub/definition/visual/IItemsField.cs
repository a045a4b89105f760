/*
 * Combines path, visual element, data tag, property and culturizing contracts into one items
 * field, adding name, header, grouping, filtering, sorting, sizing and condition accessors.
 */
using System;
using alnevan.galnelio.hub.definition.visual.items;

namespace alnevan.galnelio.hub.definition.visual;

public interface IItemsField : IPathed, IVisualElement, IDataTagged, alnevan.galnelio.property.IPropertied, IVisual
{
    string Name();

    string HeaderLabel();

    string? FieldGrouping();

    ItemsFieldFiltering Filtering();

    ItemsFieldSorting Sorting();

    PathScope PathScope();

    alnevan.galnelio.hub.condition.Condition EnabledWhen();

    alnevan.galnelio.hub.condition.Condition VisibleWhen();

    /// <summary>
    ///     This is now deprecated and not used. Please use size mode instead.
    /// </summary>
    [Obsolete("Deprecated and not used in favor of size mode.")]
    double? WidthRatio();

    alnevan.galnelio.hub.condition.Condition ColumnVisibleWhen();

    /// <summary>
    /// Overloads IDataTagged.ApplyDataTag with a flag for the required check; implementers still
    /// supply the one-argument version as well.
    /// </summary>
    void ApplyDataTag(alnevan.galnelio.ui.DataTag dataTag, bool checkIsRequired);

    ItemsFieldSizeMode SizeMode();

    void SetFieldGrouping(string fieldGrouping);
}

/*
 * Items-field variant of the folder selector, carrying the same selection mode and partition
 * source settings in its property collection and reporting the same FolderSelect type name as the
 * query field.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition.visual.items;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class FolderSelectItemsField : ItemsField<FolderSelectItemsField>
{
  /// <summary>
  /// Type reads FolderSelect, the same string the query-field class reports.
  /// </summary>
  public override string Type => Names.FolderSelect;

  [Bindable(true)]
  public SelectionMode SelectionMode()
  {
    // Falls back to SelectionMode.Default when nothing is stored.
    return Properties.EnumOrDefault(Names.SelectionMode, visual.SelectionMode.Default);
  }

  public FolderSelectItemsField SelectionMode(SelectionMode selectionMode)
  {
    Properties.Enum(Names.SelectionMode, selectionMode);
    return this;
  }

  /// <summary>
  /// An unset partition source reads as App.
  /// </summary>
  [Bindable(true)]
  public FolderPartitionSource PartitionSource()
    => Properties.EnumOrDefault(Names.PartitionSource, FolderPartitionSource.App);

  public FolderSelectItemsField PartitionSource(FolderPartitionSource value)
  {
    Properties.Enum(Names.PartitionSource, value);
    return this;
  }

  private static class Names
  {
    public const string FolderSelect = nameof(FolderSelect);
    public const string SelectionMode = nameof(SelectionMode);
    public const string PartitionSource = nameof(PartitionSource);
  }


  public FolderSelectItemsField() : base(Names.FolderSelect)
  {
  }

  public FolderSelectItemsField(PropertyCollection properties) : base(properties)
  {
  }
}

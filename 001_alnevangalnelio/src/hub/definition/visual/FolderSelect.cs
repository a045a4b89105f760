/*
 * Describes a folder-selection query field with two settings, the selection mode and the folder
 * partition source. Both are read from and written to the inherited property collection under
 * fixed keys, and each setter returns the same instance so calls can be chained.
 */
using System.ComponentModel;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.hub.definition.visual.items;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class FolderSelect : QueryField<FolderSelect>, IAppPartReference, IPropertied
{
  public override string Type => Names.FolderSelect;


  [Bindable(true)]
  public SelectionMode SelectionMode()
  {
    // When no SelectionMode entry is stored, SelectionMode.Default is returned instead.
    return Properties.EnumOrDefault(Names.SelectionMode, visual.SelectionMode.Default);
  }

  public FolderSelect SelectionMode(SelectionMode selectionMode)
  {
    Properties.Enum(Names.SelectionMode, selectionMode);
    return this;
  }

  /// <summary>
  /// An unset PartitionSource reads back as FolderPartitionSource.App.
  /// </summary>
  [Bindable(true)]
  public FolderPartitionSource PartitionSource()
    => Properties.EnumOrDefault(Names.PartitionSource, FolderPartitionSource.App);

  public FolderSelect PartitionSource(FolderPartitionSource value)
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

  /// <summary>
  /// A new field is named FolderSelect, while the other constructor wraps an existing property
  /// collection instead.
  /// </summary>
  public FolderSelect() : base(Names.FolderSelect)
  {
  }

  public FolderSelect(PropertyCollection properties) : base(properties)
  {
  }
}

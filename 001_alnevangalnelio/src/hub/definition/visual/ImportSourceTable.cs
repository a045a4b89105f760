/*
 * Defines a table visual for import sources whose display options and column captions live in the
 * property collection. The table label and the name, value and last-modified captions are strings
 * marked for the label editor, and two flags control grid lines and full-row mode. When
 * culturized, all four captions are passed through the supplied tokenizer and written back.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.visual.items;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class ImportSourceTable : Visual<ImportSourceTable>, ILabeled
{
  private static class Names
  {
    public const string ImportSourceTable = nameof(ImportSourceTable);
    public const string Label = nameof(Label);
    public const string ShowGridLines = nameof(ShowGridLines);
    public const string IsFullRow = nameof(IsFullRow);
    public const string NameLabel = nameof(NameLabel);
    public const string ValueLabel = nameof(ValueLabel);
    public const string LastModifiedLabel = nameof(LastModifiedLabel);
  }

  public override string Type => Names.ImportSourceTable;

  [Bindable(true)]
  [LabelEditor]
  public string Label() => Properties.String(Names.Label);

  public ImportSourceTable Label(string label)
  {
    Properties.String(Names.Label, label);
    return this;
  }

  [Bindable(true)]
  public bool ShowGridLines()
  {
    // Grid lines are off unless the value is explicitly stored as true.
    return Properties.BoolOrDefault(Names.ShowGridLines, false)!.Value;
  }

  public ImportSourceTable ShowGridLines(bool showGridLines)
  {
    Properties.Bool(Names.ShowGridLines, showGridLines);
    return this;
  }

  [Bindable(true)]
  public bool IsFullRow()
  {
    // Full-row mode likewise defaults to false when absent.
    return Properties.BoolOrDefault(Names.IsFullRow, false)!.Value;
  }

  public ImportSourceTable IsFullRow(bool value)
  {
    Properties.Bool(Names.IsFullRow, value);
    return this;
  }

  [Bindable(true)]
  [LabelEditor]
  public string NameLabel() => Properties.String(Names.NameLabel);

  public ImportSourceTable NameLabel(string value)
  {
    Properties.String(Names.NameLabel, value);
    return this;
  }

  [Bindable(true)]
  [LabelEditor]
  public string ValueLabel() => Properties.String(Names.ValueLabel);

  public ImportSourceTable ValueLabel(string value)
  {
    Properties.String(Names.ValueLabel, value);
    return this;
  }

  [Bindable(true)]
  [LabelEditor]
  public string LastModifiedLabel() => Properties.String(Names.LastModifiedLabel);

  public ImportSourceTable LastModifiedLabel(string value)
  {
    Properties.String(Names.LastModifiedLabel, value);
    return this;
  }

  public ImportSourceTable() : base(Names.ImportSourceTable)
  {
  }

  public ImportSourceTable(PropertyCollection properties) : base(properties)
  {
  }

  /// <summary>
  /// Adds nothing beyond the base handling, since this class caches no nested objects.
  /// </summary>
  protected override void onPropertiesSet()
  {
    base.onPropertiesSet();
  }

  /// <summary>
  /// Each caption is read, run through the tokenizer and stored again, so the tokenizer receives
  /// whatever the getter returns, even for captions that were never set.
  /// </summary>
  protected override void culturize(Func<string, string> tokenizer)
  {
    // The order is label, name, value, then last-modified, and no step depends on another.
    this.Label(tokenizer(this.Label()));
    NameLabel(tokenizer(NameLabel()));
    ValueLabel(tokenizer(ValueLabel()));
    LastModifiedLabel(tokenizer(LastModifiedLabel()));
  }
}

/*
 * Describes a link visual whose label, path and form target are plain strings kept in the property
 * collection, each with a bindable getter and a chaining setter.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class FormLink : Visual<FormLink>
{
  /// <summary>
  /// Label uses nameof directly rather than the Names class, but the stored key is Label either
  /// way.
  /// </summary>
  [Bindable(true)]
  [LabelEditor]
  public string Label() => Properties.String(nameof(Label));

  public FormLink Label(string label)
  {
    Properties.String(nameof(Label), label);
    return this;
  }


  [Bindable(true)]
  [PathEditor]
  public string Path() => Properties.String(Names.Path);

  public FormLink Path(string path)
  {
    Properties.String(Names.Path, path);
    return this;
  }

  [Bindable(true)]
  [FormEditor]
  public string Form() => Properties.String(Names.Form);

  public FormLink Form(string form)
  {
    Properties.String(Names.Form, form);
    return this;
  }

  private static class Names
  {
    public const string Form = nameof(Form);
    public const string Path = nameof(Path);
  }

  /// <summary>
  /// Type and the default constructor's name are both FormLink.
  /// </summary>
  public override string Type => nameof(FormLink);

  public FormLink() : base(nameof(FormLink))
  {
  }

  public FormLink(PropertyCollection properties) : base(properties)
  {
  }
}

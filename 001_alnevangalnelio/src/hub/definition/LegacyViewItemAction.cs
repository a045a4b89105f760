/*
 * Item action that opens a view with a parameter string, a modal setting and a preview-only flag.
 * It is stored under the name "LegacyView", which ItemActionCollection uses to pick this class on
 * load.
 */
using System;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
  [Bindable(true)]
  public class LegacyViewItemAction : ItemAction
  {
    [Bindable(true)]
    public string View() { return Properties.String(Names.View); }

    public LegacyViewItemAction View(string view) { Properties.String(Names.View, view); return this; }

    [Bindable(true)]
    public string Parameters() { return Properties.String(Names.Parameters); }

    public LegacyViewItemAction Parameters(string parameters) { Properties.String(Names.Parameters, parameters); return this; }

    [Bindable(true)]
    public bool? IsModal() { return Properties.BoolOrDefault(Names.IsModal); }

    public LegacyViewItemAction IsModal(bool? isModal) { Properties.Bool(Names.IsModal, isModal); return this; }

    [Bindable(true)]
    public bool PreviewOnly() { return Properties.BoolOrDefault(Names.PreviewOnly, false).Value; }
    public LegacyViewItemAction PreviewOnly(bool previewOnly) { Properties.Bool(Names.PreviewOnly, previewOnly); return this; }

    public LegacyViewItemAction() : base(Names.LegacyView) { }

    public LegacyViewItemAction(PropertyCollection properties) : base(properties) { }

    private static class Names
    {
      public const string LegacyView = "LegacyView";
      public const string View = "View";
      public const string Parameters = "Parameters";
      public const string PreviewOnly = "PreviewOnly";
      public const string IsModal = "IsModal";
    }
  }
}

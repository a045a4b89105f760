/*
 * Form settings for a set of items, namely mode, form name and app hosts, all stored as strings in
 * a property collection named "ItemsForm".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition {
  public class ItemsForm : Propertied
  {
  public string Mode() { return Properties.String(Names.Mode); }

  public ItemsForm Mode(string mode) { Properties.String(Names.Mode, mode); return this; }

  public string Form() { return Properties.String(Names.Form); }

  public ItemsForm Form(string form) { Properties.String(Names.Form, form); return this; }

  public string AppHosts() { return Properties.String(Names.AppHosts); }

  public ItemsForm AppHosts(string appHosts) { Properties.String(Names.AppHosts, appHosts); return this; }

    public ItemsForm() : base( Names.ItemsForm ) { }

    /// <summary>
    /// Copy constructor: wraps a new PropertyCollection built from the source form's properties.
    /// </summary>
    public ItemsForm(ItemsForm itemsForm) : base(new PropertyCollection(itemsForm.Properties)) { }

    public ItemsForm(PropertyCollection properties) : base( properties ) { }

    private static class Names
    {
      public const string ItemsForm = "ItemsForm";
      public const string Mode = "Mode";
      public const string Form = "Form";
      public const string AppHosts = "AppHosts";
    }
  }
}

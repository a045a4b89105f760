/*
 * Item action that names a form and carries a flag for whether the form loads its defaults.
 */
namespace alnevan.galnelio.hub.itemaction 
{
  public class FormItemActionInfo: ItemActionInfo 
  {
    //Methods
    public string FormName()
    {
      return Properties.String(Names.FormName);
    }

    public FormItemActionInfo FormName(string formName)
    {
      Properties.String(Names.FormName, formName);
      return this;
    }

    public bool LoadDefaults()
    {
      // An unset LoadDefaults reads as true; only an explicitly stored false turns it off.
      return Properties.BoolOrDefault(Names.LoadDefaults, true).Value;
    }

    public FormItemActionInfo LoadDefaults(bool loadDefaults)
    {
      Properties.Bool(Names.LoadDefaults, loadDefaults);
      return this;
    }

    /// <summary>
    /// FormItemActionInfo is the type name the collection factory maps back to this class.
    /// </summary>
    public FormItemActionInfo() : base(Names.FormItemActionInfo)
    {
    }

    public FormItemActionInfo(alnevan.galnelio.property.PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
      public const string FormName = "FormName";
      public const string FormItemActionInfo = "FormItemActionInfo";
      public const string LoadDefaults = "LoadDefaults";
    }
  }
}

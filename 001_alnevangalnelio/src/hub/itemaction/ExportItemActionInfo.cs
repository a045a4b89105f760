/*
 * Item action for an export. It holds one string setting, read and written under the "ImportDef"
 * property key, and each setter returns this so calls can be chained.
 */
namespace alnevan.galnelio.hub.itemaction 
{
  public class ExportItemActionInfo: ItemActionInfo 
  {
    //Methods
    public string ImportDef()
    {
      return Properties.String("ImportDef");
    }

    public ExportItemActionInfo ImportDef(string name)
    {
      Properties.String("ImportDef", name);
      return this;
    }

    /// <summary>
    /// ItemActionInfoCollection's factory maps the type name passed here back to this class.
    /// </summary>
    public ExportItemActionInfo() : base("ExportItemActionInfo")
    {
    }

    public ExportItemActionInfo(alnevan.galnelio.property.PropertyCollection properties) : base(properties)
    {
    }

  }
}

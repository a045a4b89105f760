/*
 * Converts an EntityActionList to and from XML. Reading copies EntityDef, Ref and DataSource from
 * the element, then passes any nested EntityActions element to EntityActionLoader, which builds
 * each action. Writing sets the same three values and appends the list XML produced by that same
 * loader. Both overrides run the base implementation first.
 */
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader;

public class EntityActionListLoader : AppResourceLoaderBase<EntityActionList> {
  public EntityActionListLoader()
    : base("EntityActionList", "EntityActionLists") {}

  protected override void createFromXml(XElement entityActionListXml, EntityActionList entityActionList) {
    base.createFromXml(entityActionListXml, entityActionList);
    entityActionList.EntityDef   = entityActionListXml.GetString("EntityDef");
    entityActionList.Ref         = entityActionListXml.GetString("Ref");
    entityActionList.DataSource  = entityActionListXml.GetString("DataSource");
    // EntityActions is assigned only when the child element exists. A list without it keeps
    // whatever EntityActions value the object already had.
    if (entityActionListXml.Element("EntityActions") != null) {
      var entityActionsXml = entityActionListXml.Element("EntityActions");
      var loader           = new EntityActionLoader();
      entityActionList.EntityActions = loader.CreateListFromXml(entityActionsXml).ToList();
    }

  }

  protected override void createXml(EntityActionList entityActionList, XElement entityActionListXml) {
    base.createXml(entityActionList, entityActionListXml);
    entityActionListXml.SetValue("EntityDef", entityActionList.EntityDef);
    entityActionListXml.SetValue("Ref", entityActionList.Ref);
    entityActionListXml.SetValue("DataSource", entityActionList.DataSource);
    var entityActionLoader = new EntityActionLoader();
    entityActionListXml.Add(entityActionLoader.CreateListXml(entityActionList.EntityActions));

  }
}

/*
 * Reads and writes a single EntityAction as XML. Ref, EntityDef, EntityType and Debug are copied
 * directly. The optional Permission, MenuItem and Where children are each handed to their own
 * loader (PermissionLoader, MenuItemLoader, ConditionalLoader), created fresh on each call, which
 * owns that sub-format. Writing follows the same order and skips any child whose value is null;
 * for Where it also skips an empty list.
 */
using System.Xml.Linq;

using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader;

public class EntityActionLoader : AppResourceLoaderBase<EntityAction> {
  public EntityActionLoader() : base("EntityAction", "EntityActions") {}

  protected override void createFromXml(XElement entityActionXml, EntityAction entityAction) {
    base.createFromXml(entityActionXml, entityAction);
    entityAction.Ref            = entityActionXml.GetString("Ref");
    entityAction.EntityDef      = entityActionXml.GetString("EntityDef");
    // Both enums fall back to their Default member when read, and the same Default member is
    // passed again when writing.
    entityAction.EntityType     = entityActionXml.GetEnum("EntityType", EntityActionEntityType.Default);
    entityAction.Debug          = entityActionXml.GetEnum("Debug",      BooleanType.Default);
    // Each optional child is looked up by name. When the child is absent the matching property is
    // left untouched rather than set to a new object.
    var permissionXml           = entityActionXml.Element(PermissionXml.Permission );
    if (permissionXml != null) {
      var permissionLoader = new PermissionLoader();
      entityAction.Permission = permissionLoader.CreateFromXml(permissionXml);
    }
    var menuItemXml             = entityActionXml.Element("MenuItem");
    if (menuItemXml != null) {
      var menuItemLoader = new MenuItemLoader();
      entityAction.MenuItem = menuItemLoader.CreateFromXml(menuItemXml);
    }
    var whereXml                = entityActionXml.Element("Where");
    if (whereXml != null) {
      var conditionalLoader = new ConditionalLoader();
      entityAction.Where = conditionalLoader.CreateListFromXml(whereXml);
    }
  }

  protected override void createXml(EntityAction entityAction, XElement entityActionXml) {
    base.createXml(entityAction, entityActionXml);
    entityActionXml.SetValue("Ref",        entityAction.Ref);
    entityActionXml.SetValue("EntityDef",  entityAction.EntityDef);
    entityActionXml.SetValue("EntityType", entityAction.EntityType, EntityActionEntityType.Default);
    entityActionXml.SetValue("Debug",      entityAction.Debug,      BooleanType.Default);
    if (entityAction.Permission != null) {
      var permissionLoader = new PermissionLoader();
      entityActionXml.Add(permissionLoader.CreateXml(entityAction.Permission));
    }
    if (entityAction.MenuItem != null) {
      var menuItemLoader = new MenuItemLoader();
      entityActionXml.Add(menuItemLoader.CreateXml(entityAction.MenuItem));
    }
    // An empty Where list is treated like null, so no Where element is written. Reading that XML
    // back later leaves Where unassigned.
    if (entityAction.Where != null && entityAction.Where.Count > 0) {
      var conditionalLoader = new ConditionalLoader();
      entityActionXml.Add(conditionalLoader.CreateXmlFromList(entityAction.Where, "Where"));
    }
  }
}

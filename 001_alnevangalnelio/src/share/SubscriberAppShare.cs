/*
 * Plain data holder of five strings: an app name, a domain share id, and the label, parent menu
 * and key of a menu item. Each property is a plain get/set over its own field, and there is no
 * constructor, so all five start null until assigned.
 */
namespace alnevan.galnelio.share
{
  public class SubscriberAppShare
  {
    private string _appName;
    private string _domainShareId;
    private string _menuItemLabel;
    private string _menuItemParentMenu;
    private string _menuItemKey;

    public string AppName
    {
      get
      {
        return this._appName;
      }
      set
      {
        this._appName = value;
      }
    }

    public string DomainShareId
    {
      get
      {
        return this._domainShareId;
      }
      set
      {
        this._domainShareId = value;
      }
    }

    public string MenuItemLabel
    {
      get
      {
        return this._menuItemLabel;
      }
      set
      {
        this._menuItemLabel = value;
      }
    }

    public string MenuItemParentMenu
    {
      get
      {
        return this._menuItemParentMenu;
      }
      set
      {
        this._menuItemParentMenu = value;
      }
    }

    public string MenuItemKey
    {
      get
      {
        return this._menuItemKey;
      }
      set
      {
        this._menuItemKey = value;
      }
    }
  }
}

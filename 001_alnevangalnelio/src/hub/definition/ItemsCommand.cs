/*
 * A command that acts on the items at ItemsPath, with an include-all flag that defaults to false.
 * Visibility and enabled conditions are exposed only as the collections built by onPropertiesSet
 * from stored "VisibleWhen" and "EnabledWhen" subtrees. There are no setters for them, so they are
 * null unless loaded properties contain those subtrees.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.hub.definition
{
  public class ItemsCommand : Command
  {
    /// <summary>
    /// Builds a new ItemsCommand over a cloned property collection, so edits to the copy go to that
    /// clone rather than through this command's properties.
    /// </summary>
    public override Command Clone()
    {
      return new ItemsCommand( Properties.Clone() );
    }

    public string ItemsPath()
    {
      return Properties.String( Names.ItemsPath );
    }

    public ItemsCommand ItemsPath( string itemsPath )
    {
      Properties.String( Names.ItemsPath, itemsPath );
      return this;
    }

    public bool IncludeAll()
    {
      // An unset flag reads as false.
      return Properties.BoolOrDefault( Names.IncludeAll, false ).Value;
    }

    public ItemsCommand IncludeAll( bool includeAll ) 
    {
      Properties.Bool( Names.IncludeAll, includeAll );
      return this;
    }

    /// <summary>
    /// Returns the whole collection, which may be null, not its first condition.
    /// </summary>
    public ConditionCollection VisibleWhen()
    {
      return _visibleConditions;
    }

    public ConditionCollection EnabledWhen()
    {
      return _enabledConditions;
    }

    public ItemsCommand() : base( Names.ItemsCommand ) { }

    public ItemsCommand( PropertyCollection propertyCollection ) : base( propertyCollection ) { }

    protected override void onPropertiesSet() {
      base.onPropertiesSet();

      var visibleProperties = Properties.Properties( Names.VisibleWhen );
      if (visibleProperties != null) {
        _visibleConditions = new ConditionCollection( visibleProperties );
      }

      var enabledProperties = Properties.Properties( Names.EnabledWhen );
      if (enabledProperties != null) {
        _enabledConditions = new ConditionCollection( enabledProperties );
      }
    }

    private ConditionCollection _visibleConditions;
    private ConditionCollection _enabledConditions;

    private static class Names
    {
      public const string ItemsCommand = "ItemsCommand";
      public const string ItemsPath = "ItemsPath";
      public const string VisibleWhen = "VisibleWhen";
      public const string EnabledWhen = "EnabledWhen";
      public const string IncludeAll = "IncludeAll";
    }
  }
}

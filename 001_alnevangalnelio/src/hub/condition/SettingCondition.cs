using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition;

/// <summary>
/// User attribute app.AppName is condition of the task. 
/// </summary>
[Bindable(true)]
public class SettingCondition : TypeCondition<SettingCondition>
{
	[Bindable(true)]
	[AppNameEditor(true)]
	public string AppName() => Properties.String(Names.AppName);
	public SettingCondition AppName(string appName)
	{
		Properties.String(Names.AppName, appName);
		return this;
	}

    /// <summary>
    /// Name can be custom app attribute, or default attribute.  Default attributes include:<br/>
    /// app.Company.AllowPartitionGroups<br/>
    /// app.Company.AllowUserGroups<br/>
    /// app.Company.FiscalYearStart<br/>
    /// app.Company.Name<br/>
    /// app.Company.PartitionsRootId<br/>
    /// app.Company.Path<br/>
    /// app.Company.Subscription<br/>
    /// app.CostProject.BaseCurrency<br/>
    /// app.CostProject.ExchangeRate<br/>
    /// app.CostProject.Name<br/>
    /// app.CostProject.Path<br/>
    /// app.Currency.Code<br/>
    /// app.Currency.Name<br/>
    /// app.Currency.Precision<br/>
    /// app.Currency.Symbol<br/>
    /// app.Path
    /// </summary>
    [Bindable(true)]
	[DisplayLabel]
	[SettingEditor]
	public string Name() => Properties.String(Names.Name);
	public SettingCondition Name(string name)
	{
		Properties.String(Names.Name, name);
		return this;
	}

    /// <summary>
    /// When no scope is stored, the partition scope is used.
    /// </summary>
    public PartitionScope PartitionScope() => Properties.EnumOrDefault<PartitionScope>(Names.PartitionScope, alnevan.galnelio.hub.query.PartitionScope.Partition);
    public SettingCondition PartitionScope(PartitionScope scope)
    {
        Properties.Enum<PartitionScope>(Names.PartitionScope, scope);
        return this;
    }

    public SettingCondition() : base("Setting") { }
    /// <summary>
    /// Allows a subclass or caller to store another condition name than "Setting".
    /// </summary>
    public SettingCondition(string name) : base(name) { }
    public SettingCondition(PropertyCollection properties) : base(properties) { }

    private static class Names
    {
        public const string AppName = "AppName";
        public const string Name = "Name";
        public const string PartitionScope = "PartitionScope";
    }
}

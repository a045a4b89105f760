/*
 * Describes a match rule kept in stored properties: a label, a link-to-existing flag, an optional
 * From entity part and an ordered list of source and target path pairs. The label and flag are
 * read and written straight through Properties. From and the path list are also cached in fields
 * that wrap nested property collections. onPropertiesSet rebuilds those wrappers from the stored
 * collections, and the path list is created lazily on the first added path or in IBuild.Prepare.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.generators;
using alnevan.galnelio.resourcebuilder.attribute;


namespace alnevan.galnelio.app.documenttask;

[Bindable(true)]
public class DataMatch : Propertied, IBuild
{
	private static class Names
	{
		public const string DataPaths = "DataPaths";
	}
	
	private DataMatchFrom? _from;
	private DataMatchDataPathCollection? _dataPaths;

	[Bindable(true)]
	[LabelEditor]
	public string? Label() => Properties.String("Label");
	
	public DataMatch Label(string? label)
	{
		Properties.String("Label", label);
		return this;
	}
	
	/// <summary>
	/// LinkToExisting is read with a default of false.
	/// </summary>
	[Bindable(true)]
	public bool LinkToExisting() => Properties.BoolOrDefault("LinkToExisting", false)!.Value;
	
	public DataMatch LinkToExisting(bool linkToExisting)
	{
		Properties.Bool("LinkToExisting", linkToExisting);
		return this;
	}
	
	[Bindable(true)] public DataMatchFrom? From() => _from;
	public DataMatch From(DataMatchFrom? from)
	{
		// Stores the nested properties of from, or null when from is null, and keeps the wrapper
		// in step so From() returns the same object.
		Properties.Properties("From", from?.Properties);
		_from = from;
		return this;
	}
	
	/// <summary>
	/// Until a path is added or the object is prepared, an empty ordered sequence is returned
	/// instead of null.
	/// </summary>
	[Bindable(true)] public IOrdered<DataMatchDataPath> DataPaths() => _dataPaths ?? OrderedHelper<DataMatchDataPath>.Empty;
	public DataMatch DataPath(DataMatchDataPath dataPath)
	{
		createDataMatches();
		_dataPaths!.Add(dataPath);
		return this;
	}
	
	/// <summary>
	/// Creates the nested collection only once, so repeat calls keep the paths added earlier.
	/// </summary>
	private void createDataMatches()
	{
		if (_dataPaths == null)
			_dataPaths = new(Properties.New(Names.DataPaths));
	}
	

	public DataMatch() : base("DataPaths")
	{
	}
	
	public DataMatch(PropertyCollection properties) : base(properties)
	{
	}

	public static DataMatch Create(PropertyCollection properties)
	{
		return new(properties);
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		// Stored collections are wrapped again; absent ones leave the fields as they were.
		if (Properties.Properties(Names.DataPaths) is { } dataPaths)
			_dataPaths = new(dataPaths);
		if (Properties.Properties("From") is { } from)
			_from = new(from);
	}
	
	void IBuild.Prepare()
	{
		createDataMatches();
	}
}

public class DataMatchCollection : PropertiedCollection<DataMatch>
{
	public DataMatchCollection(string name) : base(name, DataMatch.Create)
	{
	}
	
	public DataMatchCollection(PropertyCollection properties) : base(properties, DataMatch.Create)
	{
	}
}

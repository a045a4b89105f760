/*
 * Holds one pair of paths for a data match, a source path and a target path, both stored as plain
 * strings in Properties; DataMatchDataPathCollection builds each item from a property collection
 * through Create.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.generators;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.app.documenttask;

[Bindable(true)]
public class DataMatchDataPath : Propertied
{
	private static class Names
	{
		public const string DataPath = "DataPath";
	}

	[Bindable(true)]
	[PathEditor]
	public string? SourcePath() => Properties.String("SourcePath");
	
	/// <summary>
	/// The source path is written through FromPath but read back through SourcePath, and both use
	/// the same SourcePath key.
	/// </summary>
	public DataMatchDataPath FromPath(string? sourcePath)
	{
		Properties.String("SourcePath", sourcePath);
		return this;
	}
	
	[Bindable(true)]
	[PathEditor]
	public string? TargetPath() => Properties.String("TargetPath");

	public DataMatchDataPath TargetPath(string? targetPath)
	{
		Properties.String("TargetPath", targetPath);
		return this;
	}

	public DataMatchDataPath() : base("DataPath")
	{
	}
	
	public DataMatchDataPath(PropertyCollection properties) : base(properties)
	{
	}
	
	/// <summary>
	/// Factory handed to the collection base so it can wrap each stored property collection.
	/// </summary>
	public static DataMatchDataPath Create(PropertyCollection properties)
	{
		return new(properties);
	}
}

public class DataMatchDataPathCollection : PropertiedCollection<DataMatchDataPath>
{
	public DataMatchDataPathCollection(string name) : base(name, DataMatchDataPath.Create)
	{
	}
	
	public DataMatchDataPathCollection(PropertyCollection properties) : base(properties, DataMatchDataPath.Create)
	{
	}
}

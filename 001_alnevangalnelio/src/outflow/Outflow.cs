/*
 * Holds the request for an outflow run: a partition path and id, how partitions are resolved and
 * whether child partitions are included, a name, parameters, and named sets of local entity ids.
 * OutflowController.Run passes an Outflow to OutflowLoader.CreateXml, which turns it into the XML
 * sent with the command.
 */
using alnevan.galnelio.inflow;
using System.Collections.Generic;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.outflow
{
  #region NamedEntitySource
  /// <summary>
  /// Identifies a set of entities by their local entity id
  /// and assigns the given name to the entities.
  /// </summary>
  public class NamedEntitySource
  {

    public string Name { get; set; }
    
    /// <summary>
    /// A list of local entity ids
    /// </summary>
    public List<long> Values { get; set; }


    /// <summary>
    /// Values starts as an empty list so ids can be added at once; Name stays null until set.
    /// </summary>
    public NamedEntitySource()
    {
      Values = new List<long>();
    }
  }
  #endregion


	#region Outflow
	public class Outflow
	{
		private string _partitionPath;
		private long _partitionId;
    private ResolvePartitionType _resolvePartition;
    private ChildPartitionType _childPartitionType;
    private string _name;
		private ParameterCollection _parameters;
    private List<NamedEntitySource> _namedEntitySources;

		public string PartitionPath
		{
			get { return _partitionPath; }
			set { _partitionPath = value; }
    }

    public long PartitionId
    {
      get { return _partitionId; }
      set { _partitionId = value; }
    }

    public ResolvePartitionType ResolvePartition
    {
      get { return _resolvePartition; }
      set { _resolvePartition = value; }
    }

    public ChildPartitionType ChildPartitionInclusion
    {
      get { return _childPartitionType; }
      set { _childPartitionType = value; }
    }

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

		public ParameterCollection Parameters
		{
			get { return _parameters; }
			set { _parameters = value; }
    }

    public List<NamedEntitySource> NamedEntitySources
    {
      get { return _namedEntitySources; }
      set { _namedEntitySources = value; }
    }


    /// <summary>
    /// Only Parameters is created here. NamedEntitySources stays null until it is assigned, so code
    /// that reads it must allow for null.
    /// </summary>
    public Outflow()
		{
			Parameters = new ParameterCollection();
    }
	}
  #endregion
}

/*
 * Links a data source name and select path to an optional AutoNumber and a collection of
 * dependency select paths.
 */
using alnevan.galnelio.autonumber;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.data
{
	public class DataSourceSelectAutoNumber
	{
		#region Members
		private string _dataSourceName;
		private string _fullSelectPath;
		private AutoNumber _autoNumber;
		private DependencyRelationshipCollection _dependencySelectPaths;
		#endregion

		#region Public members

		public string DataSourceName
		{
			get { return _dataSourceName; }
			set	{ _dataSourceName = value; }
		}

		public string FullSelectPath
		{
			get { return _fullSelectPath; }
			set	{ _fullSelectPath = value; }
		}

		public AutoNumber AutoNumber
		{
			get { return _autoNumber; }
			set	{ _autoNumber = value; }
		}

		public DependencyRelationshipCollection DependencySelectPaths
		{
			get { return _dependencySelectPaths; }
			set	{ _dependencySelectPaths = value; }
		}
		#endregion

		#region Constructors

		public DataSourceSelectAutoNumber()
		{
			// Only this constructor creates the dependency collection; the copy constructor does
			// not chain here.
			DependencySelectPaths = new DependencyRelationshipCollection("DependencySelectPaths");
		}

		/// <summary>
		/// Does not chain to the default constructor, so every member comes from the source; a null
		/// source AutoNumber leaves the copy's AutoNumber null.
		/// </summary>
		public DataSourceSelectAutoNumber(DataSourceSelectAutoNumber dataSourceSelectAutoNumber)
		{
			DataSourceName = dataSourceSelectAutoNumber.DataSourceName;
			FullSelectPath = dataSourceSelectAutoNumber.FullSelectPath;

			// AutoNumber can be null...
			if (dataSourceSelectAutoNumber.AutoNumber != null)
			{
				// Copies through AutoNumber's own copy constructor with the flag true, so the copy
				// gets its own AutoNumber object.
				AutoNumber = new AutoNumber(dataSourceSelectAutoNumber.AutoNumber, true);
			}

			DependencySelectPaths = dataSourceSelectAutoNumber.DependencySelectPaths; // shared reference, not cloned
		}
		#endregion
	}
}

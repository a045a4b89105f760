/*
 * Holds the settings for one data-source query: paging, partition scope, select and
 * child-partition modes, and which definitions and lookups to return. It also carries named
 * parameters, a field list, match rules and search text. One constructor seeds it from a
 * DataSource, filling each parameter with its value or, when that is empty, its default. Another
 * copies existing criteria, building fresh collections for parameters, fields, partition ids,
 * shadow keys, search criteria and matches rather than sharing the source's. Members marked
 * DataMember travel with serialization; ParameterEntity does not. Name lookups go through
 * GetParameterValue, which the string indexer reuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query.match;
using alnevan.galnelio.parameter;
using alnevan.galnelio.partition;

namespace alnevan.galnelio.data
{
	[DataContract]
	public class DataSourceCriteria
	{
		#region Members
		/// <summary>
		/// Backs Matches. It is null after the default constructor and is only filled by the
		/// DataSource constructor or copied from a source whose Matches is not null.
		/// </summary>
		private MatchCollection _matches;

        [DataMember]
        public List<long> PartitionIds { get; set; } = new List<long>();
		#endregion

        #region Constructor
        /// <summary>
        /// Defaults are page 1 of 100 rows, with empty field, parameter and search collections.
        /// Matches stays null and every flag is false.
        /// </summary>
        public DataSourceCriteria()
        {
            DataFields = new DataFieldCollection();
            Parameters = new ParameterCollection();
            SearchResultCriteria = new SearchResultCriteria();
            Page = 1;
            PageSize = 100;
        }

        /// <summary>
        /// Chains to the default constructor so Parameters exists before the loop writes into it.
        /// Column and entity definitions are switched off and lookups switched on, whatever the
        /// source says.
        /// </summary>
        public DataSourceCriteria(DataSource dataSource)
            : this()
        {
            IncludeColumnDefs = false;
            IncludeEntityDefs = false;
            IncludeLookups = true;
            SelectMode = dataSource.SelectMode;
            ChildPartitionMode = dataSource.ChildPartitionMode;
            Deleted = dataSource.Deleted;

            // Only this constructor creates Matches, so criteria built from a data source always
            // have a match collection.
            Matches = new MatchCollection("Matches");


            foreach (Parameter sourceParameter in dataSource.Parameters)
            {
                // A null value is turned into an empty string so that null and empty both fall
                // back to the default. For example, Value null with DefaultValue "10" stores "10";
                // the default may itself be null.
                string value = sourceParameter.Value ?? string.Empty;
                // Use the default parameter if the source value is empty.
                if (string.IsNullOrEmpty(value))
                {
                    value = sourceParameter.DefaultValue;
                }

                Parameters.SetParameterValue(sourceParameter.Name, value);
            }
        }

        /// <summary>
        /// Chains to the default constructor and then overwrites every copied member. The source
        /// must have a non-null SearchResultCriteria, Parameters and DataFields, because all three
        /// are read without checks.
        /// </summary>
        public DataSourceCriteria(DataSourceCriteria criteria)
            : this()
        {
            ChildPartitionMode = criteria.ChildPartitionMode;
            IgnorePaging = criteria.IgnorePaging;
            IncludeColumnDefs = criteria.IncludeColumnDefs;
            IncludeEntityDefs = criteria.IncludeEntityDefs;
            IncludeLookups = criteria.IncludeLookups;
            IncludeSearchResultHighlighting = criteria.IncludeSearchResultHighlighting;
            Page = criteria.Page;
            PageSize = criteria.PageSize;
            PartitionId = criteria.PartitionId;
            PartitionName = criteria.PartitionName;
            SelectMode = criteria.SelectMode;
            RowOffset = criteria.RowOffset;
            // A new SearchResultCriteria copies the text and highlight flag, so changing the
            // copy's search text leaves the source's unchanged.
            SearchResultCriteria = new SearchResultCriteria(criteria.SearchResultCriteria);
            Deleted = criteria.Deleted;
            AllowSelectTrimming = criteria.AllowSelectTrimming;
            // Keeps null as null instead of substituting an empty list.
            PartitionIds = criteria.PartitionIds == null ? null : new List<long>(criteria.PartitionIds);

            // ParameterEntity is not serialized, so this constructor is the only place it is
            // carried over.
            if (criteria.ParameterEntity != null)
            {
                ParameterEntity = new Entity(criteria.ParameterEntity, copyKeys: true);
            }

            // Clears first so the result holds exactly the source's parameters, each a new
            // Parameter built from the original.
            Parameters.Clear();

            foreach (Parameter parameter in criteria.Parameters)
            {
                Parameter newParameter = new Parameter(parameter);

                Parameters.Add(newParameter);
            }

            DataFields.Clear();

            foreach (string field in criteria.DataFields)
            {
                DataFields.Add(field);
            }

            // A null or empty source sequence leaves TaskShadowKeys null on the copy; for example,
            // a source with zero keys yields null, not an empty list.
            if (criteria.TaskShadowKeys != null && criteria.TaskShadowKeys.Count() > 0)
            {
                List<Guid> newShadowKeys = new List<Guid>();

                foreach (Guid key in criteria.TaskShadowKeys)
                {
                    newShadowKeys.Add(key);
                }

                TaskShadowKeys = newShadowKeys;
            }

            if (criteria.Matches != null)
            {
                // Builds a new collection from the cloned Properties instead of reusing the
                // source's collection.
                Matches = new MatchCollection(criteria.Matches.Properties.Clone());
            }
        }
        #endregion

        #region Public members
        [DataMember]
		public DataSourceChildPartitionMode ChildPartitionMode { get; set; }
		/// <summary>
		/// These Get and Set methods read and write the same auto-property, with no further logic.
		/// </summary>
		public DataSourceChildPartitionMode GetChildPartitionMode()
		{
			return ChildPartitionMode;
		}
		public void SetChildPartitionMode(DataSourceChildPartitionMode childPartitionMode)
		{
			ChildPartitionMode = childPartitionMode;
		}
		/// <summary>
		/// Uses case-sensitive Enum.TryParse. An unknown, empty or null string leaves the mode
		/// unchanged instead of throwing, while a numeric string such as "7" parses even if it
		/// names no member.
		/// </summary>
		public void SetChildPartitionMode(string childPartitionMode)
		{
			if (Enum.TryParse(childPartitionMode, out DataSourceChildPartitionMode mode))
			{
				ChildPartitionMode = mode;
			}
		}

		[DataMember]
		public bool Deleted { get; set; }

        [DataMember]
        public bool AllowSelectTrimming { get; set; }

        [DataMember]
		public bool IgnorePaging { get; set; }
		public bool GetIgnorePaging()
		{
			return IgnorePaging;
		}
		public void SetIgnorePaging(bool ignorePaging)
		{
			IgnorePaging = ignorePaging;
		}

		[DataMember]
		public bool IncludeColumnDefs { get; set; }
		public bool GetIncludeColumnDefs()
		{
			return IncludeColumnDefs;
		}
		public void SetIncludeColumnDefs(bool includeColumnDefs)
		{
			IncludeColumnDefs = includeColumnDefs;
		}

		[DataMember]
		public IEnumerable<Guid> TaskShadowKeys { get; set; }
		public IEnumerable<Guid> GetTaskShadowKeys()
		{
			return TaskShadowKeys;
		}
		/// <summary>
		/// Stores the given sequence as is, so later changes to that sequence show through here.
		/// </summary>
		public void SetTaskShadowKeys(IEnumerable<Guid> taskShadowKeys)
		{
			TaskShadowKeys = taskShadowKeys;
		}

		[DataMember]
		public bool IncludeEntityDefs { get; set; }
		public bool GetIncludeEntityDefs()
		{
			return IncludeEntityDefs;
		}
		public void SetIncludeEntityDefs(bool includeEntityDefs)
		{
			IncludeEntityDefs = includeEntityDefs;
		}

		[DataMember]
		public bool IncludeLookups { get; set; }
		public bool GetIncludeLookups()
		{
			return IncludeLookups;
		}
		public void SetIncludeLookups(bool includeLookups)
		{
			IncludeLookups = includeLookups;
		}

		[DataMember]
		public bool IncludeSearchResultHighlighting { get; set; }
		public bool GetIncludeSearchResultHighlighting()
		{
			return IncludeSearchResultHighlighting;
		}
		public void SetIncludeSearchResultHighlighting(bool includeSearchResultHighlighting)
		{
			IncludeSearchResultHighlighting = includeSearchResultHighlighting;
		}

		[DataMember]
		public long Page { get; set; }
		public long GetPage()
		{
			return Page;
		}
		public void SetPage(long page)
		{
			Page = page;
		}

		[DataMember]
		public long PageSize { get; set; }
		public long GetPageSize()
		{
			return PageSize;
		}
		public void SetPageSize(long pageSize)
		{
			PageSize = pageSize;
		}

		[DataMember]
		public ParameterCollection Parameters { get; set; }
		public ParameterCollection GetParameters()
		{
			return Parameters;
		}
		public void SetParameters(ParameterCollection parameters)
		{
			Parameters = parameters;
		}

		/// <summary>
		/// Has no Get/Set method pair, unlike most members here.
		/// </summary>
		[DataMember]
		public MatchCollection Matches
		{
			get { return _matches; }
			set	{ _matches = value; }
		}

		[DataMember]
		public DataFieldCollection DataFields { get; set; }
		public DataFieldCollection GetDataFields()
		{
			return DataFields;
		}

		[DataMember]
		public long PartitionId { get; set; }
		public long GetPartitionId()
		{
			return PartitionId;
		}
		public void SetPartitionId(long partitionId)
		{
			PartitionId = partitionId;
		}

		[DataMember]
		public string PartitionName { get; set; }
		public string GetPartitionName()
		{
			return PartitionName;
		}
		public void SetPartitionName(string partitionName)
		{
			PartitionName = partitionName;
		}

		[DataMember]
		public long RowOffset { get; set; }
		public long GetRowOffset()
		{
			return RowOffset;
		}
		public void SetRowOffset(long rowOffset)
		{
			RowOffset = rowOffset;
		}

		[DataMember]
		public DataSourceSelectMode SelectMode { get; set; }
		public DataSourceSelectMode GetSelectMode()
		{
			return SelectMode;
		}
		public void SetSelectMode(DataSourceSelectMode selectMode)
		{
			SelectMode = selectMode;
		}

		[DataMember]
		public SearchResultCriteria SearchResultCriteria { get; set; }
		public SearchResultCriteria GetSearchResultCriteria()
		{
			return SearchResultCriteria;
		}
		public void SetSearchResultCriteria(SearchResultCriteria searchResultCriteria)
		{
			SearchResultCriteria = searchResultCriteria;
		}

        // This isn't set up for serialization, so it is used on the client side only.
        public Entity ParameterEntity { get; set; }
        #endregion

        #region Public helper members

        // To support access via indexers for scripts.
        public string this[string parameterName]
        {
            // The indexer is read-only; the name lookup happens in GetParameterValue.
            get { return GetParameterValue(parameterName); }

        }


        /// <summary>
        /// Returns the value of the first parameter whose Name equals the argument exactly
        /// (case-sensitive). A missing name yields an empty string, but a found parameter with a
        /// null Value returns null.
        /// </summary>
        public string GetParameterValue(string parameterName)
        {
            Parameter parameter = Parameters.FirstOrDefault(p => p.Name == parameterName);

            if(parameter == null)
            {
                return string.Empty;
            }

            return parameter.Value;
        }

        public bool HasParameter(string parameterName)
        {
            // Uses the same exact-name test as GetParameterValue, so the two agree on which names
            // exist.
            return Parameters.Any(p => p.Name == parameterName);
        }
        #endregion
    }
}

using System;
using System.Linq;

namespace alnevan.galnelio.data
{
	public class From
	{
		#region Members

		private FromSourceType _type;
		private string _entityDef;
		private string _alias;
		private string _name;

        #endregion
        #region Public members
        /// <summary>
        /// Possible values are : Database (default) or Entity
        /// </summary>
        public FromSourceType Type
        {
			get { return _type; }
			set	{ _type = value; }
		}
        /// <summary>
        /// EntityDef refers from an Entity. EntityDef (and it's extended definition EntityDefDefinition) specifies either the schema
        /// name of a database object or it can contain a EntityDef element.
        /// </summary>
        public string EntityDef
        {
			get { return _entityDef; }
			set	{ _entityDef = value; }
		}
        /// <summary>
        /// Alias provides alias support for the From.EntityDef node. This is helpful
        /// for a DataSourceInstance that refers to multiple Entities (joins) and columns
        /// are used for search criteria data or select fields - where disambiguating column names is important, even when 2 
        /// entity defs use the same column name.
        /// </summary>
        public string Alias
        {
			get { return _alias; }
			set	{ _alias = value; }
		}

        /// <summary>
        /// Falls back to EntityDef while no name is set. Assigning null or an empty string brings
        /// the fallback back.
        /// </summary>
        public string Name
        {
            get
            {
                if (!string.IsNullOrEmpty(_name))
                {
                    return _name;
                }

                return EntityDef;
            }
            set
            {
                _name = value;
            }
        }

        public string PartitionScope { get; set; }
        #endregion
        #region Constructors
        public From()
        {
		}

        /// <summary>
        /// Alias becomes an empty string here, not null.
        /// </summary>
        public From(FromSourceType type, string name) : this(type, name, string.Empty)
        {
        }

		/// <summary>
		/// Sets Name, not EntityDef, so EntityDef stays null and Name returns the given name.
		/// </summary>
		public From(FromSourceType type, string name, string alias)
		{
			Type = type;
			Name = name;
			Alias = alias;
		}

		/// <summary>
		/// Copies the backing field rather than Name, so a name that only falls back to EntityDef
		/// is not fixed as an explicit name in the copy.
		/// </summary>
		public From(From from)
		{
			Type = from.Type;
			EntityDef = from.EntityDef;
			Alias = from.Alias;
            PartitionScope = from.PartitionScope;
            _name = from._name;
        }
		#endregion
	}
}

using alnevan.galnelio.entity;

namespace alnevan.galnelio.data
{
	/// <summary>
	/// Filter flags for an entity query. The constructor sets them so that a default filter returns
	/// only active entities, without file folders.
	/// </summary>
	public class EntityFilter
	{
		#region Members
		private bool _isActive;
		private bool _includeFileFolders;
		private bool _excludeNonRecyclables;
		private InactiveState _inactiveState;
		#endregion

        #region Public members
        /// <summary>
        /// Returns only entities that are active.
        /// </summary>
        public bool IsActive
        {
			get { return _isActive; }
			set	{ _isActive = value; }
		}

        /// <summary>
        /// Retrieve any file folders attached to the entities.
        /// </summary>
        public bool IncludeFileFolders
        {
			get { return _includeFileFolders; }
			set	{ _includeFileFolders = value; }
		}

        /// <summary>
        /// Returns only entities that are active and have not exceed their recyclable lifecycle.
        /// </summary>
        public bool ExcludeNonRecyclables
        {
            get { return _excludeNonRecyclables; }
			set	{ _excludeNonRecyclables = value; }
		}

        /// <summary>
        /// Includes or excludes active, inactive or both in the data set.
        /// Warning: This does not work for Collections.
        /// </summary>
        public InactiveState InactiveState
        {
			get { return _inactiveState; }
			set	{ _inactiveState = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Defaults: active only, no file folders, non-recyclables not excluded, and the default
		/// inactive state.
		/// </summary>
		public EntityFilter()
		{
            ExcludeNonRecyclables = false;
            IsActive = true; // Note:  If this field is true Mark deletes will not be retrieved
			IncludeFileFolders = false;			
			InactiveState = InactiveState.Default;
		}
		#endregion
	}
}

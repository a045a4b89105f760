using System;
using System.Collections.Generic;

namespace alnevan.galnelio.user
{
	/// <summary>
	/// Both lists let a client that loads companies or groups in batches say which ones it already
	/// has.
	/// </summary>
	public class UserContactsRequest
	{
		/// <summary>
		/// Gets or sets the last updated. Used to request latest changed
		/// users.
		/// </summary>
		/// <value>The last updated.</value>
		public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Gets or sets the loaded companies. Used when client loaded iteratively instead of all companies at once
        /// </summary>
        /// <value>The loaded companies.</value>
        public List<long> LoadedCompanies { get; set; }

        /// <summary>
        /// Gets or sets the loaded groups.
        /// Only relevant when adding groups iteratively instead of all at once
        /// </summary>
        /// <value>The loaded groups.</value>
        public List<long> LoadedGroups { get; set; }
	}
}

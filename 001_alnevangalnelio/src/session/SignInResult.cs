using System.Collections.Generic;
using System.Xml.Serialization;

namespace alnevan.galnelio.session
{
	using domain;

    /// <summary>
    /// Represents a SignInResult.
    /// </summary>
    public class SignInResult
    {
        /// <summary>
        /// Backs the Property Domains.
        /// </summary>
        private List<Domain> _domains;
        /// <summary>
        /// Gets or sets the list of Domains Available to the session.
        /// </summary>
        /// <value>List of <see cref="alnevan.galnelio.domain.Domain"/>.</value>
        public List<Domain> Domains { get => _domains; set => _domains = value; }
		/// <summary>
        /// Backs the Property Session.
        /// </summary>
        private Session _session;
		/// <summary>
		/// Gets or sets the session.
		/// </summary>
		/// <value>
		/// The session.
		/// </value>
		public Session Session { get => _session; set => _session = value; }

    }
}

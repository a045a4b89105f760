using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
  /// <summary>
  /// Loader for <see cref="SearchResultCriteria" />.
  /// </summary>
  public class SearchResultCriteriaLoader : LoaderBase<SearchResultCriteria>
  {
    #region Constructor

    /// <summary>
    /// Creates a new instance of <see cref="SearchResultCriteriaLoader" /> for building
    /// a <see cref="SearchResultCriteria" /> using the specified session.
    /// </summary>
    /// <param name="session">
    /// The <see cref="SessionInstance" /> to use for key preparation.
    /// </param>
    public SearchResultCriteriaLoader(SessionInstance session)
      : base("SearchResultCriteria", "SearchResultCriterias", session)
    {
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// Create the <see cref="SearchResultCriteria" /> instance from the
    /// <see cref="XElement" />.
    /// </summary>
    /// <param name="criteriaXml">The <see cref="XElement"/> instance.</param>
    /// <param name="criteria">The <see cref="SearchResultCriteria" /> instance
    /// to load.</param>
    protected override void createFromXml(XElement criteriaXml, SearchResultCriteria criteria)
    {
      // Text is read as a plain string with no decoding.
      criteria.SearchText = criteriaXml.GetString("SearchText");
      // Written with false as its default below, so the read side has to treat an absent value as
      // false.
      criteria.IncludeHighlights = criteriaXml.GetBool("IncludeHighlights");
    }

    /// <summary>
    /// Create the <see cref="XElement" /> instance from this
    /// <see cref="SearchResultCriteria" />.
    /// </summary>
    /// <param name="criteria">The <see cref="SearchResultCriteria" />
    /// instance to load the <see cref="XElement" /> from.</param>
    /// <param name="criteriaXml">The <see cref="XElement" /> instance
    /// to load the rest of the data from.</param>
    protected override void createXml(SearchResultCriteria criteria, XElement criteriaXml)
    {
      criteriaXml.SetValue("SearchText", criteria.SearchText);
      criteriaXml.SetValue("IncludeHighlights", criteria.IncludeHighlights, false);
    }

    #endregion
  }
}

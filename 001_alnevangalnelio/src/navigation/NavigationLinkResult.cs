/*
 * Extends the link request with Link, LinkText and Label properties over backing fields. Its own
 * Link hides the inherited one, so the static type of the reference decides which Link is read or
 * written.
 */
namespace alnevan.galnelio.navigation
{
    public class NavigationLinkResult : NavigationLinkRequest
    {
        private string _link;
        private string _linkText;
        private string _label;

        public string Link
        {
            get
            {
                return _link;
            }
            set
            {
                _link = value;
            }
        }

        public string LinkText
        {
            get
            {
                return _linkText;
            }
            set
            {
                _linkText = value;
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        public NavigationLinkResult()
        {
        }
        public NavigationLinkResult(NavigationLinkRequest nlr) : base(nlr)
        {

        }

        /// <summary>
        /// Copies only the three fields declared here; the inherited request fields keep their
        /// defaults.
        /// </summary>
        public NavigationLinkResult(NavigationLinkResult nlr)
        {
            Link = nlr.Link;
            LinkText = nlr.LinkText;
            Label = nlr.Label;
        }
    }
}

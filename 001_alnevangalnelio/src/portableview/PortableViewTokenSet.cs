/*
 * Groups the tokens for one portable view of one app with the view's name and label. There are
 * three lists: entity-attribute tokens, culture tokens and a separate list of common
 * entity-attribute tokens. The default constructor starts all three lists empty. The copy
 * constructor fills new list objects from the source, so adding or removing entries on one set
 * does not change the other set's lists.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.portableview
{
    public class PortableViewTokenSet
    {
        private string _appName;
        private string _portableViewName;
        private string _portableViewLabel;
        private List<PortableViewEntityAttributeToken> _entityAttributeTokens;
        private List<PortableViewCultureToken> _cultureTokens;
        private List<PortableViewEntityAttributeToken> _commonEntityAttributeTokens;

        public PortableViewTokenSet()
        {
            EntityAttributeTokens = new List<PortableViewEntityAttributeToken>();
            CultureTokens = new List<PortableViewCultureToken>();
            CommonEntityAttributeTokens = new List<PortableViewEntityAttributeToken>();
        }

        /// <summary>
        /// Copies the three strings and builds new lists. AddRange throws ArgumentNullException if
        /// a source list was set to null through its setter.
        /// </summary>
        public PortableViewTokenSet(PortableViewTokenSet tokenSet)
        {
            AppName = tokenSet.AppName;
            PortableViewName = tokenSet.PortableViewName;
            PortableViewLabel = tokenSet.PortableViewLabel;
            // The lists are created before AddRange so the copy never shares the source's list
            // instances.
            EntityAttributeTokens = new List<PortableViewEntityAttributeToken>();
            CultureTokens = new List<PortableViewCultureToken>();
            CommonEntityAttributeTokens = new List<PortableViewEntityAttributeToken>();

            EntityAttributeTokens.AddRange(tokenSet.EntityAttributeTokens);
            CultureTokens.AddRange(tokenSet.CultureTokens);
            CommonEntityAttributeTokens.AddRange(tokenSet.CommonEntityAttributeTokens);
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public string PortableViewLabel
        {
            get { return _portableViewLabel; }
            set { _portableViewLabel = value; }
        }

        /// <summary>
        /// The setter replaces the whole list and accepts null. Only the two constructors guarantee
        /// a non-null list, so code that assigns here must keep that in mind.
        /// </summary>
        public List<PortableViewEntityAttributeToken> EntityAttributeTokens
        {
            get { return _entityAttributeTokens; }
            set { _entityAttributeTokens = value; }
        }

        public List<PortableViewCultureToken> CultureTokens
        {
            get { return _cultureTokens; }
            set { _cultureTokens = value; }
        }

        public List<PortableViewEntityAttributeToken> CommonEntityAttributeTokens
        {
            get { return _commonEntityAttributeTokens; }
            set { _commonEntityAttributeTokens = value; }
        }
    }
}

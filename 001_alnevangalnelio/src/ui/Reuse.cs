/*
 * Describes how something is reused: a ReuseMode, a list of Conditional entries under When, and a
 * ParameterCollection. ReuseLoader is named as its loader through the Loader attribute. The copy
 * constructor gives the copy new collections. Parameters are cloned one by one, while the When
 * list holds the same Conditional objects as the source.
 */
using System.Collections.Generic;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.ui
{
    [Loader( typeof( ReuseLoader ) )]
    public class Reuse
    {
        #region Constructors
        /// <summary>
        /// When starts as an empty list, but this constructor leaves Parameters null.
        /// </summary>
        public Reuse()
        {
            this.Mode = ReuseMode.Default;
            this.When = new List<alnevan.galnelio.condition.Conditional>();
        }

        public Reuse(Reuse reuse)
        {
            this.Mode = reuse.Mode;
            this.When = new List<Conditional>();
            if (reuse.When != null)
            {
                foreach (Conditional conditional in reuse.When)
                {
                    // The conditional itself is not cloned, so a change to one of these objects is
                    // seen by both the copy and the source.
                    this.When.Add(conditional);
                }
            }
            // This collection is always created, so a copy has a non-null Parameters collection
            // even when the source's is null.
            this.Parameters = new ParameterCollection();
            if (reuse.Parameters != null)
            {
                foreach (Parameter parameter in reuse.Parameters)
                {
                    this.Parameters.Add(new Parameter(parameter));
                }
            }

        }

        #endregion

        #region Properties
        public ReuseMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        public List<alnevan.galnelio.condition.Conditional> When
        {
            get { return _when; }
            set { _when = value; }
        }

        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        #endregion

        #region Fields
        private ReuseMode _mode;
        private List<Conditional> _when;
        private ParameterCollection _parameters;
	    #endregion
    }
}

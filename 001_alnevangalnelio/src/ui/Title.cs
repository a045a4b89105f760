/*
 * A title resource built on AppResourceBase, holding text plus a list of Conditional entries under
 * Where. TitleLoader is named as its loader through the Loader attribute. The copy constructor
 * first passes the source to the base copy constructor, then copies Text and fills a new Where
 * list with the same Conditional objects, not clones.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.ui
{
    [Loader( typeof( TitleLoader ) )]
    public class Title : AppResourceBase
    {
        #region Constructors
        public Title()
        {
            this.Where = new List<Conditional>();
        }

        public Title( Title title )
            : base( title )
        {
            this.Text = title.Text;
            this.Where = new List<Conditional>();
            // If the source's Where is null, the copy gets an empty list.
            if( title.Where != null )
            {
                foreach( Conditional conditional in title.Where )
                {
                    this.Where.Add( conditional );
                }
            }
        }
        #endregion

        #region Properties
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public List<Conditional> Where
        {
            get { return _where; }
            set { _where = value; }
        }
        #endregion

        #region Fields
        private string _text;
        private List<Conditional> _where;
        #endregion
    }
}

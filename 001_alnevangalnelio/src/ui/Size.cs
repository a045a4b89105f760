/*
 * Holds height and width as unparsed strings. The parameterless constructor leaves both null, and
 * the copy constructor copies both values.
 */
namespace alnevan.galnelio.ui
{
    public class Size
    {
        #region Constructor
        
        public Size()
        {
        }

        public Size(Size size)
        {
            this.Height = size.Height;
            this.Width = size.Width;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Stored as text, so no unit or range is checked here.
        /// </summary>
        public string Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public string Width
        {
            get { return _width; }
            set { _width = value; }
        }

        #endregion

        #region Field
        private string _height;
        private string _width;
        #endregion

    }
}

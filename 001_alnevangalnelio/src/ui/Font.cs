/*
 * Describes a font by name, size, bold and italic flags; the copy constructor copies all four
 * values, giving an independent object since each is a value type or an immutable string.
 */
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    public class Font
    {
        #region Private Members
        private bool _isItalic;
        private bool _isBold;
        private string _name;
        /// <summary>
        /// Size is a double with no range check, so zero or negative values are stored as given.
        /// </summary>
        private double _size;
        #endregion

        #region Public Properties
        public bool IsItalic
        {
            get { return _isItalic; }
            set { _isItalic = value; }
        }

        public bool IsBold
        {
            get { return _isBold; }
            set { _isBold = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public double Size
        {
            get { return _size; }
            set { _size = value; }
        }
        #endregion

        #region Constructors
        public Font()
        {
        }

        public Font(Font font)
        {
            IsItalic = font.IsItalic;
            IsBold = font.IsBold;
            Name = font.Name;
            Size = font.Size;
        }
        #endregion
    }
}

/*
 * Describes a visual style: a font, foreground and background values, the control type it targets,
 * a name, a Ref value and optional VisibleWhen conditions. StyleLoader is named as its loader
 * through the Loader attribute. The copy constructor copies the strings directly and clones both
 * the font and each condition.
 */
using System.Collections.Generic;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.ui
{
    [Loader( typeof( StyleLoader ) )]
    public class Style
    {
        #region Constructor
        public Style()
        {
            // Only Font is created here; VisibleWhen stays null until it is assigned.
            this.Font = new Font();
        }

        public Style(Style style)
        {
            this.TargetControlType = style.TargetControlType;
            this.Foreground = style.Foreground;
            this.Background = style.Background;
            this.Ref = style.Ref;
            this.Name = style.Name;
            // Both branches leave a non-null Font, so a copy never inherits a missing font from
            // its source.
            if (style.Font != null)
            {
                this.Font = new Font(style.Font);
            }
            else
            {
                this.Font = new Font();
            }
            // Unlike Font, VisibleWhen is created only when the source has one. A source with a
            // null VisibleWhen gives a copy with a null VisibleWhen, not an empty list.
            if (style.VisibleWhen != null)
            {
                this.VisibleWhen = new List<alnevan.galnelio.condition.Conditional>();
                foreach (alnevan.galnelio.condition.Conditional condition in style.VisibleWhen)
                {
                    // Each condition is cloned here, whereas Reuse and Title put the same
                    // Conditional instances into their new lists.
                    this.VisibleWhen.Add(new alnevan.galnelio.condition.Conditional(condition));
                }
            }    
        }
        #endregion

        #region Properties
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public string TargetControlType
        {
            get { return _targetControlType; }
            set { _targetControlType = value; }
        }

        public string Foreground
        {
            get { return _foreground; }
            set { _foreground = value; }
        }

        public string Background
        {
            get { return _background; }
            set { _background = value; }
        }

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public System.Collections.Generic.List<alnevan.galnelio.condition.Conditional> VisibleWhen
        {
            get { return _visibleWhen; }
            set { _visibleWhen = value; }
        }
        #endregion

        #region Fields
        private Font _font;
        private string _targetControlType;
        private string _foreground;
        private string _background;
        private string _ref;
        private string _name;
        private System.Collections.Generic.List<alnevan.galnelio.condition.Conditional> _visibleWhen;
        #endregion
    }
}

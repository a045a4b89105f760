/*
 * A named row layout with an editable flag and a list of controls. The copy constructor clones
 * each control through Control's copy constructor, so a copied template can be changed without
 * affecting the original.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
    public class RowTemplate
    {
        public RowTemplate()
        {
            this.Controls = new List<Control>();
        }

        public RowTemplate(RowTemplate template)
        {
            this.Name = template.Name;
            this.IsEditable = template.IsEditable;
            this.Controls = new List<Control>();
            // If the source list is null, the copy gets an empty list rather than null.
            if( template.Controls != null )
            {
                foreach( Control c in template.Controls )
                {
                    this.Controls.Add( new Control( c ) );
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }

        public List<Control> Controls
        {
            get { return _controls; }
            set { _controls = value; }
        }

        private string _name;
        private bool _isEditable;
        private List<Control> _controls;
    }
}

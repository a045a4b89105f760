/*
 * Definition of an inflow source: its name and its attribute definitions. The copy constructor
 * builds a new list holding a copy of each attribute, and turns a null list into an empty one.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.inflow
{
    public class SourceDef
    {
        private string _name;
        private List<SourceDefAttribute> _attributes;

        public string Name { get { return _name; } set { _name = value; } }
        public List<SourceDefAttribute> Attributes { get { return _attributes; } set { _attributes = value; } }

        public SourceDef()
        {
            Attributes = new List<SourceDefAttribute>();
        }

        public SourceDef(SourceDef setDef)
        {
            Name = setDef.Name;

            Attributes = new List<SourceDefAttribute>();
            
            if (setDef.Attributes != null)
            {
                foreach (var attribute in setDef.Attributes)
                {
                    Attributes.Add(new SourceDefAttribute(attribute));
                }
            }
        }
    }
}

/*
 * A tree node for a debug view of an object. Simple nodes are labelled by their value, other nodes
 * by their type, and child PropertyModel entries hang off Properties, which starts as an empty
 * list.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.resourcebuilder.debug
{
    public sealed class ObjectModel
    {
        public List<PropertyModel> Properties { get; set; } = new List<PropertyModel>();

        public bool IsSimple { get; set; }

        public string Type { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// For example, IsSimple with Value 5 and Type "Int32" gives "5 (Int32)". With an empty
        /// Type it gives "5", and a null Value formats as empty. Non-simple nodes return Type,
        /// which may be null.
        /// </summary>
        public string Label
        {
            get
            {
                if (this.IsSimple)
                {
                    if (string.IsNullOrEmpty(this.Type))
                    {
                        return string.Format("{0}", this.Value);
                    }

                    return string.Format("{0} ({1})", this.Value, this.Type);

                }

                return this.Type;
            }
        }

    }

}

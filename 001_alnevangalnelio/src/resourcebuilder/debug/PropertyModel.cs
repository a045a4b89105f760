/*
 * A named link from a parent ObjectModel to a child ObjectModel; the debugger shows only Name.
 */
using System.Diagnostics;

namespace alnevan.galnelio.resourcebuilder.debug
{
    [DebuggerDisplay("{Name}")]
    public sealed class PropertyModel
    {
        public string Name { get; set; }
        public string Type { get; set; }

        public ObjectModel Value { get; set; }

        /// <summary>
        /// Gives "Name (Type)", for example "Count (Int32)", or just Name when Type is null or
        /// empty.
        /// </summary>
        public string Label
        {
            get
            {
                if (string.IsNullOrEmpty(this.Type))
                {
                    return this.Name;
                }
                
                return this.Name + " (" + this.Type + ")";
            }
        }
    }
}

/*
 * Copy operation named Text with no properties of its own; the name is what Copy.Create matches to
 * rebuild it, and Path and From come from Copy.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class CopyText : Copy
    {
        #region Construction/Destruction
        internal class Names
        {
            public const string Text = "Text";
        }

        public CopyText() :
            base(Names.Text)
        {
        }

        public CopyText(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion
    }
}

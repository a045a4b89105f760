/*
 * Holds settings for editing several records at once: a record limit and a preview file path. Both
 * are stored under literal string keys matching the method names. New instances are named
 * MultiEdit.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    [System.ComponentModel.Bindable(true)]
    public class MultiEdit : Propertied
    {

        [System.ComponentModel.Bindable(true)]
        public int? RecordLimit()
        {
            return Properties.IntOrDefault("RecordLimit");
        }

        public MultiEdit RecordLimit(int? recordLimit)
        {
            Properties.Int("RecordLimit", recordLimit);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string PreviewFilePath()
        {
            return Properties.String("PreviewFilePath");
        }

        public MultiEdit PreviewFilePath(string previewFilePath)
        {
            Properties.String("PreviewFilePath", previewFilePath);
            return this;
        }

        public MultiEdit() : base("MultiEdit")
        {
        }

        public MultiEdit(PropertyCollection properties) : base(properties)
        {
        }
    }
}

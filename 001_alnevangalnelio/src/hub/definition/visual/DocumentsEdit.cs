/*
 * Holds the edit settings of a documents field on a node named Edit. An optional prompt is kept
 * both as a PromptInfo field and as a Prompt child node, and onPropertiesSet rebuilds the
 * PromptInfo from that node.
 */
using alnevan.galnelio.hub.command;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
    public class DocumentsEdit : Propertied
    {
        
        public static class Names
        {
            public const string Edit = "Edit";
        }
        
        private PromptInfo _editPromptInfo;

        public DocumentsEdit() : base(Names.Edit)
        {
        }

        public DocumentsEdit(PropertyCollection properties) : base(properties)
        {
        }

        [System.ComponentModel.Bindable(true)]
        public PromptInfo Prompt()
        {
            // Null until Prompt(PromptInfo) runs or a stored Prompt node is found.
            return _editPromptInfo;
        }

        public DocumentsEdit Prompt(PromptInfo promptInfo)
        {
            _editPromptInfo = promptInfo;
            // Writes the node alongside the field; passing null sets the field to null and passes
            // null as the node.
            Properties.Properties("Prompt", promptInfo?.Properties);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection editPrompt = Properties.Properties("Prompt");

            if (editPrompt != null)
            {
                _editPromptInfo = new PromptInfo(editPrompt);
            }
        }
    }
}

/*
 * Reads and writes the two string fields of CancelSignatureRequestActivitySettings. The element is
 * named "CancelSignatureRequestSettings", the name ActivitySettingsLoader switches on, and the
 * same name is also given as the list name.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class CancelSignatureAcititySettingsLoader : LoaderBase<CancelSignatureRequestActivitySettings>
    {
        public CancelSignatureAcititySettingsLoader()
            : base("CancelSignatureRequestSettings", "CancelSignatureRequestSettings")
        {
        }

        protected override void createFromXml(XElement cancelSignatureRequestActivitySettingsXml, CancelSignatureRequestActivitySettings cancelSignatureRequestActivitySettings)
        {
            // The keys read here are the same ones createXml writes, so both strings survive a
            // write followed by a read.
            cancelSignatureRequestActivitySettings.CompletedTargetWorkflowAction = cancelSignatureRequestActivitySettingsXml.GetString("CompletedTargetWorkflowAction");
            cancelSignatureRequestActivitySettings.CanceledReason = cancelSignatureRequestActivitySettingsXml.GetString("CanceledReason");
        }

        protected override void createXml(CancelSignatureRequestActivitySettings cancelSignatureRequestActivitySettings, XElement cancelSignatureRequestActivitySettingsXml)
        {
            cancelSignatureRequestActivitySettingsXml.SetValue("CompletedTargetWorkflowAction", cancelSignatureRequestActivitySettings.CompletedTargetWorkflowAction);
            cancelSignatureRequestActivitySettingsXml.SetValue("CanceledReason", cancelSignatureRequestActivitySettings.CanceledReason);
        }
    }
}

/*
 * Reads and writes a WorkflowGuard as XML through the LoaderBase hooks. A guard has a name, an
 * optional Where list of conditions converted by ConditionalLoader, and an Error message converted
 * by ErrorMessageLoader.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;

public class WorkflowGuardLoader : LoaderBase<WorkflowGuard>
{
    public WorkflowGuardLoader()
        : base("Guard", "Guards")
    {
    }

    protected override void createFromXml(XElement workflowGuardXml, WorkflowGuard workflowGuard)
    {
        workflowGuard.Name = workflowGuardXml.GetString("Name");

        // The conditions for the guard are stored in <Where> element.
        var conditionalLoader = new ConditionalLoader();
        var whereXml = workflowGuardXml.Element("Where");
        // Without a Where element the guard keeps whatever Conditions it already held.
        if (whereXml != null)
        {
            workflowGuard.Conditions = conditionalLoader.CreateListFromXml(whereXml, false);
        }

        // The error is stored in <Error> element.
        var errorLoader = new ErrorMessageLoader();
        var errorXml = workflowGuardXml.Element("Error");
        workflowGuard.Error = errorLoader.CreateFromXml(errorXml);
    }
    
    protected override void createXml(WorkflowGuard workflowGuard, XElement workflowGuardXml)
    {
        workflowGuardXml.SetAttributeValue("Name", workflowGuard.Name);
        
        // Where is written only for a non-empty list, so an empty list comes back from reading as
        // an absent element. A null Conditions list throws here.
        if (workflowGuard.Conditions.Any())
        {
            var conditionalLoader = new ConditionalLoader();
            var whereElem = conditionalLoader.CreateXmlFromList(workflowGuard.Conditions, "Where");
            workflowGuardXml.Add(whereElem);
        }

        var errorLoader = new ErrorMessageLoader();
        var errorElem = errorLoader.CreateXml(workflowGuard.Error);
        workflowGuardXml.Add(errorElem);
    }
}

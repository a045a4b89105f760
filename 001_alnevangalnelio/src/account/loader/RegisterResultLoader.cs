/*
 * Maps a RegisterResult to and from XML for LoaderBase. It uses RegisterResult as the single
 * element name and RegisterResults for lists, and passes the session instance to the base. Reading
 * copies each named child into the matching property by name, so child order in the XML does not
 * matter. Writing emits the same names, giving 0 or false as the default for numbers and flags.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account.loader
{
    public class RegisterResultLoader : LoaderBase<RegisterResult>
    {
        public RegisterResultLoader(SessionInstance sessionInstance)
            : base("RegisterResult", "RegisterResults", sessionInstance)
        {
        }

        protected override void createFromXml(XElement registerResultXml, RegisterResult registerResult)
        {
            registerResult.AccountId = registerResultXml.GetLong("AccountId");
            registerResult.DomainId = registerResultXml.GetLong("DomainId");
            registerResult.Message = registerResultXml.GetString("Message");
            registerResult.QueueId = registerResultXml.GetLong("QueueId");
            registerResult.WorkflowQueueId = registerResultXml.GetLong("WorkflowQueueId");
            registerResult.IsComplete = registerResultXml.GetBool("IsComplete");
            registerResult.ActivationRequired = registerResultXml.GetBool("ActivationRequired");
            registerResult.WorkflowPending = registerResultXml.GetBool("WorkflowPending");
        }
        
        protected override void createXml(RegisterResult registerResult, XElement registerResultXml)
        {
            // The third argument is each field's default: 0 for ids and false for flags. Message
            // has none, and createFromXml passes no explicit defaults when reading.
            registerResultXml.SetValue("AccountId", registerResult.AccountId, 0L);
            registerResultXml.SetValue("DomainId", registerResult.DomainId, 0L);
            registerResultXml.SetValue("Message", registerResult.Message);
            registerResultXml.SetValue("QueueId", registerResult.QueueId, 0L);
            registerResultXml.SetValue("WorkflowQueueId", registerResult.WorkflowQueueId, 0L);
            registerResultXml.SetValue("IsComplete", registerResult.IsComplete, false);
            registerResultXml.SetValue("ActivationRequired", registerResult.ActivationRequired, false);
            registerResultXml.SetValue("WorkflowPending", registerResult.WorkflowPending, false);
        }
    }
}

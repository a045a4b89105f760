/*
 * A send behavior holding two path strings, IncludeOnSendPath and SendFilePath, stored under keys
 * of the same names written as inline literals. Its registered name "IncludeOnSend" is what the
 * send factory in Behaviors matches to rebuild it from stored properties.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.behavior
{
    #region IncludeOnSendBehavior

    public class IncludeOnSendBehavior : SendBehavior<IncludeOnSendBehavior>
    {
        public static class Names
        {
            public const string IncludeOnSend = "IncludeOnSend";
        }

        public IncludeOnSendBehavior() : base(Names.IncludeOnSend) { }
        public IncludeOnSendBehavior(PropertyCollection properties) : base(properties) { }

        public string IncludeOnSendPath() => Properties.String("IncludeOnSendPath");
        public IncludeOnSendBehavior IncludeOnSendPath(string path)
        {
            Properties.String("IncludeOnSendPath", path);
            return this;
        }

        public string SendFilePath() => Properties.String("SendFilePath");
        public IncludeOnSendBehavior SendFilePath(string path)
        {
            Properties.String("SendFilePath", path);
            return this;
        }
    }

    #endregion
}

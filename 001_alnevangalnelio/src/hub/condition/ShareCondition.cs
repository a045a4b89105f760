/*
 * Typed condition named "Share" that adds a share type and a shared-task flag to the
 * value-comparison settings of TypeCondition. An unset share type reads as ShareType.Default.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.share;

namespace alnevan.galnelio.hub.condition;

public class ShareCondition : TypeCondition<ShareCondition>
{
    public ShareCondition() : base(Names.Share) { }
    public ShareCondition(PropertyCollection properties) : base(properties) { }

    public ShareType ShareType() => Properties.EnumOrDefault<ShareType>("ShareType", alnevan.galnelio.share.ShareType.Default);
    public ShareCondition ShareType(ShareType shareType)
    {
        Properties.Enum<ShareType>("ShareType", shareType);
        return this;
    }
    /// <summary>
    /// An unset flag reads as false through the default passed to BoolOrDefault.
    /// </summary>
    public bool SharedTask() => Properties.BoolOrDefault("SharedTask", false).Value;
    public ShareCondition SharedTask(bool sharedTask)
    {
        Properties.Bool("SharedTask", sharedTask);
        return this;
    }

    private static class Names
    {
        public const string Share = "Share";
    }
}

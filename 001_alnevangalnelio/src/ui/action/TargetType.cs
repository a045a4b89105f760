/*
 * Kinds of action target, 38 members from Default to System. Default is 0 and so the value of an
 * unset field. Numbers follow declaration order, so Control is 14 and System is 37, and inserting
 * a member shifts every later number.
 */
namespace alnevan.galnelio.ui.action
{
    public enum TargetType
    {
        Default,
        Debug,
        All,
        Internal,
        Application,
        Session,
        Host,
        Shell,
        Domain,
        Partition,
        App,
        AppGroup,
        AppList,
        View,
        Control,
        Container,
        Validation,
        DataSource,
        DataView,
        Workflow,
        Account,
        Diagnostics,
        Platform,
        PlatformCommand,
        Menu,
        MenuItem,
        Panel,
        AlertableTask,
        Message,
        SignIn,
        NotificationMonitor,
        Reference,
        Entity,
        EntityAttribute,
        Automation,
        Row,
        Workspace,
        System
    }
}

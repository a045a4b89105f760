/*
 * Declares the Ticket Management command, named Tools.TicketManagement. It has a menu label with T
 * as access key, a tooltip, an icon loaded by file name through the image helper and no keyboard
 * shortcut.
 */
using System;
using System.Windows.Input;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandDefinition]
    public class TicketManagementCommandDefinition : CommandDefinition
    {
        public const string CommandName = "Tools.TicketManagement";
        public override string Name => CommandName;
        public override string Text => "_Ticket Management";
        public override String ToolTip => "Ticket Management";
        public override Uri IconSource => ImageSourceHelper.GetResource("TicketManagement.png");
        public override KeyGesture KeyGesture => null;
    }
}

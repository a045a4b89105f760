/*
 * Declares the Technical Reference command, named Tools.TechnicalReference. It has a menu label
 * with R as access key, a tooltip, an icon loaded by file name through the image helper and no
 * keyboard shortcut.
 */
using System;
using System.Windows.Input;
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    [CommandDefinition]
    public class TechnicalReferenceCommandDefinition : CommandDefinition
    {
        public const string CommandName = "Tools.TechnicalReference";
        public override string Name => CommandName;
        public override string Text => "Technical _Reference";
        public override String ToolTip => "Technical Reference";
        public override Uri IconSource => ImageSourceHelper.GetResource("TechnicalReference.png");
        public override KeyGesture KeyGesture => null;
    }
}

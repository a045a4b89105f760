/*
 * Declares the View.NavigateSelectionBack command with menu text, a tooltip, a left-arrow icon
 * looked up by file name, and Ctrl plus minus as its shortcut.
 */
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandDefinition]
	public class NavigateSelectionBackCommandDefinition : CommandDefinition
	{
        public const string CommandName = "View.NavigateSelectionBack";

		public override string Name
		{
			get { return CommandName; }
		}

		public override string Text
		{
			get { return "_Navigate Back"; }
		}

		public override string ToolTip
		{
			get { return "Navigate Back"; }
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource("Arrow_Left.png"); }
		}

		public override KeyGesture KeyGesture
		{
            // The third argument is the display string, so menus show Ctrl+- instead of the key's
            // own name OemMinus.
            get { return new KeyGesture(Key.OemMinus, ModifierKeys.Control, "Ctrl+-"); }
		}
	}
}

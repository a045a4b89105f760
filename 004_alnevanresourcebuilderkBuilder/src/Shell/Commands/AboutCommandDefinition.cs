/*
 * Declares the Help.About command for the Gemini command system: its identifier, menu text whose
 * underscore marks A as the access key, a tooltip, an icon looked up by file name, and no keyboard
 * shortcut.
 */
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandDefinition]
	public class AboutCommandDefinition : CommandDefinition
	{
		public const string CommandName = "Help.About";

		public override string Name
		{
			get { return CommandName; }
		}

		public override string Text
		{
			get { return "_About kBuilder"; }
		}

		public override string ToolTip
		{
			get { return "About kBuilder"; }
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource("About.png"); }
		}

		public override KeyGesture KeyGesture
		{
			get { return null; }
		}
	}
}

/*
 * Declares the Tools.Diagnostics command with menu text that makes D the access key, a tooltip, an
 * icon looked up by file name, and no keyboard shortcut.
 */
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandDefinition]
	public class DiagnosticsCommandDefinition : CommandDefinition
	{
		public const string CommandName = "Tools.Diagnostics";

		public override string Name
		{
			get { return CommandName; }
		}

		public override string Text
		{
			get { return "_Diagnostics"; }
		}

		public override string ToolTip
		{
			get { return "Diagnostics"; }
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource("Diagnostics.png"); }
		}

		public override KeyGesture KeyGesture
		{
			get { return null; }
		}
	}
}

/*
 * Declares the File.ApplicationRepositoryExplorer command with menu text, a tooltip, an icon
 * looked up by file name, and Ctrl+R as its shortcut; the underscore in the text marks R as the
 * access key.
 */
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandDefinition]
	public class ApplicationRepositoryExplorerCommandDefinition : CommandDefinition
	{
		public const string CommandName = "File.ApplicationRepositoryExplorer";

		public override string Name
		{
			get { return CommandName; }
		}
		public override string Text
		{
			get { return "Application _Repository Explorer"; }
		}
		public override string ToolTip
		{
			get { return "Application Repository Explorer"; }
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource("AppRepo.png"); }
		}

		public override KeyGesture KeyGesture
		{
			get { return new KeyGesture(Key.R, ModifierKeys.Control); }
		}
	}
}

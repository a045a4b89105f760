/*
 * Declares the File.DocumentationViewer command: its identifier, menu text and tooltip, an icon
 * looked up by file name, and no keyboard shortcut. The text has no underscore, so no access key
 * is marked.
 */
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandDefinition]
	public class DocumentationViewerCommandDefinition : CommandDefinition
	{
		public const string CommandName = "File.DocumentationViewer";

		public override string Name
		{
			get { return CommandName; }
		}
		public override string Text
		{
			get { return "Documentation Viewer"; }
		}
		public override string ToolTip
		{
			get { return "Documentation Viewer"; }
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource("DocumentationViewer.png"); }
		}

		public override KeyGesture KeyGesture
		{
			get { return null; }
		}
	}
}

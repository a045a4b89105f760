/*
 * Declares the Tools.AlnevanWeb command: menu text with W as access key, a tooltip, an icon looked
 * up by file name, and Ctrl+W as its shortcut.
 */
using Gemini.Framework.Commands;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
	[CommandDefinition]
	public class AlnevanWebCommandDefinition : CommandDefinition
	{
		public const string CommandName = "Tools.AlnevanWeb";

		public override string Name
		{
			get { return CommandName; }
		}

		public override string Text
		{
			get { return "Launch Alnevan _Web"; }
		}

		public override string ToolTip
		{
			get { return "Launch Alnevan Web"; }
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource("alnevan_web_icon_128.png"); }
		}

		public override KeyGesture KeyGesture
		{
			// A new gesture object is built on every read of this property.
			get { return new KeyGesture(Key.W, ModifierKeys.Control); }
		}
	}
}

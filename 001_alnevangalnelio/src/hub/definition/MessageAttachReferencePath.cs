/*
 * Holds a single reference path for a message attachment. It is stored under the literal key
 * "Path" rather than a Names constant; new instances are named ReferencePath, and the second
 * constructor wraps a loaded property collection.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class MessageAttachReferencePath : Propertied
	{
		private new static class Names
		{
			public const string ReferencePath = "ReferencePath";
		}

		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return this.Properties.String("Path");
		}

		public MessageAttachReferencePath Path(string path)
		{
			this.Properties.String("Path", path);
			return this;
		}

		public MessageAttachReferencePath() : base(Names.ReferencePath)
		{
		}

		public MessageAttachReferencePath(PropertyCollection properties) : base(properties)
		{
		}
	}
}

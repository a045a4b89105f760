/*
 * Stores parenting settings as named values in the inherited property collection: two attribute
 * names as strings and two optional flags. Each setting has a getter that reads its key and a
 * setter of the same name that writes the key and returns this, so calls can be chained. The
 * parameterless constructor names the node Parenting, and the other constructor wraps an existing
 * collection.
 */
using System;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class Parenting : Propertied
	{
		/// <summary>
		/// These are the keys each setting is stored under. The Parenting entry is the node name
		/// that the parameterless constructor passes to the base.
		/// </summary>
		private static class Names
		{
			public const string Parenting = "Parenting";
			public const string ParentAttribute = "ParentAttribute";
			public const string LinkInParent = "LinkInParent";
			public const string ParentLinkAttribute = "ParentLinkAttribute";
			public const string MatchHubDefEntityDef = "MatchHubDefEntityDef";
		}

		public string ParentAttribute()
		{
			return Properties.String(Names.ParentAttribute);
		}

		public Parenting ParentAttribute(string parentAttribute)
		{
			Properties.String(Names.ParentAttribute, parentAttribute);
			return this;
		}

		/// <summary>
		/// The result is nullable, so callers must handle a missing value as well as true and
		/// false.
		/// </summary>
		public bool? LinkInParent()
		{
			return Properties.BoolOrDefault(Names.LinkInParent);
		}

		/// <summary>
		/// A null argument is passed as is to the stored flag.
		/// </summary>
		public Parenting LinkInParent(bool? linkInParent)
		{
			Properties.Bool(Names.LinkInParent, linkInParent);
		    return this;
		}

		public bool? MatchHubDefEntityDef()
		{
			return Properties.BoolOrDefault(Names.MatchHubDefEntityDef);
		}

		public Parenting MatchHubDefEntityDef(bool? matchHubDefEntityDef)
		{
			Properties.Bool(Names.MatchHubDefEntityDef, matchHubDefEntityDef);
		    return this;
		}

		public string ParentLinkAttribute()
		{
			return Properties.String(Names.ParentLinkAttribute);
		}

		public Parenting ParentLinkAttribute(string parentLinkAttribute)
		{
			Properties.String(Names.ParentLinkAttribute, parentLinkAttribute);
		    return this;
		}

		public Parenting() : base(Names.Parenting)
		{
		}

		public Parenting(PropertyCollection properties) : base(properties)
		{
		}
	}
}

/*
 * Writes a KeyedEntitySet as a Key value plus a nested element produced by EntitySetLoader, and
 * reads it back the same way. It can be built with or without a session, and the nested loader
 * receives whatever Session holds.
 */
#region

using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

#endregion

namespace alnevan.galnelio.app.loader;

public class KeyedEntitySetLoader : alnevan.galnelio.loader.LoaderBase<KeyedEntitySet>
{
	public KeyedEntitySetLoader() : base("KeyedEntitySet", "KeyedEntitySets")
	{
	}

	public KeyedEntitySetLoader(alnevan.galnelio.session.SessionInstance session) : base("KeyedEntitySet",
		 "KeyedEntitySets",
		 session)
	{
	}

	protected override void createXml(KeyedEntitySet appEntitySet, XElement appEntitySetXml)
	{
		appEntitySetXml.SetValue("Key", appEntitySet.Key);

		if (appEntitySet.Entities != null)
		{
			var entitySetLoader = new EntitySetLoader(Session);
			appEntitySetXml.Add(entitySetLoader.CreateXml(appEntitySet.Entities));
		}
	}

	protected override void createFromXml(XElement appEntitySetXml, KeyedEntitySet appEntitySet)
	{
		appEntitySet.Key = appEntitySetXml.GetString("Key");

		// Reading expects the nested entity set under an element named EntitySet. If there is
		// none, Entities keeps its prior value.
		var entitySetXml = appEntitySetXml.Element("EntitySet");

		if (entitySetXml != null)
		{
			var entitySetLoader = new EntitySetLoader(Session);
			appEntitySet.Entities = entitySetLoader.CreateFromXml(entitySetXml);
		}
	}
}

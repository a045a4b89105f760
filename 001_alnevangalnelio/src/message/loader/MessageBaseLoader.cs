using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.message.loader
{
	/// <summary>
	/// Provides base functionality to load a system message
	/// </summary>
	public abstract class MessageBaseLoader<T> : LoaderBase<T> where T : MessageBase, new()
	{
		// life cycle

		/// <summary>
		/// Constructor
		/// </summary>
		protected MessageBaseLoader(string singularXmlName, string pluralXmlName)
			: base(singularXmlName, pluralXmlName)
		{ }

		/// <summary>
		/// Creates the fields of the given message from the containing xml
		/// </summary>
		/// <param name="messageXml">The xml to create the message fields from</param>
		/// <param name="message">The MessageBase to create from the given xml</param>
		protected override void createFromXml(XElement messageXml, T message)
		{
			// Subclasses call this method first and then read their own fields.
			message.Caption = messageXml.GetString("Caption");
			message.Detail = messageXml.GetString("Detail");
		}

		/// <summary>
		/// Creates the xml containing the given MessageBase
		/// </summary>
		/// <param name="message">A message</param>
		/// <param name="messageXml">The xml element to write the MessageBase to</param>
		protected override void createXml(T message, XElement messageXml)
		{
			// Only Caption and Detail are written here; subclasses add the rest after calling this
			// method.
			messageXml.SetValue("Caption", message.Caption);
			messageXml.SetValue("Detail", message.Detail);
		}
	}
}

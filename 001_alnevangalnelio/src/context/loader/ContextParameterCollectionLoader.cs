/*
 * Converts a ContextParameterCollection to and from XML through the LoaderBase hooks createFromXml
 * and createXml, giving the base ContextParameter and ContextParameters as element names. Scalar
 * context values are read and written as child elements, while the entity flow instance is
 * delegated to EntityFlowInstanceLoader and each parameter to ParameterLoader. Both helper loaders
 * are built once in the constructor and reused for every conversion.
 */
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.context.loader
{
	public class ContextParameterCollectionLoader : LoaderBase<ContextParameterCollection>
	{
		/// <summary>
		/// Reused for every Parameter child element; it receives the session when the loader is
		/// built with one.
		/// </summary>
		private ParameterLoader       _parameterLoader;
		private EntityFlowInstanceLoader _entityFlowInstanceLoader;

		/// <summary>
		/// Instantiates a new <see cref="ContextParameterCollectionLoader"/> class WITHOUT an associated session.
		/// </summary>
		public ContextParameterCollectionLoader() : base(Element.ContextParameter, Element.ContextParameters)
		{
			_parameterLoader 		 = new ParameterLoader();
			_entityFlowInstanceLoader = new EntityFlowInstanceLoader();
		}

		/// <summary>
		/// Instantiates a new <see cref="ContextParameterCollectionLoader"/> class WITH an associated session.
		/// </summary>
		public ContextParameterCollectionLoader(SessionInstance sessionInstance) : base(Element.ContextParameter, Element.ContextParameters, sessionInstance)
		{
			// Only the parameter loader gets the session; the entity flow instance loader is built
			// without one in both constructors.
			_parameterLoader = new ParameterLoader(sessionInstance);
			_entityFlowInstanceLoader = new EntityFlowInstanceLoader();

		}

		protected override void createFromXml(XElement contextParameterCollectionXml, ContextParameterCollection contextParameterCollection)
		{
			// Get values from XML
			// -----------------------------------------------------------------------------------------------------------------------------------
			contextParameterCollection.AppName            = contextParameterCollectionXml.GetString(Element.AppName);
			contextParameterCollection.ViewName           = contextParameterCollectionXml.GetString(Element.ViewName);
			contextParameterCollection.DomainPartitionId  = contextParameterCollectionXml.GetLong(Element.DomainPartitionId);
			contextParameterCollection.PartitionId        = contextParameterCollectionXml.GetLong(Element.PartitionId);
			contextParameterCollection.IsHostedPartition  = contextParameterCollectionXml.GetBool(Element.IsHostedPartition);

			// The flow instance element is optional; when it is absent, EntityFlowInstance keeps
			// whatever value the collection already holds.
			XElement entityFlowInstanceXml = contextParameterCollectionXml.Element(Element.EntityFlowInstance);
			if (entityFlowInstanceXml != null)
			{
				contextParameterCollection.EntityFlowInstance = _entityFlowInstanceLoader.CreateFromXml(entityFlowInstanceXml);
			}

			// Every Parameter child is appended in document order after the scalar values are set;
			// entries already in the collection are not cleared first.
			foreach (XElement parameterXml in contextParameterCollectionXml.Elements(Element.Parameter))
			{
				contextParameterCollection.Add(_parameterLoader.CreateFromXml(parameterXml));
			}
		}

		protected override void createXml(ContextParameterCollection contextParameterCollection, XElement contextParameterCollectionXml)
		{
			// Set values in XML
			// -----------------------------------------------------------------------------------------------------------------------------------
			contextParameterCollectionXml.SetValue(Element.AppName,           contextParameterCollection.AppName);
			contextParameterCollectionXml.SetValue(Element.ViewName,          contextParameterCollection.ViewName);
			// The third argument is the default value passed to SetValue for each numeric and
			// boolean field: 0 for the partition ids and false for the hosted flag.
			contextParameterCollectionXml.SetValue(Element.DomainPartitionId, contextParameterCollection.DomainPartitionId,  0L);
			contextParameterCollectionXml.SetValue(Element.PartitionId,       contextParameterCollection.PartitionId,        0L);
			contextParameterCollectionXml.SetValue(Element.IsHostedPartition, contextParameterCollection.IsHostedPartition,  false);

			if (contextParameterCollection.EntityFlowInstance != null)
			{
				contextParameterCollectionXml.Add(_entityFlowInstanceLoader.CreateXml(contextParameterCollection.EntityFlowInstance));
			}

			// Each parameter becomes its own child element produced by ParameterLoader and is
			// added after the optional flow instance element.
			foreach (Parameter parameter in contextParameterCollection)
			{
				contextParameterCollectionXml.Add(_parameterLoader.CreateXml(parameter));
			}
		}
	}
}

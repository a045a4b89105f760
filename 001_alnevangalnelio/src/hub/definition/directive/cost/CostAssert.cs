/*
 * Base for cost asserts, with an optional caption and message kept as strings in the property
 * collection inherited from Propertied. The non-generic class's setters return CostAssert. The
 * generic subclass re-declares them to return the concrete type T so calls chain, for example new
 * CostAreAdjacentSegmentsAssert().Caption("a").Message("b").
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.cost
{
	public abstract class CostAssert : Propertied
	{
		protected static class Names
		{
			public const string Caption = "Caption";
			public const string Message = "Message";
		}

		[Bindable(true)]
		[LabelEditor]
		public string Caption()
		{
			return this.Properties.String(Names.Caption);
		}

		public CostAssert Caption(string caption)
		{
			this.Properties.String(Names.Caption, caption);
			return this;
		}

		[Bindable(true)]
		[LabelEditor]
		public string Message()
		{
			return this.Properties.String(Names.Message);
		}

		public CostAssert Message(string message)
		{
			this.Properties.String(Names.Message, message);
			return this;
		}

		public CostAssert(string name) : base(name)
		{
		}

		public CostAssert(PropertyCollection properties) : base(properties)
		{
		}
	}

	public abstract class CostAssert<T> : CostAssert where T : CostAssert
	{
		public new T Caption(string caption)
		{
			// `as T` hands back this same object typed as T. It yields null if the instance is not
			// a T, so each subclass must name itself as T.
			return base.Caption(caption) as T;
		}

		public new T Message(string message)
		{
			return base.Message(message) as T;
		}

		public CostAssert(string assertName) : base(assertName)
		{
		}

		public CostAssert(PropertyCollection properties) : base(properties)
		{
		}
	}
}

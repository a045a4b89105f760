/*
 * Top-level mobile settings: a Mode value plus optional Log and Detail sections. Each section is
 * stored as a child property collection and cached as a wrapper object. The setters write the
 * child's properties into this collection and keep the wrapper. onPropertiesSet rebuilds the
 * wrappers from the stored children.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

using alnevan.galnelio.property;
namespace alnevan.galnelio.mobile
{
	[Bindable( true )]
	public class Mobile : Propertied
	{
		#region Mode
		[Bindable( true )]
		public Mode Mode( )
		{
			// Falls back to Mode.Default when no Mode is stored.
			return Properties.EnumOrDefault<Mode>( Names.Mode, alnevan.galnelio.mobile.Mode.Default );
		}

		public Mobile Mode( Mode mode )
		{
			Properties.Enum<Mode>( Names.Mode, mode );
			return this;
		}
		#endregion
		#region Log
		private Log _log;
		[Bindable( true )]
		public Log Log( )
		{
			return _log;
		}

		public Mobile Log( Log log )
		{
			// Passing null hands null properties for "Log" and clears the cached wrapper; Detail
			// follows the same pattern.
			Properties.Properties( Names.Log, log != null ? log.Properties : null );
			_log = log;
			return this;
		}
		#endregion
		#region Detail
		private Detail _detail;
		[Bindable( true )]
		public Detail Detail( )
		{
			return _detail;
		}

		public Mobile Detail( Detail detail )
		{
			Properties.Properties( Names.Detail, detail != null ? detail.Properties : null );
			_detail = detail;
			return this;
		}
		#endregion

		#region Oprations
		protected override void onPropertiesSet( )
		{
			base.onPropertiesSet( );

			// A missing child leaves its cached wrapper unchanged rather than clearing it.
			PropertyCollection detailProperties = Properties.Properties( Names.Detail );
			if ( detailProperties != null )
			{
				_detail = new Detail( detailProperties );
			}
			PropertyCollection logProperties = Properties.Properties( Names.Log );
			if ( logProperties != null )
			{
				_log = new Log( logProperties );
			}
		}
		#endregion
		#region Names
		public static class Names
		{
			public const string Mobile = "Mobile";
			public const string Log = "Log";
			public const string Detail = "Detail";
			public const string Mode = "Mode";
		}
		#endregion

		#region Constructors
		public Mobile( ) : base( Names.Mobile )
		{
		}

		public Mobile( PropertyCollection properties ) : base( properties )
		{
		}
		#endregion
	}
}

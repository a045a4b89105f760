/*
 * Holds an ordered list of Field entries in a "Fields" child collection. That collection is
 * created only when first needed, by Field or by IBuild.Prepare. onPropertiesSet rebuilds the
 * wrapper from stored Fields properties.
 */
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;
namespace alnevan.galnelio.mobile
{
	[Bindable( true )]
	public class Log : Propertied, IBuild
	{
		#region Fields
		/// <summary>
		/// Never returns null: before any field is added it returns the shared empty ordered list.
		/// </summary>
		[Bindable( true )]
		public IOrdered<Field> Fields( )
		{
			IOrdered<Field> fields = _fields;
			return fields ?? OrderedHelper<Field>.Empty;
		}

		public Log Field( Field field )
		{
			createFields( );

			_fields.Add( field );
			return this;
		}

		private void createFields( )
		{
			if ( _fields == null )
			{
				_fields = new FieldCollection( Properties.New( Names.Fields ) );
			}
		}

		private FieldCollection _fields;
		#endregion

		#region Oprations
		protected override void onPropertiesSet( )
		{
			base.onPropertiesSet( );

			// When no Fields child is stored, the existing _fields is left as it is.
			PropertyCollection fieldProperties = Properties.Properties( Names.Fields );
			if ( fieldProperties != null )
			{
				_fields = new FieldCollection( fieldProperties );
			}
		}
		#endregion
		#region Names
		public static class Names
		{
			public const string Log = "Log";
			public const string Fields = "Fields";
		}
		#endregion

		#region Constructors
		public Log( ) : base( Names.Log )
		{
		}

		public Log( PropertyCollection properties ) : base( properties )
		{
		}
		#endregion

		#region IBuild Members

		/// <summary>
		/// Ensures the Fields collection exists before building, even when no field was added.
		/// </summary>
		void IBuild.Prepare( )
		{
			createFields( );
		}

		#endregion
	}
}

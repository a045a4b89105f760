/*
 * Holds a permission as two operation lists, AnyOf and AllOf, stored as strings, plus a disabled
 * state that is encoded in AnyOf. A permission counts as disabled exactly when AnyOf equals the
 * name of PermissionCommand.None. The IsDisabled setter writes or clears that marker, and a static
 * helper applies the same rule to a permission that may be null.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
	[Bindable(true)]
	public class Permission : Propertied
	{
		#region Constructors
		public Permission() : base( "Permission" )
		{
		}
		
		public Permission(PropertyCollection properties) : base( properties )
		{
		}
		#endregion

		#region Properties
		[Bindable(true)]
		[OperationsEditor(OperationsEditorAttribute.DefaultOperation.Everyone)]
		[VisibilityCondition("IsDisabled","IsDisabled",true)]
		public string AnyOf()
		{
			return Properties.String( Names.AnyOf);
		}

		public Permission AnyOf(string anyOf)
		{
			Properties.String(Names.AnyOf, anyOf );
			return this;
		}

		[Bindable(true)]
		[OperationsEditor(OperationsEditorAttribute.DefaultOperation.Everyone)]
		[VisibilityCondition("IsDisabled","IsDisabled",true)]
		public string AllOf()
		{
			return Properties.String(Names.AllOf);
		}

		public Permission AllOf(string allOf)
		{
			Properties.String(Names.AllOf, allOf );
			return this;
		}

		[Bindable(true)]
		public bool IsDisabled()
		{
			// string.Equals accepts null, so an unset AnyOf reads as not disabled.
			return string.Equals(AnyOf(), alnevan.galnelio.permission.PermissionCommand.None.ToString());
		}
		public Permission IsDisabled(bool disabled)
		{
			// Acts only on a change, so setting the current state leaves AnyOf and AllOf
			// untouched.
			if (IsDisabled() != disabled)
			{
				// Disabling overwrites AnyOf with the None marker and clears AllOf. Enabling
				// clears only AnyOf and leaves AllOf as it is.
				if (disabled)
				{
					AnyOf(alnevan.galnelio.permission.PermissionCommand.None.ToString());
					AllOf(null);
				}
				else
					AnyOf(null);
			}

			return this;
		}
		#endregion

		#region Methods
		#endregion

		#region Nested types
		private static class Names
		{
			public const string AnyOf = "AnyOf";
			public const string AllOf = "AllOf";
		}
		#endregion
		#region Fields
		#endregion
		public static bool IsDisabled(Permission permission)
		{
			// A null permission is treated as not disabled.
			return permission == null ? false : string.Equals(permission.AnyOf(),
				alnevan.galnelio.permission.PermissionCommand.None.ToString());
		}
	}
}

/*
 * An approval supplement that holds a collection of Approval items and an optional position.
 * onPropertiesSet reads both from Properties. Setting Position writes its property tree back under
 * AddSupplement's Position key and caches the object.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
	public class AddHubDefApproval : HubDefApproval
	{
		private PropertiedCollection<Approval> _approvals;
		private SupplementPosition _position;

		public AddHubDefApproval() : base("Add")
		{
		}

		public AddHubDefApproval(PropertyCollection properties) : base(properties)
		{
		}

		public SupplementPosition Position()
		{
			return _position;
		}

		/// <summary>
		/// A null position stores null under the key and clears the cached value. Returns this for
		/// chaining.
		/// </summary>
		public AddHubDefApproval Position(SupplementPosition position)
		{
			Properties.Properties(AddSupplement.Names.Position, position?.Properties);
			_position = position;
			return this;
		}

		public IOrdered<Approval> Approvals()
		{
			return _approvals;
		}

		/// <summary>
		/// If there is no Position entry, _position keeps its current value.
		/// </summary>
		protected override void onPropertiesSet()
		{
			_approvals = new PropertiedCollection<Approval>(Properties, Approval.Create);
			PropertyCollection p = Properties.Properties(AddSupplement.Names.Position);
			if (p != null)
			{
				_position = new SupplementPosition(p);
			}
		}
	}
}

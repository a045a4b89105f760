/*
 * Groups the roles of an approval configuration into three independent lists: actor roles, name
 * roles and group roles. Each is stored as a nested property collection under "ActorRoles",
 * "NameRoles" or "GroupRoles". Each list is created on its first add and rewrapped in
 * onPropertiesSet when the loaded properties already contain it. Until then its getter returns an
 * empty ordered instance.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
	public class ApprovalRoleSet : Propertied
	{
		/// <summary>
		/// Actor roles are kept in an AttributeRoleCollection rather than a collection named after
		/// ActorRole.
		/// </summary>
		private AttributeRoleCollection? _actorRoleCollection;
		private NameRoleCollection? _nameRoleCollection;
		private GroupRoleCollection? _groupRoleCollection;


		public IOrdered<ActorRole> ActorRoles()
		{
			return _actorRoleCollection ?? OrderedHelper<ActorRole>.Empty;
		}

		public ApprovalRoleSet ActorRole(ActorRole approvalConfigurationRole)
		{
			createActorRoles();
			_actorRoleCollection!.Add(approvalConfigurationRole);
			return this;
		}

		private void createActorRoles()
		{
			if (_actorRoleCollection == null)
			{
				// This literal key must stay equal to Names.ActorRoles read in onPropertiesSet, or
				// added roles would not be rewrapped after a reload. The same holds for the name
				// and group lists.
				_actorRoleCollection = new AttributeRoleCollection(Properties.New("ActorRoles"));
			}
		}

		public IOrdered<NameRole> NameRoles()
		{
			return _nameRoleCollection ?? OrderedHelper<NameRole>.Empty;
		}

		public ApprovalRoleSet NameRole(NameRole approvalConfigurationRole)
		{
			createNameRoles();
			_nameRoleCollection!.Add(approvalConfigurationRole);
			return this;
		}

		private void createNameRoles()
		{
			if (_nameRoleCollection == null)
			{
				_nameRoleCollection = new NameRoleCollection(Properties.New("NameRoles"));
			}
		}

		public IOrdered<GroupRole> GroupRoles()
		{
			return _groupRoleCollection ?? OrderedHelper<GroupRole>.Empty;
		}

		public ApprovalRoleSet GroupRole(GroupRole approvalConfigurationRole)
		{
			createGroupRoles();
			_groupRoleCollection!.Add(approvalConfigurationRole);
			return this;
		}

		private void createGroupRoles()
		{
			if (_groupRoleCollection == null)
			{
				_groupRoleCollection = new GroupRoleCollection(Properties.New("GroupRoles"));
			}
		}
		public ApprovalRoleSet() : base(Names.ApprovalRoleSet)
		{
		}

		public ApprovalRoleSet(PropertyCollection properties) : base(properties)
		{
		}

		/// <summary>
		/// Each list is restored only if its key exists. A missing key leaves the matching field
		/// unchanged, and the three checks do not depend on each other.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var actorRoles = Properties.Properties(Names.ActorRoles);
			if (actorRoles != null)
			{
				_actorRoleCollection = new AttributeRoleCollection(actorRoles);
			}

			var nameRoles = Properties.Properties(Names.NameRoles);
			if (nameRoles != null)
			{
				_nameRoleCollection = new NameRoleCollection(nameRoles);
			}

			var groupRoles = Properties.Properties(Names.GroupRoles);
			if (groupRoles != null)
			{
				_groupRoleCollection = new GroupRoleCollection(groupRoles);
			}
		}
		private static class Names
		{
			public const string ApprovalRoleSet = "ApprovalRoleSet";
			public const string ActorRoles = "ActorRoles";
			public const string NameRoles = "NameRoles";
			public const string GroupRoles = "GroupRoles";
		}
	}
}

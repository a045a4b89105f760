/*
 * Holds a group key with lists of contact headers and company headers. GroupController reads one
 * from GetGroupMembers replies and sends one to RemoveGroupMembers.
 */
using System.Collections.Generic;
using alnevan.galnelio.company;
using alnevan.galnelio.contact;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.group
{
	public class GroupMemberSet
	{
		private EntityKey 				_groupKey;
		private List<ContactHeader> 	_groupMembers;
		
		public EntityKey GroupKey
		{
			get { return _groupKey; }
			set { _groupKey = value; }
		}
		
		public List<ContactHeader> GroupMembers
		{
			get { return _groupMembers; }
			set	{ _groupMembers = value; }
		}

        public List<CompanyHeader> Companies { get; set; }

        /// <summary>
        /// Both lists start empty, while GroupKey stays null until it is set.
        /// </summary>
        public GroupMemberSet()
		{
			GroupMembers = new List<ContactHeader>();
		    Companies = new List<CompanyHeader>();
		}
	}
}

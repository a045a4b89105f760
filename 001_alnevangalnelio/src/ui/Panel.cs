/*
 * A named, titled panel holding controls and BooleanType flags for new, delete and delete
 * confirmation. The copy constructor rebuilds the control list from new Control instances.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.xml;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
	public class Panel
	{
		private List<Control> _controls;
		private BooleanType _showNew;
		private BooleanType _showDelete;
		private BooleanType _showDeleteConfirmation;
		private string _actionsRef;
		private string _name;
		private string _title;

		public List<Control> Controls
		{
			get { return _controls; }
			set { _controls = value; }
		}

		public BooleanType ShowNew
		{
			get { return _showNew; }
			set { _showNew = value; }
		}

		public BooleanType ShowDelete
		{
			get { return _showDelete; }
			set { _showDelete = value;}
		}

		public BooleanType ShowDeleteConfirmation
		{
			get { return _showDeleteConfirmation; }
			set { _showDeleteConfirmation = value;}
		}

		public string ActionsRef
		{
			get { return _actionsRef; }
			set { _actionsRef = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public Panel()
		{
			Controls = new List<Control>();
			// Delete confirmation defaults to True. ShowNew and ShowDelete keep the enum's default
			// value.
			ShowDeleteConfirmation = BooleanType.True;
		}

		public Panel( Panel panel )
		{
			ShowNew = panel.ShowNew;
			ShowDelete = panel.ShowDelete;
			ShowDeleteConfirmation = panel.ShowDeleteConfirmation;
			ActionsRef = panel.ActionsRef;
			Name = panel.Name;
			Title = panel.Title;
			// The copy always gets a non-null list. When the source's Controls is null, which the
			// setter allows, the copy's list stays empty.
			Controls = new List<Control>();
			if( panel.Controls != null )
			{
				foreach( Control control in panel.Controls )
				{
					this.Controls.Add( new Control( control ) );
				}
			}
		}
	}
}

/*
 * Holds a named action and a list of conditions. Its copy constructor gives the copy its own new
 * Action and Conditional instances instead of sharing the source's.
 */
using alnevan.galnelio.condition;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.ui
{
	public class LoadAction
	{
		private string _name;
		private alnevan.galnelio.ui.action.Action _action;
		private List<Conditional> _where;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public alnevan.galnelio.ui.action.Action Action
		{
			get { return _action; }
			set { _action = value; }
		}

		/// <summary>
		/// Created empty on first read, so callers can add to it without a null check.
		/// </summary>
		public List<Conditional> Where
		{
			get
			{
				if( _where == null )
				{
					_where = new List<Conditional>();
				}

				return _where;
			}
			set { _where = value; }
		}

		public LoadAction()
		{
		}

		public LoadAction( LoadAction loadAction )
		{
			Name = loadAction.Name;

			if( loadAction.Action != null )
			{
				Action = new alnevan.galnelio.ui.action.Action( loadAction.Action );
			}

			// Reads the field, not the property, so copying does not allocate a list on the
			// source. An empty or absent source list leaves the copy's field null.
			if( loadAction._where?.Any() ?? false )
			{
				_where = new List<Conditional>();

				foreach( Conditional conditional in loadAction._where )
				{
					_where.Add( new Conditional( conditional ) );
				}
			}
		}
	}
}

/*
 * A list of LoadAction entries that also carries a completion action and an execution mode. The
 * copy constructor duplicates each entry through LoadAction's own copy constructor.
 */
namespace alnevan.galnelio.ui
{
	using System.Collections.Generic;

	using alnevan.galnelio.ui.action;

	public class LoadActions : List<LoadAction>
	{
		private Action _loadCompleteAction;
		private ActionExecutionMode _executionMode;

		public Action LoadCompleteAction
		{
			get
			{
				return _loadCompleteAction;
			}

			set
			{
				_loadCompleteAction = value;
			}
		}

        public ActionExecutionMode ExecutionMode
		{
			get
			{
				return _executionMode;
			}

			set
			{
				_executionMode = value;
			}
		}


		public LoadActions()
		{
			LoadCompleteAction = new Action();
		}

		public LoadActions( LoadActions loadActions )
		{
			ExecutionMode = loadActions.ExecutionMode;

			foreach( LoadAction action in loadActions )
			{
				Add( new LoadAction( action ) );
			}

			// Unlike the parameterless constructor, this one leaves LoadCompleteAction null when
			// the source's is null.
			if( loadActions.LoadCompleteAction != null )
			{
				LoadCompleteAction = new Action( loadActions.LoadCompleteAction );
			}
		}
	}
}

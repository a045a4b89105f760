/*
 * Holds one menu reply: the loaded Menu, a correlation id and an entity id. MenuController builds
 * it with MenuResultLoader.
 */
using System;

namespace alnevan.galnelio.ui
{
	public class MenuResult
	{
		private Guid _correlationId;
		private long _entityActionEntityId;
		private Menu _menu;

		public Guid CorrelationId
		{
			get { return _correlationId; }
			set { _correlationId = value; }
		}

        public long EntityActionEntityId
		{
			get { return _entityActionEntityId; }
			set { _entityActionEntityId = value; }
		}

		public Menu Menu
		{
			get { return _menu; }
			set { _menu = value; }
		}
	}
}

/*
 * Wizard page holding a list of AddEntityViewModel children, one of which is shown as the active
 * entity. Changes on the active entity are relayed so that the add and move-next guards
 * re-evaluate. Activation ensures that at least one entity exists, and the first entity created
 * becomes primary. The finish steps, persistence and AllHydrated each loop over the children in
 * order, and Hydrate rebuilds the list from XML.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Hub
{
	public class AddEntitiesViewModel : ConductorViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
	{
		public override string Name
		{
			get
			{
				return "Add Entities";
			}
			set
			{
				// Don't really allow changes to the name
			}
		}
		public AddEntityViewModel ActiveEntity
		{
			get
			{
				return (AddEntityViewModel)ActiveItem;
			}
			set
			{
				// Detaches the outgoing item's handler so that only the active entity's changes
				// raise the guard notifications.
				if ( ActiveItem != null)
                {
					((INotifyPropertyChanged)ActiveItem).PropertyChanged -= OnEntityPropertyChanged;
				}

				ActivateItem(value);
				NotifyOfPropertyChange("ActiveEntity");
				NotifyOfPropertyChange("CanAddEntity");
				NotifyOfPropertyChange("CanRemoveEntity");

				if (value != null)
				{
					value.PropertyChanged += OnEntityPropertyChanged;
				}
			}
		}
        public bool CanAddEntity
        {
            get
            {
                // False while any entity has a null or empty name, so a freshly added blank entity
                // blocks adding another one.
                return !GetChildren<AddEntityViewModel>().Any((e) => string.IsNullOrEmpty(e.EntityName));
            }
        }

        public bool CanRemoveEntity
        {
            get
            {
                // Neither the primary entity nor a lone remaining entity can be removed.
                return Children.Count > 1 && !ActiveEntity.IsPrimary;
            }
        }

        public bool CanNavigationMoveNext
        {
            get
            {
				foreach (ICanNavigationMoveNext nav in GetChildren<ICanNavigationMoveNext>())
				{
					AddEntityViewModel entity = nav as AddEntityViewModel;
					// An entity with a blank name blocks moving on; beyond that, any child that
					// reports false also blocks.
					if (entity != null && string.IsNullOrEmpty(entity.EntityName))
					{
						return false;
					}

					if (! nav.CanNavigationMoveNext )
                    {
                        return false;
                    }
				}
				return true;
            }
        }

        protected override void OnActivate()
        {
			// The first activation creates the primary entity; later activations, such as one
			// after Hydrate has filled Children, reselect the first child.
			if (Children.Count == 0)
			{
				AddEntity();
			}
			else
            {
                ActiveEntity = GetChildren<AddEntityViewModel>().First();
            }
			base.OnActivate();
        }

        public void AddEntity()
		{
            AddEntityViewModel entity = new AddEntityViewModel();
            Children.Add(entity);
            ActiveEntity = entity;

			if (Children.Count == 1)
			{
				entity.IsPrimary = true;
			}

			NotifyOfPropertyChange("CanNavigationMoveNext");
        }

        public void RemoveEntity()
        {
            var entity = ActiveEntity;
            int index = Children.IndexOf(entity);

            Children.Remove(entity);

            // Example: removing index 2 of three leaves a count of 2, so the index drops to 1 and
            // the new last item is selected; removing index 0 selects whatever moved into slot 0.
            if (index == Children.Count)
            {
                index--;
            }

            ActiveEntity = (AddEntityViewModel)Children[index];
            NotifyOfPropertyChange("CanNavigationMoveNext");
        }

        void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange("CanAddEntity");
			NotifyOfPropertyChange("CanNavigationMoveNext");
        }

		bool IFinishNavigation.FinishNavigation()
		{
			return false;
		}

		bool IFinishNavigation.BeforeFinish()
		{
			foreach (IFinishNavigation entity in GetChildren<IFinishNavigation>())
			{
				// Stops at the first child that refuses; later children are not asked.
				if (!entity.BeforeFinish())
				{
					return false;
				}
			}
			return true;
		}

		void IFinishNavigation.Finish()
		{
			foreach (IFinishNavigation entity in GetChildren<IFinishNavigation>())
			{
				entity.Finish();
			}
		}

		public void Persist(XElement element)
		{
			// The children write into one shared AddEntities wrapper, which is appended to the
			// given element after all of them have written.
			XElement entities = new XElement("AddEntities");
			foreach (IHandleXml e in GetChildren<IHandleXml>())
            {
				e.Persist(entities);
            }

			element.Add(entities);
		}

		public void Hydrate(XElement element)
		{
			// Existing children are discarded so that hydrating replaces the list; no entity is
			// made active here.
			Children.Clear();
			XElement entitiesElement = element.Element("AddEntities");

			if (entitiesElement == null)
			{
				//look for a single AddEntity element for downlevel compat
				XElement entityElement = element.Element("AddEntity");
				// If neither element exists, entityElement is null and is still handed to the new
				// entity's Hydrate.
				AddEntityViewModel entity = new AddEntityViewModel();
				entity.Hydrate(entityElement);
				Children.Add(entity);
			}
			else 
			{
				foreach (XElement child in entitiesElement.Elements())
				{
					if (child.Name == "AddEntity")
					{
						AddEntityViewModel entity = new AddEntityViewModel();
						entity.Hydrate(child);
						Children.Add(entity);
                    }
				}
			}
		}

		public void AllHydrated()
		{
			foreach (AddEntityViewModel e in GetChildren<AddEntityViewModel>())
            {
				e.AllHydrated();
            }
		}
	}
}

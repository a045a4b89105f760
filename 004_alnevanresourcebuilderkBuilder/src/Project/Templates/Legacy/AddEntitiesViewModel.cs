/*
 * Runs a wizard step that holds a list of entity pages and shows one at a time. It combines the
 * children's navigation checks, finish steps and XML saving. Setting ActiveEntity changes which
 * child is shown and moves the PropertyChanged subscription to that child, so CanAddEntity and
 * CanNavigationMoveNext refresh while the user edits it. OnActivate creates an entity if there is
 * none, and the first entity added becomes primary. Persist writes an AddEntities element that
 * wraps each child's own element, and Hydrate rebuilds the children from that element.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy
{
    public class AddEntitiesViewModel : ConductorViewModel,
        ICanNavigationMoveNext,
        IFinishNavigation,
        IHandleXml
    {
        /// <summary>
        /// The name is fixed, and the setter discards whatever is assigned.
        /// </summary>
        public override string Name
        {
            get { return "Add Entities"; }
            set { }
        }

        public AddEntityViewModel ActiveEntity
        {
            get { return (AddEntityViewModel)ActiveItem; }
            // Only the active entity is subscribed: the old one is detached before switching, so
            // edits to a hidden entity no longer refresh this step's state.
            set
            {
                if (ActiveItem != null)
                {
                    ActiveItem.PropertyChanged -= OnEntityPropertyChanged;
                }

                ActivateItem(value);

                DirtyNotifyOfPropertyChange(() => ActiveEntity);
                NotifyOfPropertyChange(() => CanAddEntity);
                NotifyOfPropertyChange(() => CanRemoveEntity);

                if (value != null)
                {
                    value.PropertyChanged += OnEntityPropertyChanged;
                }
            }
        }

        public bool CanAddEntity
        {
            // Adding stays blocked while any entity still has an empty or placeholder name, so
            // each new "New_Entity" must be renamed before another can be added.
            get { return !this.GetChildren<AddEntityViewModel>().Any(e => string.IsNullOrEmpty(e.EntityName) || e.EntityName == "New_Entity"); }
        }

        public bool CanRemoveEntity
        {
            // Neither the last remaining entity nor the primary one can be removed; this reads
            // ActiveEntity, so an active entity is expected whenever there are two or more.
            get { return Children.Count > 1 && !ActiveEntity.IsPrimary; }
        }

        public bool CanNavigationMoveNext
        {
            get
            {
                // Returns false at the first child that still has the placeholder name or that
                // refuses to move on; an empty list passes.
                foreach (var child in this.GetChildren<ICanNavigationMoveNext>())
                {
                    var entity = child as AddEntityViewModel;

                    if (entity != null && entity.EntityName == "New_Entity")
                    {
                        return false;
                    }

                    if (child.CanNavigationMoveNext == false)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        protected override void OnActivate()
        {
            // With no entities, one is created; otherwise the first is reselected, since Hydrate
            // fills Children without choosing an active item.
            if (Children.Count == 0)
            {
                AddEntity();
            }
            else
            {
                ActiveEntity = this.GetChildren<AddEntityViewModel>().First();
            }
            base.OnActivate();
        }

        public void AddEntity()
        {
            var entity = new AddEntityViewModel();
            entity.EntityName = "New_Entity";
            Children.Add(entity);
            ActiveEntity = entity;

            // Only the first entity ever added to an empty list becomes primary.
            if (Children.Count == 1)
            {
                entity.IsPrimary = true;
            }
        }

        public void RemoveEntity()
        {
            var entity = ActiveEntity;
            var index = Children.IndexOf(entity);
            Children.Remove(entity);
            // The neighbour at the same index is selected, stepping back if the removed entity was
            // last: removing index 2 of three leaves two, so index 1 is chosen; removing index 0
            // selects the former second entity.
            if (index == Children.Count)
            {
                index--;
            }
            ActiveEntity = (AddEntityViewModel)Children[index];
        }

        private void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanAddEntity);
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        bool IFinishNavigation.FinishNavigation()
        {
            return false;
        }

        /// <summary>
        /// Stops at the first child that declines; later children are not asked.
        /// </summary>
        bool IFinishNavigation.BeforeFinish()
        {
            foreach (var child in this.GetChildren<IFinishNavigation>())
            {
                if (child.BeforeFinish() == false)
                {
                    return false;
                }
            }
            return true;
        }

        void IFinishNavigation.Finish()
        {
            foreach (var child in this.GetChildren<IFinishNavigation>())
            {
                child.Finish();
            }
        }

        public void Persist(XElement element)
        {
            var node = new XElement("AddEntities");

            foreach (var child in this.GetChildren<IHandleXml>())
            {
                child.Persist(node);
            }

            element.Add(node);
        }

        public void Hydrate(XElement element)
        {
            Children.Clear();

            // Without an AddEntities wrapper, a lone AddEntity element under the given element is
            // read as the only entity.
            var node = element.Element("AddEntities");
            if (node == null)
            {
                node = element.Element("AddEntity");

                var child = new AddEntityViewModel();
                child.Hydrate(node);
                Children.Add(child);
                return;
            }


            // Only AddEntity elements become entities. They are not subscribed here; OnActivate
            // later picks the active one.
            foreach (var child in node.Elements())
            {
                if (child.Name == "AddEntity")
                {
                    var childViewModel = new AddEntityViewModel();
                    childViewModel.Hydrate(child);
                    Children.Add(childViewModel);
                }
            }
        }

        /// <summary>
        /// Passes the all-hydrated signal on to each entity.
        /// </summary>
        public void AllHydrated()
        {
            foreach (var child in this.GetChildren<AddEntityViewModel>())
            {
                child.AllHydrated();
            }
        }
    }
}

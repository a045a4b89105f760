/*
 * A wizard step that conducts AddEntityViewModel children, with exactly one active at a time
 * through ActiveEntity. The first child added becomes primary, and the first visit creates it.
 * Children marked primary or cost cannot be removed. Changes on the active child refresh the add
 * guard and the navigation guard. Navigation checks, finish calls, persistence and hydration are
 * delegated to the children in child order, inside an AddEntities element. Hydration also reads
 * the layout without that element, which holds a single AddEntity element.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Controls;
using Caliburn.Micro;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    public class AddEntitiesViewModel : ConductorViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
    {
        public override string Name
        {
            get { return "Add Entities"; }
            set { }
        }

        /// <summary>
        /// The old active item is unsubscribed before ActivateItem replaces it, and the new one is
        /// subscribed afterwards. Only the active entity's changes re-raise CanAddEntity and
        /// CanNavigationMoveNext.
        /// </summary>
        public AddEntityViewModel ActiveEntity
        {
            get { return (AddEntityViewModel)ActiveItem; }
            set
            {
                if (ActiveItem != null)
                    ((INotifyPropertyChanged)ActiveItem).PropertyChanged -= OnEntityPropertyChanged;
                ActivateItem(value);
                NotifyOfPropertyChange("ActiveEntity");
                NotifyOfPropertyChange("CanAddEntity");
                NotifyOfPropertyChange("CanRemoveEntity");
                if (value != null)
                    ((INotifyPropertyChanged)value).PropertyChanged += OnEntityPropertyChanged;
            }
        }

        public bool CanAddEntity
        {
            // False while any child has a null or empty EntityName.
            get { return !this.GetChildren<AddEntityViewModel>().Any(e => string.IsNullOrEmpty(e.EntityName)); }
        }

        public bool CanRemoveEntity
        {
            // Requires more than one child and an active entity that is neither primary nor cost.
            // With two children where the active one is primary, removal is blocked.
            get { return Children.Count > 1 && !ActiveEntity.IsPrimary && !ActiveEntity.IsCost; }
        }

        public AddEntitiesViewModel()
        { }

        /// <summary>
        /// The first visit creates one child, which becomes primary. Later visits activate the
        /// first child, not the one last shown.
        /// </summary>
        protected override void OnActivate()
        {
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
            var entityDef = new AddEntityViewModel();
            Children.Add(entityDef);
            ActiveEntity = entityDef;
            // Only the first child ever added here is marked primary.
            if (Children.Count == 1)
            {
                entityDef.IsPrimary = true;
            }
            NotifyOfPropertyChange("CanNavigationMoveNext");
        }

        public void RemoveEntity()
        {
            AddEntityViewModel activeItem = ActiveEntity;
            int index = Children.IndexOf(activeItem);
            Children.Remove(activeItem);
            // Keeps the next child active, or the previous one when the last was removed. With
            // three children, removing index 2 leaves two, so index becomes 1; removing index 0
            // activates the new index 0.
            if (index == Children.Count)
            {
                --index;
            }
            ActiveEntity = (AddEntityViewModel)Children[index];
            NotifyOfPropertyChange("CanNavigationMoveNext");
        }

        private void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange("CanAddEntity");
            NotifyOfPropertyChange("CanNavigationMoveNext");
        }

        #region ICanNavigationMoveNext Members

        public bool CanNavigationMoveNext
        {
            get
            {
                // Each AddEntityViewModel must have a name before its own guard is asked. Children
                // not implementing ICanNavigationMoveNext are ignored, and with no children the
                // result is true.
                foreach (var child in this.GetChildren<ICanNavigationMoveNext>())
                {
                    var addEntity = child as AddEntityViewModel;
                    if (addEntity != null && string.IsNullOrEmpty(addEntity.EntityName))
                        return false;
                    if (!child.CanNavigationMoveNext)
                        return false;
                }
                return true;
            }
        }

        #endregion

        #region IFinishNavigation Members

        bool IFinishNavigation.FinishNavigation()
        {
            return false;
        }

        bool IFinishNavigation.BeforeFinish()
        {
            // Stops at the first child whose BeforeFinish returns false, so later children are not
            // asked.
            foreach (var child in this.GetChildren<IFinishNavigation>())
            {
                if (!child.BeforeFinish())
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

        #endregion

        #region IHandleXml Members

        public void Persist(XElement element)
        {
            var root = new XElement("AddEntities");
            foreach (var child in this.GetChildren<IHandleXml>())
            {
                child.Persist(root);
            }
            element.Add(root);
        }

        public void Hydrate(XElement element)
        {
            // Existing children are discarded first. No entity is activated here; OnActivate later
            // activates the first child.
            Children.Clear();
            var root = element.Element("AddEntities");
            if (root == null)
            {
                // old style
                var entityElement = element.Element("AddEntity");
                AddEntityViewModel aev = new AddEntityViewModel();
                aev.Hydrate(entityElement);
                Children.Add(aev);
                return;
            }
            foreach (var child in root.Elements())
            {
                // Elements with any other name are ignored.
                if (child.Name == "AddEntity")
                {
                    AddEntityViewModel aev = new AddEntityViewModel();
                    aev.Hydrate(child);
                    Children.Add(aev);
                }
            }
        }

        /// <summary>
        /// Forwards to every child so each can resolve references once all steps are hydrated.
        /// </summary>
        public void AllHydrated()
        {
            foreach (var child in this.GetChildren<AddEntityViewModel>())
            {
                child.AllHydrated();
            }
        }

        #endregion
    }
}

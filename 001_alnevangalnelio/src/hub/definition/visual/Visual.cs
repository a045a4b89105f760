using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.collection;
using alnevan.galnelio.common;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Base for every designer screen element. Each setting is stored in the property bag so it
    /// serializes with the element; typed wrappers such as Border or the condition collections are
    /// cached in fields and rebuilt from the bag in onPropertiesSet.
    /// </summary>
    [IsCollection(false, new Type[] { })]
    [IsSorted(false)]
    [TrimBaseName]
    public abstract class Visual : PropertiedCollection<Visual>, IVisualElement, IDataTagged, IPartContainer<Visual>
    {

        // Keys under which each setting is stored in the property bag. Renaming a value changes
        // the stored key, so settings already saved under the old key are no longer read.
        protected class Names
        {
            public const string AutomationId = "AutomationId";
            public const string Background = "Background";
            public const string Border = "Border";

            public const string IsReadOnly = "IsReadOnly";
            public const string IsRequired = "IsRequired";

            public const string Location = "Location";

            public const string DataTag = "DataTag";

            public const string VisibleWhen = "VisibleWhen";
            public const string EnabledWhen = "EnabledWhen";
            public const string RequiredWhen = "RequiredWhen";

            public const string Permission = "Permission";
            public const string EditPermission = "EditPermission";
            public const string IsPermissionDenied = "IsPermissionDenied";
            public const string IsEditPermissionDenied = "IsEditPermissionDenied";

            public const string Name = "Name";
            public const string Margin = "Margin";
            public const string Width = "Width";
            public const string MinWidth = "MinWidth";
            public const string MaxWidth = "MaxWidth";

            public const string LabelMaxWidth = "LabelMaxWidth";
            public const string LabelMinWidth = "LabelMinWidth";

            public const string DisableAutoLayout = "DisableAutoLayout";

            public const string EditActors = "EditActors";
            public const string IsEditActorsSatisfied = "IsEditActorsSatisfied";

            public const string AppHosts = "AppHosts";

            public const string AlwaysValidateIsRequired = "AlwaysValidateIsRequired";
            public const string ValidationMode = "ValidationMode";
        };

        protected Border _border;
        protected Location _location;
        protected Permission _permission;
        protected Permission _editPermission;

        // Backing collection for VisibleWhen. It stays null until a visibility condition is first
        // set or loaded.
        protected ConditionCollection _visibleWhenConditions;
        // Backing collection for EnabledWhen. It stays null until an enabled condition is first
        // set or loaded.
        protected ConditionCollection _enabledWhenConditions;
        protected ConditionCollection _requiredWhen;
        private Visual _parentContainer;

        public virtual string Type => "";

        public abstract void ApplyDataTag(DataTag dataTag);

        // Child elements are built by VisualFactory.Create, which picks the concrete class from
        // each property collection's name.
        public Visual(string name)
            : base(name, VisualFactory.Create)
        {}

        public Visual(PropertyCollection properties)
            : base(properties, VisualFactory.Create)
        {}

        public void Culturize(Func<string, string> tokenizer)
        {
            culturize(tokenizer);
        }

        // Null stores no decision. IsEditActorsSatisfied then reads as true.
        public void ActorAccess(bool? isEditActorsSatisfied)
        {
            Properties.Bool(Names.IsEditActorsSatisfied, isEditActorsSatisfied);
        }

        // Null stores no decision for that permission. The matching getter then returns null.
        public void PermissionAccess(bool? isPermissionDenied, bool? isEditPermissionDenied)
        {
            Properties.Bool(Names.IsPermissionDenied, isPermissionDenied);
            Properties.Bool(Names.IsEditPermissionDenied, isEditPermissionDenied);
        }

        public string AutomationId()
        {
            return Properties.String(Names.AutomationId);
        }

        #region Properties

        /// <summary>
        /// Gets the <see cref="Border"/> for the representation.
        /// </summary>
        /// <returns>The border.</returns>
        [Bindable(true)]
        public Border Border()
        {
            return _border;
        }

        /// <summary>
        /// Sets the <see cref="Border"/> for the representation.
        /// </summary>
        /// <param name="border">The border to set.</param>
        /// <returns>The calling object.</returns>
        public Visual Border(Border border)
        {
            // The bag is written before the field is updated. Passing null stores null properties
            // under the Border key and clears the cached border.
            Properties.Properties(Names.Border, border?.Properties);

            _border = border;

            return this;
        }

        /// <summary>
        /// Gets if the field should be readonly or not.
        /// </summary>
        /// <returns>True or false.</returns>
        [Bindable(true)]
        public bool IsReadOnly()
        {
            // A missing value reads as false, so Value never throws here.
            return Properties.BoolOrDefault(Names.IsReadOnly, false).Value;
        }

        /// <summary>
        /// Sets if the field should be readonly or not.
        /// </summary>
        /// <param name="isReadOnly">True if readonly, False if not.</param>
        /// <returns>The calling object.</returns>
        public Visual IsReadOnly(bool isReadOnly)
        {
            Properties.Bool(Names.IsReadOnly, isReadOnly);

            return this;
        }

        /// <summary>
        /// Gets if the field is required or not.
        /// </summary>
        /// <returns>True if the field is required or False if not.</returns>
        [Bindable(true)]
        public bool IsRequired()
        {
            return Properties.BoolOrDefault(Names.IsRequired, false).Value;
        }

        /// <summary>
        /// Sets if the field is required or not.
        /// </summary>
        /// <param name="isRequired">True if the field is required or False if not.</param>
        /// <returns>The calling Visual.</returns>
        public Visual IsRequired(bool isRequired)
        {
            Properties.Bool(Names.IsRequired, isRequired);

            return this;
        }

        // A missing value reads as false.
        public bool AlwaysValidateIsRequired()
        {
            return Properties.BoolOrDefault(Names.AlwaysValidateIsRequired, false).Value;
        }

        public Visual AlwaysValidateIsRequired(bool alwaysValidateIsRequired)
        {
            Properties.Bool(Names.AlwaysValidateIsRequired, alwaysValidateIsRequired);

            return this;
        }

        [Bindable(true)]
        public string LabelMaxWidth()
        {
            return Properties.String(Names.LabelMaxWidth);
        }

        [Bindable(true)]
        public string LabelMinWidth()
        {
            return Properties.String(Names.LabelMinWidth);
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Sets the name of this Visual.
        /// </summary>
        /// <param name="value">The new name</param>
        public void SetName(string value)
        {
            Properties.String(Names.Name, value);
        }

        [Bindable(true)]
        [ThicknessEditor]
        public string Margin()
        {
            return Properties.String(Names.Margin);
        }


        [Bindable(true)]
        public string Width()
        {
            return Properties.String(Names.Width);
        }

        [Bindable(true)]
        public string MinWidth()
        {
            return Properties.String(Names.MinWidth);
        }

        [Bindable(true)]
        public string MaxWidth()
        {
            return Properties.String(Names.MaxWidth);
        }


        /// <summary>
        /// Sets the LabelMaxWidth property.
        /// </summary>
        /// <param name="labelMaxWidth"></param>
        /// <returns></returns>
        public Visual LabelMaxWidth(string labelMaxWidth)
        {
            Properties.String(Names.LabelMaxWidth, labelMaxWidth);

            return this;
        }

        /// <summary>
        /// Sets the LabelMinWidth property.
        /// </summary>
        /// <param name="labelMinWidth"></param>
        /// <returns></returns>
        public Visual LabelMinWidth(string labelMinWidth)
        {
            Properties.String(Names.LabelMinWidth, labelMinWidth);

            return this;
        }

        /// <summary>
        /// Sets the 'MinWidth' property.
        /// </summary>
        /// <param name="minWidth"></param>
        /// <returns></returns>
        public Visual MinWidth(string minWidth)
        {
            Properties.String(Names.MinWidth, minWidth);

            return this;
        }

        /// <summary>
        /// Sets the 'MaxWidth' property.
        /// </summary>
        /// <param name="maxWidth"></param>
        /// <returns></returns>
        public Visual MaxWidth(string maxWidth)
        {
            Properties.String(Names.MaxWidth, maxWidth);

            return this;
        }

        [Bindable(true)]
        [ColorEditor]
        public string Background()
        {
            return Properties.String(Names.Background);
        }

        public Location Location()
        {
            return _location;
        }

        // Mirrors the Border setter. The properties are stored under Location and the wrapper is
        // cached, and null clears both.
        public Visual SetLocation(Location location)
        {
            Properties.Properties(Names.Location, location?.Properties);

            _location = location;

            return this;
        }

        [Bindable(true)]
        public bool DisableAutoLayout()
        {
            // A missing value reads as false, which keeps auto layout on.
            return Properties.BoolOrDefault(Names.DisableAutoLayout, false).Value;
        }

        public Visual DisableAutoLayout(bool disableAutoLayout)
        {
            Properties.Bool(Names.DisableAutoLayout, disableAutoLayout);

            return this;
        }

        [Bindable(true)]
        [DataTagEditor]
        public string DataTag()
        {
            return Properties.String(Names.DataTag);
        }

        public Visual DataTag(string dataTag)
        {
            Properties.String(Names.DataTag, dataTag);

            return this;
        }

        /// <summary>
        /// Sets the data tag.
        /// </summary>
        /// <param name="value"></param>
        public void SetDataTag(string value)
        {
            Properties.String(Names.DataTag, value);
        }

        /// <summary>
        /// Gets the <see cref="alnevan.galnelio.hub.condition.Condition"/>s which will be used to evaluate whether the field is visible or not.
        /// It will also return the first of those <see cref="alnevan.galnelio.hub.condition.Condition"/>s if multiple exist.
        /// </summary>
        /// <returns>The first <see cref="alnevan.galnelio.hub.condition.Condition"/>.</returns>
        [Bindable(true)]
        public Condition VisibleWhen()
        {
            // Only the first condition is exposed. The setters keep at most one condition in the
            // collection.
            return _visibleWhenConditions?.FirstOrDefault();
        }

        /// <summary>
        /// Sets the <see cref="alnevan.galnelio.hub.condition.Condition"/> which will be 
        /// used to evaluate whether the visual is visible or not.
        /// </summary>
        /// <param name="visibleWhen">The <see cref="alnevan.galnelio.hub.condition.Condition"/>s objeted used to evaluate the 
        /// visibility.</param>
        /// <returns>Calling object.</returns>
        public Visual VisibleWhen(Condition visibleWhen)
        {
            SetVisibleWhen(visibleWhen);

            return this;
        }

        /// <summary>
        /// Sets the <see cref="alnevan.galnelio.hub.condition.Condition"/> which will be 
        /// used to evaluate whether the visual is visible or not.
        /// </summary>
        /// <param name="visibleWhen">The <see cref="alnevan.galnelio.hub.condition.Condition"/>s object used to evaluate the 
        /// visibility.</param>
        public void SetVisibleWhen(Condition visibleWhen)
        {
            // Any earlier condition is cleared first, so the collection holds at most one. Passing
            // null leaves an empty collection if one exists; it is never set back to null.
            _visibleWhenConditions?.Clear();

            if (visibleWhen != null)
            {
                if (_visibleWhenConditions == null)
                {
                    // The collection is created lazily and backed by a new child property
                    // collection under the VisibleWhen key, so the condition serializes with the
                    // visual.
                    _visibleWhenConditions = new ConditionCollection(Properties.New(Names.VisibleWhen));
                }

                _visibleWhenConditions.Add(visibleWhen);
            }
        }

        /// <summary>
        /// Gets the <see cref="alnevan.galnelio.hub.condition.Condition"/>s which will be used to evaluate whether the field is enabled or not.
        /// It will also return the first of those <see cref="alnevan.galnelio.hub.condition.Condition"/>s if multiple exist.
        /// </summary>
        /// <returns>The first <see cref="alnevan.galnelio.hub.condition.Condition"/>.</returns>
        [Bindable(true)]
        public Condition EnabledWhen()
        {
            return _enabledWhenConditions?.FirstOrDefault();
        }

        /// <summary>
        /// Sets the <see cref="alnevan.galnelio.hub.condition.Condition"/> which will be 
        /// used to evaluate whether the visual is enabled or not.
        /// </summary>
        /// <param name="enabledWhen">The <see cref="alnevan.galnelio.hub.condition.Condition"/>s objeted used to evaluate the 
        /// disabledn.</param>
        /// <returns>Calling object.</returns>
        public Visual EnabledWhen(Condition enabledWhen)
        {
            SetEnabledWhen(enabledWhen);

            return this;
        }

        /// <summary>
        /// Sets the <see cref="alnevan.galnelio.hub.condition.Condition"/> which will be 
        /// used to evaluate whether the visual is enabled or not.
        /// </summary>
        /// <param name="enabledWhen">The <see cref="alnevan.galnelio.hub.condition.Condition"/>s object used to evaluate the 
        /// enabled state.</param>
        public void SetEnabledWhen(Condition enabledWhen)
        {
            // Same single-condition rule as SetVisibleWhen. Null clears the existing condition but
            // keeps the empty collection.
            _enabledWhenConditions?.Clear();

            if (enabledWhen != null)
            {
                if (_enabledWhenConditions == null)
                {
                    _enabledWhenConditions = new ConditionCollection(Properties.New(Names.EnabledWhen));
                }

                _enabledWhenConditions.Add(enabledWhen);
            }
        }

        /// <summary>
        /// Gets the <see cref="alnevan.galnelio.hub.condition.Condition"/>s which will be used to evaluate whether the field is
        /// required or not.  
        /// It will also return the first of those <see cref="alnevan.galnelio.hub.condition.Condition"/>s if multiple exist.
        /// </summary>
        /// <returns>The first <see cref="alnevan.galnelio.hub.condition.Condition"/>.</returns>
        [Bindable(true)]
        public Condition RequiredWhen()
        {
            return _requiredWhen?.FirstOrDefault();
        }

        /// <summary>
        /// Sets the <see cref="alnevan.galnelio.hub.condition.Condition"/> which will be 
        /// used to evaluate whether the visual is required or not.
        /// </summary>
        /// <param name="requiredWhen">The <see cref="alnevan.galnelio.hub.condition.Condition"/>s objeted used to evaluate the 
        /// requiredness.</param>
        /// <returns>Calling object.</returns>
        public Visual RequiredWhen(Condition requiredWhen)
        {
            SetRequiredWhen(requiredWhen);

            return this;
        }

        /// <summary>
        /// Sets the <see cref="alnevan.galnelio.hub.condition.Condition"/> which will be 
        /// used to evaluate whether the visual is required or not.
        /// </summary>
        /// <param name="requiredWhen">The <see cref="alnevan.galnelio.hub.condition.Condition"/>s object used to evaluate the 
        /// requiredness.</param>
        public void SetRequiredWhen(Condition requiredWhen)
        {
            // Same single-condition rule as SetVisibleWhen. Null clears the existing condition but
            // keeps the empty collection.
            _requiredWhen?.Clear();

            if (requiredWhen != null)
            {
                if (_requiredWhen == null)
                {
                    _requiredWhen = new ConditionCollection(Properties.New(Names.RequiredWhen));
                }

                _requiredWhen.Add(requiredWhen);
            }
        }

        [Bindable(true)]
        [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
        public string EditActors()
        {
            return Properties.String(Names.EditActors);
        }

        public Visual EditActors(string editActors)
        {
            Properties.String(Names.EditActors, editActors);

            return this;
        }

        [Bindable(false)]
        public bool IsEditActorsSatisfied()
        {
            //Account here for the fact that AccessManager may not have run for this Visual. In that case, assume
            //that user has permission (since at this point the system doesn't yet know one way or the other).
            return Properties.BoolOrDefault(Names.IsEditActorsSatisfied, true).Value;
        }

        [Bindable(true)]
        public Permission Permission()
        {
            return _permission;
        }

        public Visual Permission(Permission permission)
        {
            Properties.Properties(Names.Permission, permission?.Properties);

            _permission = permission;

            return this;
        }

        [Bindable(true)]
        public Permission EditPermission()
        {
            return _editPermission;
        }

        public Visual EditPermission(Permission permission)
        {
            Properties.Properties(Names.EditPermission, permission?.Properties);

            _editPermission = permission;

            return this;
        }

        [Bindable(false)]
        public bool? IsPermissionDenied()
        {
            // A missing value returns null rather than false, so callers can tell "not evaluated"
            // from "allowed".
            return Properties.BoolOrDefault(Names.IsPermissionDenied, null);
        }

        [Bindable(false)]
        public bool? IsEditPermissionDenied()
        {
            return Properties.BoolOrDefault(Names.IsEditPermissionDenied, null);
        }

        public string AppHosts()
        {
            return Properties.String(Names.AppHosts);
        }

        public Visual AppHosts(string appHosts)
        {
            Properties.String(Names.AppHosts, appHosts);

            return this;
        }

        // Yields the direct child items that are Visuals. Containers may override this to widen
        // the set.
        public virtual IEnumerable<Visual> AllVisuals()
        {
            return this.OfType<Visual>();
        }

        // Passes each condition collection that exists to the assuager with true. Collections that
        // were never created are skipped.
        public virtual void AssuageConditions(EntityData entityData, Action<EntityData, IOrdered<Condition>, bool> assuager)
        {
            if (_visibleWhenConditions != null)
            {
                assuager(entityData, _visibleWhenConditions, true);
            }
            if (_enabledWhenConditions != null)
            {
                assuager(entityData, _enabledWhenConditions, true);
            }
            if (_requiredWhen != null)
            {
                assuager(entityData, _requiredWhen, true);
            }
        }

        [Bindable(true)]
        public LayoutPriority LayoutPriority()
        {
            // Uses a literal key that is not in Names. The setters use the same literal, so all
            // three must be changed together.
            return Properties.EnumOrDefault<LayoutPriority>("LayoutPriority", alnevan.galnelio.hub.definition.visual.LayoutPriority.Default);
        }

        public Visual LayoutPriority(LayoutPriority layoutPriority)
        {
            Properties.Enum("LayoutPriority", layoutPriority);

            return this;
        }

        // Recurses through AllVisuals, so the tokenizer reaches every nested child. Subclasses
        // that override this should call base to keep the recursion.
        protected virtual void culturize(Func<string, string> tokenizer)
        {
            foreach (Visual visual in AllVisuals())
            {
                visual.culturize(tokenizer);
            }
        }
        
        
        public DataTagValidationMode ValidationMode()
        {
            return Properties.EnumOrDefault<DataTagValidationMode>(Names.ValidationMode, DataTagValidationMode.Default);
        }

        public Visual ValidationMode(DataTagValidationMode validationMode)
        {
            Properties.Enum(Names.ValidationMode, validationMode);

            return this;
        }
        
        // Rebuilds the cached wrappers after the property bag is replaced, for example on load.
        // Border and Location are reset to null when their key is missing. The condition
        // collections and permissions are only assigned when present, so an earlier instance
        // survives if the key is absent.
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var borderProperties = Properties.Properties(Names.Border);
            _border = borderProperties == null ? null : new Border(borderProperties);

            var locationProperties = Properties.Properties(Names.Location);
            _location = locationProperties == null ? null : new Location(locationProperties);

            var visWProperties = Properties.Properties(Names.VisibleWhen);
            if (visWProperties != null)
            {
                _visibleWhenConditions = new ConditionCollection(visWProperties);
            }

            var enWProperties = Properties.Properties(Names.EnabledWhen);
            if (enWProperties != null)
            {
                _enabledWhenConditions = new ConditionCollection(enWProperties);
            }

            var reWProperties = Properties.Properties(Names.RequiredWhen);
            if (reWProperties != null)
            {
                _requiredWhen = new ConditionCollection(reWProperties);
            }

            var permissionProperties = Properties.Properties(Names.Permission);
            if (permissionProperties != null)
            {
                _permission = new Permission(permissionProperties);
            }

            var editPermissionProperties = Properties.Properties(Names.EditPermission);
            if (editPermissionProperties != null)
            {
                _editPermission = new Permission(editPermissionProperties);
            }
        }

        // Replaces the child part reference whose property name matches the part and whose
        // referenced app name and name match. Nothing changes when no match is found.
        public void ReplacePart(PartToAssemble part, Propertied replacement)
        {
            var parts =
                this.OfType<IAppPartReference>()
                    .Where(
                        d => d.Properties.PropertyName.Equals(part.Properties.PropertyName));
            if (parts.Any())
            {
                var correspondingPart 
                    = parts.FirstOrDefault(f => f.PartReference() != null && f.PartReference().AppName().Equals(part.PartReference().AppName()) &&
                       f.PartReference().Name().Equals(part.PartReference().Name()));
           
                // IndexOf runs before the null check. Replace is only reached when a match was
                // found.
                var index = IndexOf(correspondingPart as Visual);
                if (correspondingPart != null)
                {
                    Replace(index, replacement as Visual);
                }
            }
        }
        
        public Visual Container()
        {
            return _parentContainer;
        }

        public Visual Container(Visual parentContainer)
        {
            _parentContainer = parentContainer;
            return this;
        }

        #endregion

    }

    /// <summary>
    /// Generic layer for the fluent API. Each setter returns the concrete type T so calls can be
    /// chained without casts.
    /// </summary>
    public abstract class Visual<T> : Visual
        where T : Visual
    {
        #region Fluent API

        /// <summary>
        /// Sets the name of this Visual
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public T Name(string name)
        {
            Properties.String(Names.Name, name);

            // The "as" cast yields null if this object is not actually a T.
            return this as T;
        }

        /// <summary>
        /// Sets the automation id of this Visual
        /// </summary>
        /// <param name="automationId"></param>
        /// <returns></returns>
        public T AutomationId(string automationId)
        {
            Properties.String(Names.AutomationId, automationId);

            return this as T;
        }

        /// <summary>
        /// Sets the 'Margin' property.
        /// </summary>
        /// <param name="margin"></param>
        /// <returns></returns>
        public T Margin(string margin)
        {
            Properties.String(Names.Margin, margin);

            return this as T;
        }

        /// <summary>
        /// Sets the 'Width' property.
        /// </summary>
        /// <param name="width"></param>
        /// <returns></returns>
        public T Width(string width)
        {
            Properties.String(Names.Width, width);

            return this as T;
        }

        /// <summary>
        /// Sets the LabelMaxWidth property.
        /// </summary>
        /// <param name="labelMaxWidth"></param>
        /// <returns></returns>
        public T LabelMaxWidth(string labelMaxWidth)
        {
            Properties.String(Names.LabelMaxWidth, labelMaxWidth);

            return this as T;
        }

        /// <summary>
        /// Sets the 'MinWidth' property.
        /// </summary>
        /// <param name="minWidth"></param>
        /// <returns></returns>
        public T MinWidth(string minWidth)
        {
            Properties.String(Names.MinWidth, minWidth);

            return this as T;
        }

        /// <summary>
        /// Sets the 'MaxWidth' property.
        /// </summary>
        /// <param name="maxWidth"></param>
        /// <returns></returns>
        public T MaxWidth(string maxWidth)
        {
            Properties.String(Names.MaxWidth, maxWidth);

            return this as T;
        }

        /// <summary>
        /// Sets the <see cref="Border"/> for the representation.
        /// </summary>
        /// <param name="border">The border to set</param>
        /// <returns></returns>
        public T Border(Border border)
        {
            return base.Border(border) as T;
        }

        /// <summary>
        /// Sets the 'Background' property.
        /// </summary>
        /// <param name="background"></param>
        /// <returns></returns>
        public T Background(string background)
        {
            Properties.String(Names.Background, background);

            return this as T;
        }

        /// <summary>
        /// Sets the <see cref="Location"/> for the representation.
        /// </summary>
        /// <param name="location">The location to set</param>
        /// <returns></returns>
        public T Location(Location location)
        {
            // Updates the bag and the cached field directly. The base class exposes this setter as
            // SetLocation.
            Properties.Properties(Names.Location, location?.Properties);

            _location = location;

            return this as T;
        }

        /// <summary>
        /// Sets the 'DisableAutoLayout' property.
        /// </summary>
        /// <param name="disableAutoLayout"></param>
        /// <returns></returns>
        public T DisableAutoLayout(bool disableAutoLayout)
        {
            return base.DisableAutoLayout(disableAutoLayout) as T;
        }

        /// <summary>
        /// Sets wether the field is readonly or not.
        /// </summary>
        /// <param name="isReadOnly">True if readonly, False if not</param>
        /// <returns></returns>
        public T IsReadOnly(bool isReadOnly)
        {
            return base.IsReadOnly(isReadOnly) as T;
        }

        /// <summary>
        /// Sets wether the field is required or not.
        /// </summary>
        /// <param name="isRequired">True if the field is required, False if not</param>
        /// <returns></returns>
        public T IsRequired(bool isRequired)
        {
            return base.IsRequired(isRequired) as T;
        }

        /// <summary>
        /// Sets the DataTag of the Visual.  
        /// This tag is used to link-up the visual to a corresponding property in a DataSource's Entity.
        /// </summary>
        /// <param name="dataTag">The Data Tag Link</param>
        /// <returns>Calling object.</returns>
        public T DataTag(string dataTag)
        {
            return base.DataTag(dataTag) as T;
        }

        /// <summary>
        /// Sets the <see cref="alnevan.galnelio.hub.condition.Condition"/> to evaluate whether the Visual is visible or not.
        /// </summary>
        /// <param name="visibleWhen">The Condition to evaluate</param>
        /// <returns></returns>
        public T VisibleWhen(Condition visibleWhen)
        {
            return base.VisibleWhen(visibleWhen) as T;
        }

        /// <summary>
        /// Sets the <see cref="alnevan.galnelio.hub.condition.Condition"/> to evaluate whether the Visual is enabled or not.
        /// </summary>
        /// <param name="enabledWhen">The Condition to evaluate</param>
        /// <returns></returns>
        public T EnabledWhen(Condition enabledWhen)
        {
            return base.EnabledWhen(enabledWhen) as T;
        }

        /// <summary>
        /// Sets the <see cref="alnevan.galnelio.hub.condition.Condition"/> to evaluate whether the Visual is required or not.
        /// </summary>
        /// <param name="requiredWhen">The Condition to evaluate</param>
        /// <returns></returns>
        public T RequiredWhen(Condition requiredWhen)
        {
            return base.RequiredWhen(requiredWhen) as T;
        }


        /// <summary>
        /// Set the editable actors.  Action and Default actor restrictions are evaluated in the following manner:
        /// Combinations of Action and Default actors:
        /// 1) If action and default restrictions exist, an actor must satisfy both action and default restrictions.
        /// 2) If only action restrictions exist and actor satisfies them for a specific profile action, allow profile action access.
        /// 3) If only action restrictions exist and actor does not satisfy them for a specific profile action, block profile action access.
        /// 4) If only default restrictions exist and actor satisfies them, allow general access.
        /// 5) If only default restrictions exist and actor does not satisfy them, block general access.
        /// </summary>
        /// <param name="editActors">Semi-colon delimited restrictions</param>
        /// <returns>Calling object.</returns>
        public T EditActors(string editActors)
        {
            return base.EditActors(editActors) as T;
        }

        /// <summary>
        /// Sets the <see cref="Permission" /> for the representation.
        /// </summary>
        /// <param name="permission">The permission to set</param>
        /// <returns></returns>
        public T Permission(Permission permission)
        {
            return base.Permission(permission) as T;
        }

        /// <summary>
        /// Sets the edit <see cref="Permission" /> for the representation.
        /// </summary>
        /// <param name="permission">The permission to set</param>
        /// <returns></returns>
        public T EditPermission(Permission permission)
        {
            return base.EditPermission(permission) as T;
        }

        /// <summary>
        /// Sets the app hosts for this visual.
        /// </summary>
        /// <param name="appHosts"></param>
        /// <returns></returns>
        public T AppHosts(string appHosts)
        {
            Properties.String(Names.AppHosts, appHosts);

            return this as T;
        }

        public T LayoutPriority(LayoutPriority layoutPriority)
        {
            Properties.Enum("LayoutPriority", layoutPriority);

            return this as T;
        }
        
        public T Self()
        {
            return this as T; 
        }

        #endregion

        #region Ctor

        public Visual(string visualName)
            : base(visualName)
        {}

        public Visual(PropertyCollection properties)
            : base(properties)
        {}

        #endregion

        /// <summary>
        /// Applies data tag rules on top of the designer settings. A required tag forces IsRequired
        /// and drops any RequiredWhen condition, so the element is required unconditionally. A tag
        /// marked not visible replaces VisibleWhen with a constant false. A null tag changes
        /// nothing.
        /// </summary>
        public override void ApplyDataTag(DataTag dataTag)
        {
            if (dataTag != null)
            {
                if (dataTag.IsRequired == BooleanType.True)
                {
                    IsRequired(true);
                    RequiredWhen(null);
                }
                // This is copied on every non-null tag, so it overwrites any value set earlier.
                AlwaysValidateIsRequired(dataTag.AlwaysValidateIsRequired);
                if (dataTag.IsVisible == BooleanType.False)
                {
                    VisibleWhen(new ConstantCondition(false));
                }
            }

        }
    }

    public static class VisualExtensions
    {
        /// <summary>
        /// Maps the location's HAlignment to the UI alignment. It falls back to the given default
        /// when there is no Location, no alignment, or an unmapped value.
        /// </summary>
        public static HorizontalAlignment GetGalnelioUiHorizontalAlignment(this Visual visual, HorizontalAlignment defaultAlignment)
        {
            HAlignment? vAlignment = visual.Location()?.HorizontalAlignment();
            if (vAlignment == null)
            {
                return defaultAlignment;
            }

            switch (vAlignment)
            {
                case HAlignment.Left: return HorizontalAlignment.Left;
                case HAlignment.Center: return HorizontalAlignment.Center;
                case HAlignment.Right: return HorizontalAlignment.Right;
                case HAlignment.Stretch: return HorizontalAlignment.Stretch;
                default: return defaultAlignment;
            }
        }
    }
}

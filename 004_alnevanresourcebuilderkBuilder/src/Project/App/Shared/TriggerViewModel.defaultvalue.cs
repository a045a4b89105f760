/*
 * Wraps each kind of default-value resource in an editable view model for the inspector. Each
 * class exposes its resource through a hiding Resource property that casts base.Resource to the
 * concrete type. Every property reads from and writes straight through to that resource object, so
 * the view model keeps no copy of its own. Setters compare first, and only write and call
 * DirtyNotifyOfPropertyChange when the value really differs. The entity-config variant also builds
 * custom inspector editors, where the path editor depends on the entity definition currently
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Gemini.Modules.Inspector;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Shared
{
    public class DefaultBooleanViewModel : DefaultValueViewModel
    {
        /// <summary>
        /// The cast holds for objects built through the constructor below, which only accepts a
        /// DefaultBoolean. The new modifier hides the base property, so callers on this type get
        /// the concrete resource without casting.
        /// </summary>
        public new alnevan.galnelio.entity.data.defaultvalue.DefaultBoolean Resource => (alnevan.galnelio.entity.data.defaultvalue.DefaultBoolean)base.Resource;

        public bool Boolean
        {
            get => Resource.Boolean;
            set
            {
                // Skipping equal values means that setting the same value again neither marks the
                // document dirty nor raises a change notice.
                if (Resource.Boolean != value)
                {
                    Resource.Boolean = value;
                    DirtyNotifyOfPropertyChange(nameof(Boolean));
                }
            }
        }
        public DefaultBooleanViewModel(DefaultBoolean defaultBoolean) : base(defaultBoolean)
        {

        }
    }

    public class DefaultConfigEntityViewModel : DefaultValueViewModel
    {
        public new alnevan.galnelio.entity.data.defaultvalue.DefaultConfigEntity Resource => (alnevan.galnelio.entity.data.defaultvalue.DefaultConfigEntity)base.Resource;

        /// <summary>
        /// Hidden from the default property listing because CreateInspectableObjectBuilder adds
        /// this property explicitly with a combo-box editor.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Entity Definition")]
        public string EntityDef
        {
            get => Resource.EntityDef;
            set
            {
                // Strings compare by value, but null and the empty string differ, so changing null
                // to an empty string still counts as a change and marks the resource dirty.
                if (Resource.EntityDef != value)
                {
                    Resource.EntityDef = value;
                    DirtyNotifyOfPropertyChange(nameof(EntityDef));
                }
            }
        }

        /// <summary>
        /// Also hidden from the default listing; its path editor is added in
        /// CreateInspectableObjectBuilder and is shown only while an entity definition is set.
        /// </summary>
        [Browsable(false)]
        public string Path
        {
            get => Resource.Path;
            set
            {
                if (Resource.Path != value)
                {
                    Resource.Path = value;
                    DirtyNotifyOfPropertyChange(nameof(Path));
                }
            }
        }

        /// <summary>
        /// Yields no items when EntityDef is null or empty, otherwise exactly one. Because it is an
        /// iterator, each enumeration reads EntityDef again, so the path editor and the visibility
        /// check that hold this sequence see the current value rather than the one at build time.
        /// </summary>
        private IEnumerable<string> EntityDefs
        {
            get
            {
                if (string.IsNullOrEmpty(EntityDef))
                    yield break;

                yield return EntityDef;
            }
        }

        public DefaultConfigEntityViewModel(DefaultConfigEntity defaultConfigEntity) : base(defaultConfigEntity)
        {

        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The combo box takes a lambda, so App.EntityDefList is read when the editor asks for
            // it, not once here. The path editor is visible only while EntityDefs has an item,
            // which means while EntityDef is non-empty; with EntityDef set to an empty string, for
            // example, the path row is hidden.
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g => g
                .WithEditor(this, a => a.EntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App,
                    () => App.EntityDefList))
                .WithEditor(this, a => a.Path, new PathEditorViewModel(App, EntityDefs).WithEntityDefRefresh(this, vm => EntityDef)
                    .WithVisibilityConditional(() => EntityDefs.Any(), this)));
        }
    }

    public class DefaultCurrencyViewModel : DefaultValueViewModel
    {
        public new alnevan.galnelio.entity.data.defaultvalue.DefaultCurrency Resource => (alnevan.galnelio.entity.data.defaultvalue.DefaultCurrency)base.Resource;

        public decimal Amount
        {
            get => Resource.Amount;
            set
            {
                // Decimal equality compares values, not scale, so setting 1.00 over a stored 1.0
                // counts as no change and does not mark the resource dirty.
                if (Resource.Amount != value)
                {
                    Resource.Amount = value;
                    DirtyNotifyOfPropertyChange(nameof(Amount));
                }
            }
        }

        public DefaultCurrencyViewModel(DefaultCurrency defaultCurrency) : base(defaultCurrency)
        {

        }
    }

    public class DefaultDateViewModel : DefaultValueViewModel
    {
        public new alnevan.galnelio.entity.data.defaultvalue.DefaultDate Resource => (alnevan.galnelio.entity.data.defaultvalue.DefaultDate)base.Resource;

        [DisplayName("Is Relative Date")]
        public bool IsRelativeDate
        {
            get => Resource.IsRelativeDate;
            set
            {
                if (Resource.IsRelativeDate != value)
                {
                    Resource.IsRelativeDate = value;
                    DirtyNotifyOfPropertyChange(nameof(IsRelativeDate));
                }
            }
        }

        [DisplayName("Absolute Date")]
        public DateTime? AbsoluteDate
        {
            get => Resource.AbsoluteDate;
            set
            {
                // Lifted comparison on DateTime?: null against a date is a change, but null
                // against null is not, so clearing an already empty date does nothing.
                if (Resource.AbsoluteDate != value)
                {
                    Resource.AbsoluteDate = value;
                    DirtyNotifyOfPropertyChange(nameof(AbsoluteDate));
                }
            }
        }

        /// <summary>
        /// Exposed as Offset but stored in the resource's OffSetEnum member, so the name raised in
        /// the notification differs from the resource member's name.
        /// </summary>
        public alnevan.galnelio.entity.data.defaultvalue.DefaultDate.DefaultDateOffsetEnum Offset
        {
            get => Resource.OffSetEnum;
            set
            {
                if (Resource.OffSetEnum != value)
                {
                    Resource.OffSetEnum = value;
                    DirtyNotifyOfPropertyChange(nameof(Offset));
                }
            }
        }

        [DisplayName("Offset Value")]
        public int OffsetValue
        {
            get => Resource.OffsetValue;
            set
            {
                if (Resource.OffsetValue != value)
                {
                    Resource.OffsetValue = value;
                    DirtyNotifyOfPropertyChange(nameof(OffsetValue));
                }
            }
        }

        public DefaultDateViewModel(DefaultDate defaultDate) : base(defaultDate)
        {

        }
    }

    public class DefaultEntityViewModel : DefaultValueViewModel
    {
        public new alnevan.galnelio.entity.data.defaultvalue.DefaultEntity Resource => (alnevan.galnelio.entity.data.defaultvalue.DefaultEntity)base.Resource;

        public string Text
        {
            get => Resource.Text;
            set
            {
                if (Resource.Text != value)
                {
                    Resource.Text = value;
                    DirtyNotifyOfPropertyChange(nameof(Text));
                }
            }
        }

        public DefaultEntityViewModel(DefaultEntity defaultEntity) : base(defaultEntity)
        {

        }
    }

    public class DefaultIntegerViewModel : DefaultValueViewModel
    {
        public new alnevan.galnelio.entity.data.defaultvalue.DefaultInteger Resource => (alnevan.galnelio.entity.data.defaultvalue.DefaultInteger)base.Resource;

        public long? Integer
        {
            get => Resource.Integer;
            set
            {
                // Nullable long comparison works like the date case: null against 0 counts as a
                // change, so clearing a stored zero marks the resource dirty.
                if (Resource.Integer != value)
                {
                    Resource.Integer = value;
                    DirtyNotifyOfPropertyChange(nameof(Integer));
                }
            }
        }

        public DefaultIntegerViewModel(DefaultInteger defaultInteger) : base(defaultInteger)
        {

        }
    }

    public class DefaultNumberViewModel : DefaultValueViewModel
    {
        public new alnevan.galnelio.entity.data.defaultvalue.DefaultNumber Resource => (alnevan.galnelio.entity.data.defaultvalue.DefaultNumber)base.Resource;

        public decimal Number
        {
            get => Resource.Number;
            set
            {
                if (Resource.Number != value)
                {
                    Resource.Number = value;
                    DirtyNotifyOfPropertyChange(nameof(Number));
                }
            }
        }

        public DefaultNumberViewModel(DefaultNumber defaultNumber) : base(defaultNumber)
        {

        }
    }

    public class DefaultTextViewModel : DefaultValueViewModel
    {
        public new alnevan.galnelio.entity.data.defaultvalue.DefaultText Resource => (alnevan.galnelio.entity.data.defaultvalue.DefaultText)base.Resource;

        public string Text
        {
            get => Resource.Text;
            set
            {
                if (Resource.Text != value)
                {
                    Resource.Text = value;
                    DirtyNotifyOfPropertyChange(nameof(Text));
                }
            }
        }

        public bool TokenizeOnDefault
        {
            get => Resource.TokenizeOnDefault;
            set
            {
                if (Resource.TokenizeOnDefault != value)
                {
                    Resource.TokenizeOnDefault = value;
                    DirtyNotifyOfPropertyChange(nameof(TokenizeOnDefault));
                }
            }
        }

        public DefaultTextViewModel(DefaultText defaultText) : base(defaultText)
        {
            
        }
    }
}

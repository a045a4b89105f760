/*
 * Holds the settings that an action's From, To or MapCondition block refers to. These are the
 * Name, Attribute, UsePath and Actor strings and the nullable flags UseItem, UseForm, UseOrigin,
 * ResolveMapSource and ConditionAppliesToMapSource. Every value is a keyed entry in the inherited
 * Properties collection, read by a getter and written by a same-named setter that returns the
 * instance. ItemAction, ItemsAction, MapAction, StepToAction and VariablesAction store a
 * Sourcing's collection under their own keys and rebuild it with the PropertyCollection
 * constructor.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class Sourcing : Propertied
    {
        /// <summary>
        /// Private, so these keys are used only inside Sourcing; the owning actions store the whole
        /// block under their own From, To or MapCondition keys.
        /// </summary>
        private class Names
        {
            /// <summary>
            /// Passed to the base by the parameterless constructor.
            /// </summary>
            public const string Sourcing                 = "Sourcing";
            public const string Name                     = "Name";
            public const string Attribute                = "Attribute";
            public const string UseItem                  = "UseItem";
            public const string UseOrigin                = "UseOrigin";
            public const string UseForm                  = "UseForm";
            public const string UsePath                  = "UsePath";
            public const string ResolveMapSource         = "ResolveMapSource";
            public const string ConditionAppliesToMapSource = "ConditionAppliesToMapSource";
            public const string Actor                    = "Actor";
        }


        [Bindable(true)]
        public string? Attribute()
        {
            return Properties.String(Names.Attribute);
        }

        public Sourcing Attribute(string? attribute)
        {
            Properties.String(Names.Attribute, attribute);
            return this;
        }

        [Bindable(true)]
        public string? Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Unlike the other string setters, this one takes a non-nullable string.
        /// </summary>
        public Sourcing Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// No fallback is passed, so the result keeps the nullable type; the other flags are read
        /// the same way.
        /// </summary>
        [Bindable(true)]
        public bool? UseItem()
        {
            return Properties.BoolOrDefault(Names.UseItem);
        }

        /// <summary>
        /// Null can be passed on to Properties.Bool, which matches the nullable getter.
        /// </summary>
        public Sourcing UseItem(bool? useItem)
        {
            Properties.Bool(Names.UseItem, useItem);
            return this;
        }
        [Bindable(true)]
        public bool? UseForm()
        {
            return Properties.BoolOrDefault(Names.UseForm);
        }

        public Sourcing UseForm(bool? useForm)
        {
            Properties.Bool(Names.UseForm, useForm);
            return this;
        }

        [Bindable(true)]
        public bool? UseOrigin()
        {
            return Properties.BoolOrDefault(Names.UseOrigin);
        }

        public Sourcing UseOrigin(bool? useOrigin)
        {
            Properties.Bool(Names.UseOrigin, useOrigin);
            return this;
        }

        [Bindable(true)]
        public string? UsePath()
        {
            return Properties.String(Names.UsePath);
        }
        
        public Sourcing UsePath(string? path)
        {
            Properties.String(Names.UsePath, path);
            return this;
        }


        [Bindable(true)]
        public bool? ResolveMapSource()
        {
            return Properties.BoolOrDefault(Names.ResolveMapSource);
        }

        public Sourcing ResolveMapSource(bool? resolveMapSource)
        {
            Properties.Bool(Names.ResolveMapSource, resolveMapSource);
            return this;
        }

        
        [Bindable(true)]
        public bool? ConditionAppliesToMapSource()
        {
            return Properties.BoolOrDefault(Names.ConditionAppliesToMapSource);
        }

        public Sourcing ConditionAppliesToMapSource(bool? conditionAppliesToMapSource)
        {
            Properties.Bool(Names.ConditionAppliesToMapSource, conditionAppliesToMapSource);
            return this;
        }

        [Bindable(true)]
        public string? Actor()
        {
            return Properties.String(Names.Actor);
        }

        public Sourcing Actor(string? actor)
        {
            Properties.String(Names.Actor, actor);
            return this;
        }



        public Sourcing() : base(Names.Sourcing)
        {
        }

        /// <summary>
        /// The owning actions use this constructor to rebuild a cached block from its stored nested
        /// collection.
        /// </summary>
        public Sourcing(PropertyCollection properties) : base(properties)
        {
        }


        /// <summary>
        /// Adds nothing to the base hook, since Sourcing caches no nested objects.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
    }
}

using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature.formula
{
    /// <summary>
    /// A conditional statement made of optional On, Then and Else parts, each kept as a child
    /// property collection.
    /// </summary>
    public class Branch
      : Statement
    {
        private On
        _on;

        private Then
        _then;

        private Else
        _else;

        /// <summary>Gets "On" optional value.</summary>
        public On On()
        {
            return _on;
        }

        /// <summary>Sets "On" optional value.</summary>
        /// <param name="on" xml:lang="en">"On" value.</param>
        /// <returns>The class instance.</returns>
        public Branch On(On on)
        {
            // Passing null clears the stored child as well as the cached part.
            Properties.Properties(Names.On, on != null ? on.Properties : null);
            _on = on;
            return this;
        }

        /// <summary>Gets "Then" optional value.</summary>
        public Then Then()
        {
            return _then;
        }

        /// <summary>Sets "Then" optional value.</summary>
        /// <param name="then" xml:lang="en">"Then" value.</param>
        /// <returns>The class instance.</returns>
        public Branch Then(Then then)
        {
            Properties.Properties(Names.Then, then != null ? then.Properties : null);
            _then = then;
            return this;
        }

        /// <summary>Gets "Else" optional value.</summary>
        public Else Else()
        {
            return _else;
        }

        /// <summary>Sets "Else" optional value.</summary>
        /// <param name="else" xml:lang="en">"Else" value.</param>
        /// <returns>The class instance.</returns>
        public Branch Else(Else @else)
        {
            Properties.Properties(Names.Else, @else != null ? @else.Properties : null);
            _else = @else;
            return this;
        }

        /// <summary>Constructs a new Branch.</summary>
        /// <param name="propertyName">The Branch property name.</param>
        public Branch(String propertyName)
          : base(propertyName)
        { }

        /// <summary>Constructs a new Branch.</summary>
        /// <param name="properties">The property collection.</param>
        public Branch(PropertyCollection properties)
          : base(properties)
        { }

        /// <summary>
        /// Missing children leave the cached parts untouched, so they stay null on a fresh load.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection onProperties = Properties.Properties(Names.On);
            if (onProperties != null)
            {
                On on = new On(onProperties);
                _on = on;
            }

            PropertyCollection thenProperties = Properties.Properties(Names.Then);
            if (thenProperties != null)
            {
                Then then = new Then(thenProperties);
                _then = then;
            }

            PropertyCollection elseProperties = Properties.Properties(Names.Else);
            if (elseProperties != null)
            {
                Else @else = new Else(elseProperties);
                _else = @else;
            }
        }

        /// <summary>
        /// Branch and Condition are declared but no code here reads them.
        /// </summary>
        private static class Names
        {
            public const String
            Branch = nameof(Branch);

            public const String
            Condition = nameof(Condition);

            public const String Then = nameof(Then);

            public const String Else = nameof(Else);

            public const String On = nameof(On);
        }
    }
}

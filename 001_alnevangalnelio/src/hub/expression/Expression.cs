/*
 * Base types for expressions stored as property collections. Expression reads Name and Label from
 * its properties. Expression<T> adds a Name setter that returns the concrete subclass, so calls
 * chain, as in new DateDiffExpression().Name(...).Start(...).
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.expression
{
    public abstract class Expression : Propertied
    {
        #region Public Properties

        public string Name() { return Properties.String(Names.Name); }
        public string Label() { return Properties.String(Names.Label); }

        #endregion

        #region Constructors

        protected Expression(string name) : 
            base(name) { }

        protected Expression(PropertyCollection properties) :
            base(properties) { }
        
        #endregion
        
        #region Private Classes

        protected static class Names
        {
            #region Constants

            public const string Name = "Name";
            public const string Label = "Label";

            #endregion
        }

        #endregion
    }

    /// <summary>
    /// T is meant to be the deriving class itself; Name returns this converted with as, which
    /// yields null if the instance is not a T.
    /// </summary>
    public abstract class Expression<T> : Expression where T : Expression
    {
        #region Constructors

        protected Expression(string name) : 
            base(name) { }

        protected Expression(PropertyCollection properties) :
            base(properties) { }

        #endregion

        #region Chainable Property Setters

        public T Name(string name)
        {
            Properties.String(Names.Name, name);
            return this as T;
        }

        #endregion

        #region Private Classes

        /// <summary>
        /// Same key as the base Names.Name, so the base Name() reads what this setter writes.
        /// </summary>
        private static class Names
        {
            #region Constants

            public const string Name = "Name";
            
            #endregion
        }

        #endregion
    }
}

/*
 * Holds one guard resource: an entity definition name, the GuardOperation it covers, a list of
 * Conditional entries and an ErrorMessage, all in plain settable fields. GuardLoader fills these
 * from xml and writes them back. The copy constructor builds new Conditional and ErrorMessage
 * objects from the source's instead of sharing the source's list.
 */
using System.Collections.Generic;
using alnevan.galnelio.condition;
using alnevan.galnelio.loader;
using alnevan.galnelio.message;
using alnevan.galnelio.appresource;
using alnevan.galnelio.guard;

namespace alnevan.galnelio.guard
{
    /// <summary>
    /// Provides a wrapper for Guard. 
    /// </summary>
    [Loader(typeof (alnevan.galnelio.guard.loader.GuardLoader))]
    public class Guard : AppResourceBase
    {
        private string _entityDef; // Type is string
        private GuardOperation _operation; // Type is GuardOperation
        /// <summary>
        /// Null on a new Guard() until GuardLoader finds a Where element or the copy constructor
        /// runs, so code reading it must allow for null.
        /// </summary>
        private List<Conditional> _where;
        private ErrorMessage _error;

        public string EntityDef
        {
            get { return _entityDef; }
            set { _entityDef = value; }
        }

        public GuardOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public List<Conditional> Where
        {
            get { return _where; }
            set { _where = value; }
        }

        public ErrorMessage Error
        {
            get { return _error; }
            set { _error = value; }
        }

        ///<summary>
        ///Constructs an empty populateable object. 
        ///</summary>
        public Guard()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="guard">the Guard to copy</param>
        public Guard(Guard guard) : base(guard)
        {
            // guard must not be null, because its members are read directly after the base copy.
            EntityDef = guard.EntityDef;
            Operation = guard.Operation;

            // A copy always gets a list, empty when the source's Where was null, so a copied guard
            // never has a null Where.
            Where = new List<Conditional>();
            if (guard.Where != null)
            {
                foreach (Conditional conditional in guard.Where)
                {
                    Where.Add(new Conditional(conditional));
                }
            }

            // Error stays null on the copy when the source has none.
            if (guard.Error != null)
            {
                Error = new ErrorMessage(guard.Error);
            }
        }
    }
}

/*
 * Pairs a state value of type TV with who owns it and when it was created. T converts TV to and
 * from the text stored in the CurrentState attribute, and each State builds its own T through the
 * new() constraint.
 */
using System;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.data.state.loader;

namespace alnevan.galnelio.entity.data.state
{
    public class State<T, TV>
        where T : IEntityStateLoader<TV>, new()
    {
        /// <summary>
        /// Created once per State and never replaced, so Loader always returns the same instance.
        /// </summary>
        readonly T _loader = new T();
        TV _currentState;
        /// <summary>
        /// StateLoader writes this with ToUniversalTime, which treats a Local or Unspecified value
        /// as local time, so its Kind affects the stored instant.
        /// </summary>
        DateTime _createdDateTime;
        string _personalDomainKey;
        string _ownerFirstName;
        string _ownerLastName;

        public TV CurrentState
        {
            get { return _currentState; }
            set
            {
                _currentState = value;
            }
        }

        public DateTime CreatedDateTime
        {
            get { return _createdDateTime; }
            set
            {
                _createdDateTime = value;
            }
        }

        public string PersonalDomainKey
        {
            get { return _personalDomainKey; }
            set  { _personalDomainKey = value; }
        }

        public string OwnerFirstName
        {
            get { return _ownerFirstName; }
            set  { _ownerFirstName = value; }
        }

        public string OwnerLastName
        {
            get { return _ownerLastName; }
            set  { _ownerLastName = value; }
        }

        public T Loader
        {
            get { return _loader; }
        }
    }
}

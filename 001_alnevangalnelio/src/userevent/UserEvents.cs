/*
 * Keeps a process-wide pending list of user events. Pend adds one event under a lock. Collect
 * moves every pending event into a new UserEvents collection and empties the list inside the same
 * lock, so each pended event is handed out by at most one Collect, even across threads.
 */
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.userevent
{
    public class UserEvents : PropertiedCollection<UserEvent>
    {
        private static List<UserEvent> _pending = new List<UserEvent>();

        public static void Pend(UserEvent userEvent)
        {
            lock (_pending)
            {
                _pending.Add(userEvent);
            }
        }

        /// <summary>
        /// Returns false with a null collection when nothing is pending; for example, after three
        /// Pend calls one Collect yields three events and the next one returns false.
        /// </summary>
        public static bool Collect(out UserEvents userEvents)
        {
            userEvents = null;

            lock (_pending)
            {
                if (_pending.Count > 0)
                {
                    userEvents = new UserEvents();
                    foreach (var userEvent in _pending)
                        userEvents.Add(userEvent);

                    _pending.Clear();
                }
            }

            return userEvents != null;
        }
        
        public UserEvents()
            : base("UserEvents", UserEvent.Create)
        {

        }

        public UserEvents(PropertyCollection properties)
            : base(properties, UserEvent.Create)
        {

        }
    }
}

/*
 * A method-only editor attribute that also records a DefaultActor choice. The constructor defaults
 * it to Everyone, so writing [ActorsEditor] with no argument stores Everyone.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class ActorsEditorAttribute : EditorAttribute
    {
        public enum DefaultActor
        {
            Everyone,
            None
        }

        /// <summary>
        /// Set once by the constructor and fixed afterwards, because the setter is private.
        /// </summary>
        public DefaultActor DefaultActors { get; private set; }

        public ActorsEditorAttribute(DefaultActor defaultActor = DefaultActor.Everyone)
        {
            DefaultActors = defaultActor;
        }
    }
}

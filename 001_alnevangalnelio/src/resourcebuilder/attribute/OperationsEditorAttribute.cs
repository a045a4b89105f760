/*
 * A method-only editor attribute that records a DefaultOperation choice. The constructor defaults
 * it to Everyone, so a bare [OperationsEditor] stores Everyone and None must be asked for
 * explicitly.
 */
using System;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class OperationsEditorAttribute : EditorAttribute
    {
        public enum DefaultOperation
        {
            Everyone,
            None
        }

        public OperationsEditorAttribute(DefaultOperation defaultOperation = DefaultOperation.Everyone)
        {
            DefaultOperations = defaultOperation;
        }

        public DefaultOperation DefaultOperations { get; private set; }
    }
}

/*
 * A method-only editor attribute carrying a fixed list of strings and its own AllowMultiple flag,
 * which is separate from AttributeUsage.AllowMultiple.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.resourcebuilder.attribute
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class ValuesEditorAttribute : EditorAttribute
    {
        /// <summary>
        /// The params-only form leaves AllowMultiple false. [ValuesEditor(true, "a", "b")] cannot
        /// bind here, because true is not a string, so it uses the next constructor.
        /// </summary>
        public ValuesEditorAttribute(params string[] values)
        {
            Values = values;
        }

        public ValuesEditorAttribute(bool allowMultiple, params string[] values)
        {
            Values = values;
            AllowMultiple = allowMultiple;
        }

        public IEnumerable<string> Values { get; private set; }

        public bool AllowMultiple { get; private set; }
    }
}

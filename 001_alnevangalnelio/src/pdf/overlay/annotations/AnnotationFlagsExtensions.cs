using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.pdf.overlay.annotations
{
    public static class AnnotationFlagsExtensions
    {
        /// <summary>
        /// Map of Annotation Flags and Their Suported String representation
        /// </summary>
        static Dictionary<AnnotationFlags, string> _annotationsMap = new Dictionary<AnnotationFlags, string>
        {
            {AnnotationFlags.Invisible, "invisible"},
            {AnnotationFlags.Hidden, "hidden"},
            {AnnotationFlags.Print, "print"},
            {AnnotationFlags.NoZoom, "nozoom"},
            {AnnotationFlags.NoRotate, "norotate"},
            {AnnotationFlags.NoView, "noview"},
            {AnnotationFlags.ReadOnly, "readonly"},
            {AnnotationFlags.Locked, "locked"},
            {AnnotationFlags.ToggleNoView, "togglenoview"}
        };



        /// <summary>
        /// Read strings check if the supplied comma delimited string contains the value for AnnotationFlags
        /// NOTE: This method compares each comma delimited entry, ignoring surrounding whitespace
        /// </summary>
        /// <param name="flags">CSV string of annotation flags. (Example: "translation-locked,invisible")</param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static bool ContainsAnnotationFlag(this string flags, AnnotationFlags flag)
        {
            // The match is on whole entries of the list. A flag absent from the map throws
            // KeyNotFoundException.
            return flags.ContainsAnnotationFlag(_annotationsMap[flag]);
        }

        /// <summary>
        /// Read strings check if the supplied comma delimited string contains the value for AnnotationFlags
        /// NOTE: This method compares each comma delimited entry, ignoring surrounding whitespace
        /// </summary>
        /// <param name="flags">CSV string of annotation flags. (Example: "translation-locked,invisible")</param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static bool ContainsAnnotationFlag(this string flags, string flag)
        {
            // Same whole-entry match as above, with the flag given as raw text and not checked
            // against the map.
            return flags.ToAnnotationFlagArray().Any(f => f.Trim() == flag);
        }

        /// <summary>
        /// Convert a comma delimited string to an array of annotation flags strings
        /// </summary>
        /// <param name="flags">Comma based string of annotation flags. (Example: "translation-locked,invisible")</param>
        /// <returns>Array of annotation flag strings. (Example: { "translation-locked", "invisible" })</returns>
        public static string[] ToAnnotationFlagArray(this string flags)
        {
            // An empty string yields one empty entry, not an empty array.
            return flags.Split(',');
        }

        /// <summary>
        /// Convert an AnnotationFlags value to its string representation
        /// </summary>
        /// <param name="flag">The AnnotationFlags enum value to represent as a string</param>
        /// <returns>The string of the annotation flag. (Example: "invisible")</returns>
        public static string ToAnnotationFlagString(this AnnotationFlags flag)
        {
            return _annotationsMap[flag];
        }

        /// <summary>
        /// Convert an array of strings to a CSV string of annotation flags
        /// </summary>
        /// <param name="flags">Array of annotation flags. (Example: { "translation-locked", "invisible" })</param>
        /// <returns>Comma deliminated string of annotation flags. (Example: "translation-locked,invisible")</returns>
        public static string ToAnnotationFlagString(this string[] flags)
        {
            // Entries are joined without trimming or removing duplicates, so { "a", "", "b" }
            // becomes "a,,b".
            var commaList = new StringBuilder();

            foreach (var flag in flags)
            {
                // A leading empty entry leaves the builder empty, so the next flag is appended
                // with no comma before it.
                if (commaList.Length == 0)
                {
                    commaList.Append(flag);
                }
                else
                {
                    commaList.Append("," + flag);
                }
            }

            return commaList.ToString();
        }

        /// <summary>
        /// Add the supplied flag to the comma delimited string of flags if it is not contained yet
        /// </summary>
        /// <param name="flags">CSV string of annotation flags. (Example: "translation-locked,invisible")</param>
        /// <param name="flag">The AnnotationFlags enum value to add</param>
        /// <returns>CSV string of annotation flags including the supplied flag</returns>
        public static string AddAnnotationFlag(this string flags, AnnotationFlags flag)
        {
            //Short circuit out
            if (ContainsAnnotationFlag(flags, flag))
            {
                return flags;
            }

            // When flags is empty, the split yields one empty entry and the result starts with a
            // comma, for example ",locked".
            var parts = flags.ToAnnotationFlagArray().ToList();
            parts.Add(flag.ToAnnotationFlagString());

            return string.Join(",", parts);
        }
    }
}

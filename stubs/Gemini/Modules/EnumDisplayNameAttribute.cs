// Stand-in for Gemini's enum display name attribute: only what kBuilder's enums set. It is a
// DisplayNameAttribute that may stand on an enum member, so DisplayNameHelper reads it.
using System;
using System.ComponentModel;

namespace Gemini.Modules.Inspector.Inspectors
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDisplayNameAttribute : DisplayNameAttribute
    {
        public EnumDisplayNameAttribute(string displayName)
            : base(displayName)
        {
        }
    }
}

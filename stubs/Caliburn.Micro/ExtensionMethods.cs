// Stand-in for Caliburn.Micro's ExtensionMethods (WPF part): only GetAttributes, which kBuilder calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Caliburn.Micro
{
    public static class ExtensionMethods
    {
        public static IEnumerable<T> GetAttributes<T>(this MemberInfo member, bool inherit)
        {
            return Attribute.GetCustomAttributes(member, inherit).OfType<T>();
        }
    }
}

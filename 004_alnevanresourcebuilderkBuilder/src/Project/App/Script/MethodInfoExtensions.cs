using System;
using System.Linq;
using System.Reflection;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    /// <summary>
    /// The signature text the script editor's overload window shows for a method, such as
    /// "String Substring(Int32 startIndex, Int32 length)"; with fullTypeNames the types keep their
    /// namespaces.
    /// </summary>
    public static class MethodInfoExtensions
    {
        public static string GetSignature(this MethodInfo method, bool fullTypeNames)
        {
            string TypeName(Type type) => fullTypeNames ? type.FullName ?? type.Name : type.Name;

            string parameters = string.Join(", ", method.GetParameters().Select(p => TypeName(p.ParameterType) + " " + p.Name));
            return TypeName(method.ReturnType) + " " + method.Name + "(" + parameters + ")";
        }
    }
}

/*
 * Reports that nested calls to a named script went past the allowed depth, putting the script name
 * and the limit into the message.
 */
using alnevan.galnelio.common;
using alnevan.generators;
using System;

namespace alnevan.galnelio.script
{
    public class ScriptRecursionException : Exception
    {
        public ScriptRecursionException(string scriptName, int maxRecursiveScriptCalls) 
            : base(String.Format("Nested script calls to {0} exceeded the maximum limit of {1}", scriptName, maxRecursiveScriptCalls))
        {
        }
    }
}

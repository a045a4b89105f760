/*
 * Counts, per thread, how many nested contexts are open for each script name, and throws
 * ScriptRecursionException when a name would exceed MaxRecursiveScriptCalls. ScriptRunner.Run
 * opens one context around every run, and disposing lowers the count again.
 */
using alnevan.galnelio.threading;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.script
{
    public class ScriptContext : ThreadContext<ScriptContext>
    {
        [ThreadStatic]
        private static Dictionary<string, int> _scriptCounts;
        private const int MaxRecursiveScriptCalls = 5;

        private string _scriptName;

        /// <summary>
        /// With a limit of 5, the fifth nested entry for a name stores 5; the sixth computes 6 &gt;
        /// 5 and throws before storing.
        /// </summary>
        public ScriptContext(string scriptName) 
            : base(true)
        {
            // The root context on a thread starts a fresh dictionary, so counts left over from an
            // earlier root are dropped.
            if(IsRoot)
            {
                _scriptCounts = new Dictionary<string, int>();
            }
            
            _scriptName = scriptName;
            if (!_scriptCounts.ContainsKey(scriptName))
            {
                _scriptCounts[_scriptName] = 1;
            }
            else
            {
                var newScriptCount = _scriptCounts[_scriptName] + 1;
                if (newScriptCount > MaxRecursiveScriptCalls)
                {
                    throw new ScriptRecursionException(_scriptName, MaxRecursiveScriptCalls);
                }
                _scriptCounts[_scriptName] = newScriptCount;
            }
        }

        /// <summary>
        /// Lowers this name's count, so a later call at the same depth is allowed again.
        /// </summary>
        protected override void disposing()
        {
            _scriptCounts[_scriptName] = _scriptCounts[_scriptName] - 1;
        }

    }

}

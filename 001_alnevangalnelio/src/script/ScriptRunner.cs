/*
 * Runs JavaScript through the Jint engine. The constructor parses the compiled script's body once
 * and executes it, so its top-level functions become globals; Run then calls one function by name.
 * Run opens a ScriptContext first, which limits how deeply the same script name can nest. With
 * Debug off, the function is invoked directly. With Debug on, the arguments are stored as globals,
 * a call is placed before the body text, and the whole text runs with a step handler that forwards
 * to DebugStep. Clone builds a second engine that reuses the parsed program instead of parsing
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using alnevan.galnelio.common;
using Jint;
using Jint.Native;
using Jint.Parser;
using Jint.Parser.Ast;
using Jint.Runtime;
using Jint.Runtime.Debugger;
using PlatformException = alnevan.galnelio.PlatformException;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.script
{
    public class ScriptRunner
    {
        /// <summary>
        /// Read in createEngine, so Initialize has to be called before a runner is constructed or
        /// cloned for its engine to receive these assemblies.
        /// </summary>
        private static Assembly[] _clrAssemblies;

        protected CompiledScript _script;
        protected string _scriptName;
        protected int _timeout;
        protected Engine _engine;
        /// <summary>
        /// Parsed form of the body. It is null until ensureEngineRead fills it, and clones reuse
        /// it, so the body is parsed once per chain of runners.
        /// </summary>
        protected Program _compiledProgram;
        protected bool _debugBreak;

        /// <summary>
        /// Called on each debugger step with this runner, its script name and the step information;
        /// the returned StepMode tells Jint how to continue. When it is unset, engineStep returns
        /// StepMode.Into.
        /// </summary>
        public Func<ScriptRunner, string, DebugInformation, StepMode> DebugStep {get; set;}

        public Action<ScriptRunner, string, DebugInformation, JavaScriptException> DebugException {get;set;}

        public bool DebuggingEnabled
        { 
            get 
            {
                return _script.Debug; 
            } 
        }

        public CompiledScript Script
        {
            get { return _script; }
        }

        /// <summary>
        /// Length of the script body in characters, set at construction and carried over to clones.
        /// </summary>
        public int Size {get; protected set;}

        public static void Initialize(Assembly[] clrAssemblies)
        {
            _clrAssemblies = clrAssemblies;
        }

        /// <summary>
        /// Always throws; a working runner comes from the constructor that takes a name and a
        /// script, or from Clone.
        /// </summary>
        public ScriptRunner()
        {
            throw new NotSupportedException("Constructor exists to satisfy caching system generic constraint");
        }

        /// <summary>
        /// Parses and executes the body right away, so a syntax error surfaces when the runner is
        /// built rather than at the first Run.
        /// </summary>
        public ScriptRunner(string scriptName, CompiledScript script)
        {
            _scriptName = scriptName;
            _script = script;
            _timeout = script.Timeout;
            Size = script.Body.Length;
            createEngine();
            ensureEngineRead();
        }

        /// <summary>
        /// Executes the shared parsed program on a fresh engine. Globals set during one runner's
        /// runs do not show up in the other, and the parse is not repeated.
        /// </summary>
        protected ScriptRunner(ScriptRunner runner)
        {
            _scriptName = runner._scriptName;
            _script = runner._script;
            _timeout = runner._timeout;
            Size = runner.Size;
            createEngine();
            _compiledProgram = runner._compiledProgram;
            _engine.Execute(_compiledProgram);
        }

        public ScriptRunner Clone()
        {
            return new ScriptRunner(this);
        }

        /// <summary>
        /// Both paths run inside one ScriptContext, so a script started again on the same thread
        /// more than five levels deep throws ScriptRecursionException before running.
        /// </summary>
        public void Run(string functionName, Action<DebugInformation, string> onLogStep, Func<string, JavaScriptException, string, bool> onLogException, params object[] contextParameters)
        {
            using (new ScriptContext(_scriptName))
            {
                if (_script.Debug)
                {
                    // The debug path executes the body text again after the call, so the body's
                    // top-level statements run once more on every debug run; the return skips
                    // runDirect.
                    runUsingWrapperFunc(functionName, onLogStep, onLogException, contextParameters);
                    return;
                }
                runDirect(functionName, contextParameters);
            }
        }

        /// <summary>
        /// Returns false when the name resolves to undefined, and also when Jint raises
        /// MissingMethodException while reading the value.
        /// </summary>
        public bool HasFunction(string functionName)
        {
            ensureEngineRead();
            try
            {
                var functionValue = _engine.GetValue(functionName);
                return !functionValue.IsUndefined();
            }
            catch (System.MissingMethodException)
            {
                return false;
            }
        }

        private readonly Random _random = new Random();
        
        /// <summary>
        /// Debugger statements and debug mode follow the script's Debug flag. The timeout is
        /// Timeout in seconds, so a value of 30 lets one execution run up to 30 seconds.
        /// </summary>
        private void createEngine()
        {
            _engine = new Engine(options =>
            {
                options.AllowDebuggerStatement(_script.Debug);
                options.DebugMode(_script.Debug);
                options.AllowClr(_clrAssemblies);
                options.TimeoutInterval(TimeSpan.FromSeconds(_timeout));
            });
            
            // Gives scripts a alnevan global for reaching CLR types in that namespace.
            _engine.Execute("var alnevan = importNamespace('alnevan');");
        }

        /// <summary>
        /// Next(65, 91) yields 65 to 90, the codes of 'A' to 'Z', so the result is four capital
        /// letters, such as "QBZK".
        /// </summary>
        private string generateRandomParmName()
        {
            var charList = new List<char>();
            for (var i = 0; i < 4; i++)
            {
                charList.Add(Convert.ToChar(_random.Next(65, 91)));
            }
            return new string(charList.ToArray());
        }

        private void runDirect(string function, object[] parameterList)
        {
            try
            {
                // Runs inside the try, so a parse failure goes through the same unwrapping as a
                // call failure; any other exception is rethrown unchanged.
                ensureEngineRead();
                _engine.Invoke(function, parameterList);
            }
            catch (Exception exc)
            {
                var inner = exc.InnerException;
                if (inner is PlatformException)
                {
                    // Platform errors raised from script code reach the caller as themselves, not
                    // wrapped in the JavaScript or invocation error Jint throws.
                    throw inner;
                }
                throw;
            }
        }

        private void ensureEngineRead()
        {
            if (_compiledProgram == null)
            {
                var jintParser = new JavaScriptParser();
                _compiledProgram = jintParser.Parse(_script.Body);
                _engine.Execute(_compiledProgram);
            }
        }

        /// <summary>
        /// Each argument becomes a global with a random name, and a call text is placed before the
        /// body. For example, function "main" with two arguments gives "main(QBZK,TRWA);", a
        /// newline, then the body, and no arguments gives "main();". The call can come first
        /// because the constructor already executed the body, which defined the function as a
        /// global.
        /// </summary>
        private void runUsingWrapperFunc(string function, Action<DebugInformation, string> onLogStep, Func<string, JavaScriptException, string, bool> onLogException, object[] parameterList)
        {
            var parameterNames = new List<string>();
            foreach (var item in parameterList)
            {
                var parameterName = generateRandomParmName();
                _engine.SetValue(parameterName, item);
                parameterNames.Add(parameterName);
            }
            
            var script = new StringBuilder();
            script.AppendFormat("{0}(", function);
            for(var i = 0; i < parameterNames.Count; i++)
            {
                if (i > 0)
                {
                    script.Append(",");
                }
                script.Append(parameterNames[i]);
            }
            script.AppendFormat(");{0}", Environment.NewLine);
            script.Append(_script.Body);
            runDebugEngine(_engine, script.ToString(), onLogStep, onLogException);
        }

        /// <summary>
        /// The step handler is attached only for this execution and removed in finally, so repeated
        /// debug runs on the same engine don't stack handlers.
        /// </summary>
        private void runDebugEngine(Engine engine, string script, Action<DebugInformation, string> onLogStep, Func<string, JavaScriptException, string, bool> onLogException)
        {
            Engine.DebugStepDelegate handler = delegate(object sender, DebugInformation debugInformation)
            {
                return engineStep(sender, debugInformation, _scriptName);
            };

            try
            {
                engine.Step += handler;
                engine.Execute(script);
            }
            catch (Exception exc) when (exc is JavaScriptException || exc.InnerException is PlatformException)
            {
                // Only JavaScript errors and errors wrapping a PlatformException are caught. The
                // PlatformException case is handled first, so the cast below only ever sees a
                // JavaScriptException.
                var inner = exc.InnerException;
                if (inner is PlatformException)
                {
                    throw inner;
                }

                // onLogException decides the outcome: true swallows the script error so Run
                // returns normally, and false rethrows the original exception.
                if (!onLogException(_scriptName, (JavaScriptException)exc, exc.Source))
                {
                    throw;
                }
            }
            finally
            {
                engine.Step -= handler;   
            }
        }

        private StepMode engineStep(object sender, DebugInformation e, string name)
        {
            // Copying the delegate to a local before the null test means a reset of DebugStep to
            // null between the test and the call cannot cause a null call.
            var localDebugStep = DebugStep;

            if (localDebugStep != null)
            {
                return localDebugStep(this, name, e);
            }

            return StepMode.Into;
        }
    }
}

/*
 * Exercises ScriptRunner on small script bodies: calling a named function with arguments, stopping
 * runaway recursion made through a host callback, passing a platform exception out unwrapped, and
 * stopping an endless loop by its timeout, also in a clone. Every test builds its runner through
 * one helper, which initializes ScriptRunner before creating it.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using alnevan.galnelio;
using alnevan.galnelio.script;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ScriptRunnerTests
    {
        /// <summary>
        /// Initialize is called with the runner's own assembly before each construction; timeout
        /// and debug go into the compiled script.
        /// </summary>
        private static ScriptRunner runner(string body, int timeout = 0, bool debug = false)
        {
            ScriptRunner.Initialize(new[] { typeof(ScriptRunner).Assembly });
            return new ScriptRunner("test", new CompiledScript { Name = "test", Body = body, Timeout = timeout, Debug = debug });
        }

        [Fact]
        public void RunsANamedFunctionWithTheGivenParameters()
        {
            // The top-level variable is set when the body is loaded, so greet can read it when it
            // is called by name.
            var script = runner("var greeting = 'Hello '; function greet(output, name) { output.Append(greeting + name); }");
            var output = new StringBuilder();

            // The arguments after the two nulls reach the script function as its parameters in
            // order, here output and name.
            script.Run("greet", null, null, output, "Ann");

            Assert.Equal("Hello Ann", output.ToString());
            Assert.True(script.HasFunction("greet"));
            Assert.False(script.HasFunction("missing"));
        }

        [Fact]
        public void AScriptThatRunsItselfMoreThanFiveDeepIsStopped()
        {
            var script = runner("function recurse(again) { again(); }");
            var depth = 0;
            Action again = null;
            // The callback re-enters Run on the same runner, so each call nests one more script
            // run inside the last.
            again = () =>
            {
                depth++;
                script.Run("recurse", null, null, again);
            };

            // Jint hands the error of the CLR callback back wrapped once for each level.
            var error = Assert.ThrowsAny<Exception>(() => script.Run("recurse", null, null, again));
            // GetBaseException peels off the wrapping layers to reach the recursion error.
            Assert.IsType<ScriptRecursionException>(error.GetBaseException());
            // Each callback ran one level deeper; after the fifth, the sixth nested Run is the one
            // refused.
            Assert.Equal(5, depth);
        }

        [Fact]
        public void APlatformErrorRaisedInAScriptReachesTheCallerUnwrappedAlsoWhenDebugging()
        {
            foreach (var debug in new[] { false, true })
            {
                var script = runner("function fail(raise) { raise(); }", debug: debug);
                Action raise = () => throw new PlatformException("Order is locked");

                // The third argument is an error handler that returns false; with it, the
                // exception must still arrive as the exact PlatformException with its message,
                // with and without debugging.
                var error = Assert.Throws<PlatformException>(() => script.Run("fail", null, (name, exc, source) => false, raise));
                Assert.Equal("Order is locked", error.Message);
            }
        }

        [Fact]
        public void AnEndlessScriptIsStoppedAfterItsTimeoutAlsoInAClone()
        {
            // The body never ends, so Run can only return by being stopped at its timeout.
            var script = runner("function spin() { while (true) {} }", timeout: 1);

            foreach (var each in new[] { script, script.Clone() })
            {
                // Run goes on a worker task so the test can bound its wait at ten seconds; the
                // task wraps the timeout error, hence GetBaseException below.
                var run = Task.Run(() => each.Run("spin", null, null));
                var error = Assert.ThrowsAny<Exception>(() => run.Wait(TimeSpan.FromSeconds(10)));
                Assert.IsType<TimeoutException>(error.GetBaseException());
            }
        }
    }
}

/*
 * Connects to a local SignalR script debugger hub, starts debugging a named script, and relays its
 * line-change and exception callbacks as events carrying the deserialized call stack and locals.
 * StartHubAsync must run first, because it creates the connection and proxy that the step,
 * continue and breakpoint methods invoke through. Incoming JSON may embed "$type" names, and each
 * name is checked against an allow list before Json.NET binds types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

using Caliburn.Micro;

using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.galnelio.resourcebuilder.debug;


namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{

    /// <summary>
    /// Holds the paused script's call stack and its local variables, keyed by name.
    /// </summary>
    public sealed class DebugInfo
    {
        public Stack<string> CallStack { get; set; }
        public Dictionary<string, ObjectModel> Locals { get; set; }
    }

    public sealed class ScriptDebuggerHub
    {
        /// <summary>
        /// Turns type names read from "$type" into Type objects for the allow-list check.
        /// </summary>
        private static readonly DefaultSerializationBinder TypeBinder = new DefaultSerializationBinder();

        private HubConnection _hubConnection;
        private IHubProxy _hubProxy;

        public event Action<string, int, DebugInfo> CurrentLineChanged;
        public event Action<string, int, DebugInfo, string> Exception;

        public async Task StartHubAsync(string scriptName)
        {
            _hubConnection = new HubConnection("http://127.0.0.1:3821/") { TransportConnectTimeout = TimeSpan.FromSeconds(10)};
            _hubProxy = _hubConnection.CreateHubProxy("ScriptDebuggerHub");
            _hubProxy.On<string, int, string>("CurrentLineChanged", (name, lineNumber, serializedData) =>
                {
                    // Line zero is passed on with no debug data, and nothing is parsed.
                    if (lineNumber == 0)
                    {
                        CurrentLineChanged?.Invoke(name, lineNumber, null);
                        return;
                    }

                    // Throws before deserializing if any embedded type name is not allowed, so
                    // TypeNameHandling.Auto only meets listed types.
                    EnsureKnownTypes(serializedData);
                    var debugInfo = JsonConvert.DeserializeObject<DebugInfo>
                    (
                        serializedData,
                        new JsonSerializerSettings
                        {
                            TypeNameHandling = TypeNameHandling.Auto,
                            PreserveReferencesHandling = PreserveReferencesHandling.Objects
                        }
                    );

                    CurrentLineChanged?.Invoke(name, lineNumber, debugInfo);
                }
            );
            _hubProxy.On<string, int, string, string>("Exception", (name, lineNumber, serializedData, message) =>
                {
                    EnsureKnownTypes(serializedData);
                    var debugInfo = JsonConvert.DeserializeObject<DebugInfo>
                    (
                        serializedData,
                        new JsonSerializerSettings
                        {
                            TypeNameHandling = TypeNameHandling.Auto,
                            PreserveReferencesHandling = PreserveReferencesHandling.Objects
                        }
                    );

                    Exception?.Invoke(name, lineNumber, debugInfo, message);
                }
            );

            // Subscribed before Start, so the transitions during connecting are logged too.
            _hubConnection.StateChanged += OnStateChanged;

            await _hubConnection.Start();
            await _hubProxy.Invoke("DebugScript", scriptName);
        }

        private static void EnsureKnownTypes(string serializedData)
        {
            // Scalar JSON cannot hold a "$type" property, so there is nothing to check.
            if (!(JToken.Parse(serializedData) is JContainer container))
                return;

            // Walks the whole tree, so nested objects and array items are checked as well as the
            // root.
            foreach (var property in container.DescendantsAndSelf().OfType<JProperty>())
            {
                if (property.Name != "$type")
                    continue;

                var typeName = (string)property.Value;
                // A null name, a name that fails to resolve, or a type outside the list rejects
                // the whole payload.
                if (typeName == null || !IsKnownType(ResolveType(typeName)))
                    throw new JsonSerializationException($"Type '{typeName}' is not permitted in debug data.");
            }
        }

        private static Type ResolveType(string name)
        {
            // Splits at the first comma outside square brackets, taking the type name before it
            // and the assembly after it. For example, in "List`1[[System.Int32, mscorlib]],
            // mscorlib" the inner comma sits at depth 2 and is skipped, so "List`1[[...]]" is
            // bound in "mscorlib".
            var depth = 0;
            for (var i = 0; i < name.Length; i++)
            {
                if (name[i] == '[') depth++;
                else if (name[i] == ']') depth--;
                else if (name[i] == ',' && depth == 0)
                    return TypeBinder.BindToType(name.Substring(i + 1).Trim(), name.Substring(0, i).Trim());
            }
            return TypeBinder.BindToType(null, name.Trim());
        }

        private static bool IsKnownType(Type type)
        {
            if (type == null)
                return false;
            // Arrays and closed generics are judged by their parts, so List<Foo> passes only if
            // List<> and Foo both pass.
            if (type.IsArray)
                return IsKnownType(type.GetElementType());
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
                return IsKnownType(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsKnownType);

            // The remaining allowed types are primitives, enums, string and a few common value
            // types, any type from the two debug model assemblies, and System.Collections.Generic
            // types from the assembly that defines List<>.
            return type.IsPrimitive || type.IsEnum
                || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Nullable<>)
                || type.Assembly == typeof(ObjectModel).Assembly
                || type.Assembly == typeof(DebugInfo).Assembly
                || (type.Namespace == "System.Collections.Generic" && type.Assembly == typeof(List<>).Assembly);
        }

        private void OnStateChanged(StateChange state)
        { IoC.Get<ShellViewModel>().Output($"Debugger state changed: {state.OldState} -> {state.NewState}.", true); }

        /// <summary>
        /// Each of these commands goes through the proxy created in StartHubAsync and names the
        /// script being debugged.
        /// </summary>
        public async Task StepOver(string scriptName)
        { await _hubProxy.Invoke("StepOver", scriptName); }

        public async Task Continue(string scriptName)
        { await _hubProxy.Invoke("Continue", scriptName); }

        public async Task AddBreakPoint(string scriptName, int lineNumber)
        { await _hubProxy.Invoke("AddBreakPoint", scriptName, lineNumber); }

        public async Task RemoveBreakPoint(string scriptName, int lineNumber)
        { await _hubProxy.Invoke("RemoveBreakPoint", scriptName, lineNumber); }

        public async Task RemoveAllBreakPoints(string scriptName)
        { await _hubProxy.Invoke("RemoveAllBreakPoints", scriptName); }

        public async Task StopHubAsync()
        {
            // Stop blocks for up to ten seconds, so it runs on a task rather than on the caller's
            // thread.
            await Task.Factory.StartNew(() => _hubConnection.Stop(TimeSpan.FromSeconds(10)));

            // Unsubscribing only after Stop lets the final disconnect transition still be logged.
            _hubConnection.StateChanged -= OnStateChanged;
        }

    } // cls :: ScriptDebuggerHub

} // ns :: alnevan.resourcebuilder.kBuilder.Project.App.Script

/*
 * Holds the breakpoint and current-line state for one script and relays it to ScriptDebuggerHub.
 * Editor components read breakpoints through GetBreakPoint and GetAllBreakPoints, and redraw on
 * BreakPointsChanged and CurrentLineChanged. The hub's line and exception callbacks update
 * CurrentLine and the captured DebugInfo that GetLocalValue reads. ScriptName is passed on every
 * hub call, so it should be set before Initialize.
 */
using alnevan.galnelio.resourcebuilder.debug;
using alnevan.resourcebuilder.kBuilder.Shell;
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    public sealed class Debugger
    {
        public event System.Action BreakPointsChanged;
        public event System.Action CurrentLineChanged;

        private ScriptDebuggerHub _scriptDebuggerHub;
        private DebugInfo _debugInfo;

        /// <summary>
        /// Breakpoints keyed by line number, so each line holds at most one breakpoint.
        /// </summary>
        private Dictionary<int, BreakPoint> _breakPoints = new Dictionary<int, BreakPoint>();
        /// <summary>
        /// 0 means the debugger is not stopped on any line.
        /// </summary>
        private int _currentLine = 0;

        public int CurrentLine
        {
            get { return _currentLine; }
            set
            {
                // The event fires only on a real change; setting the same line again causes no
                // redraw.
                if(_currentLine != value)
                {
                    _currentLine = value;
                    CurrentLineChanged?.Invoke();
                }
            }
        }

        public bool HasBreakPoints
        {
            get
            {
                return _breakPoints.Count > 0;
            }
        }

        private string _scriptName;
        public string ScriptName
        {
            get
            {
                return _scriptName;
            }
            set
            {
                if (_scriptName != value)
                {
                    var oldValue = _scriptName;
                    _scriptName = value;
                }
            }
        }

        public Debugger()
        {
            _scriptDebuggerHub = new ScriptDebuggerHub();
            _scriptDebuggerHub.CurrentLineChanged += OnCurrentLineChanged;
            _scriptDebuggerHub.Exception += OnException;
        }

        /// <summary>
        /// The string argument is not used here. DebugInfo is stored before CurrentLine so
        /// CurrentLineChanged handlers already see the matching locals.
        /// </summary>
        private void OnCurrentLineChanged(string arg1, int arg2, DebugInfo arg3)
        {
            _debugInfo = arg3;
            CurrentLine = arg2;
        }

        /// <summary>
        /// Same bookkeeping as a line change, plus an error entry in the shell output that names
        /// arg1 and the message.
        /// </summary>
        private void OnException(string arg1, int arg2, DebugInfo arg3, string message)
        {
            _debugInfo = arg3;
            CurrentLine = arg2;
            var shellViewModel = IoC.Get<ShellViewModel>();
            shellViewModel.Output($"Script exception in {arg1}: {message}", true);
        }

        public async Task Initialize()
        {
            await _scriptDebuggerHub.StartHubAsync(ScriptName);
        }

        public async Task Uninitialize()
        {
            await _scriptDebuggerHub.StopHubAsync();
        }

        public async void StepOver()
        {
            await _scriptDebuggerHub.StepOver(ScriptName);
        }

        public async void Continue()
        {
            await _scriptDebuggerHub.Continue(ScriptName);
        }

        /// <summary>
        /// The dictionary and event update before the hub call is awaited, so the editor redraws at
        /// once. Dictionary.Add throws for a line that already has a breakpoint.
        /// </summary>
        public async void AddBreakPoint(BreakPoint bp)
        {
            _breakPoints.Add(bp.LineNumber, bp);
            BreakPointsChanged?.Invoke();
            
            await _scriptDebuggerHub.AddBreakPoint(ScriptName, bp.LineNumber);
        }

        public async void RemoveBreakPoint(int lineNumber)
        {
            // Removing a line with no breakpoint changes nothing locally, but the event and the
            // hub call still happen.
            _breakPoints.Remove(lineNumber);
            BreakPointsChanged?.Invoke();

            await _scriptDebuggerHub.RemoveBreakPoint(ScriptName, lineNumber);
        }

        public async Task RemoveAllBreakPoints()
        {
            _breakPoints.Clear();
            BreakPointsChanged?.Invoke();

            await _scriptDebuggerHub.RemoveAllBreakPoints(ScriptName);
        }

        public BreakPoint GetBreakPoint(int lineNumber)
        {
            _breakPoints.TryGetValue(lineNumber, out var bp);
            return bp;
        }

        public IEnumerable<BreakPoint> GetAllBreakPoints()
        {
            // Returns the dictionary's live value collection, so it reflects later additions and
            // removals.
            return _breakPoints.Values;
        }

        public ObjectModel GetLocalValue(string name)
        {
            ObjectModel value = null;
            // Returns null when no stop has been reported yet or the name is not among the locals.
            if (_debugInfo?.Locals.TryGetValue(name, out value) ?? false)
                return value;

            return null;
        }


    }
}

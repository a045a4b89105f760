/*
 * Bundles a HubPath with its resolved hub definition, step and task definitions, in the order they
 * were passed. It answers name lookups by searching the tasks from last to first, then the step,
 * then the hub definition.
 */
using System.Linq;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub
{
    public class HubPathInfo
    {
        private HubPath _hubPath;
        private HubDef _hubDef;
        private Step _step;
        private TaskDef[] _taskDefs;

        public HubPathInfo(HubPath hubPath, HubDef hubDef, Step step, params TaskDef[] tasks)
        {
            _hubPath = hubPath;
            _hubDef = hubDef;
            _step = step;
            _taskDefs = tasks;
        }

        /// <summary>
        /// Uses the hub definition's AppName when NullIfEmpty gives a value, and otherwise derives
        /// the name from its EntityDef through ObjectNameHelper.
        /// </summary>
        public string AppName()
        {
            return _hubDef?.AppName().NullIfEmpty() ??
                ObjectNameHelper.GetAppNameFromRefValue(_hubDef?.EntityDef());
        }

        public HubPath HubPath() { return _hubPath; }
        public HubDef Def() { return _hubDef; }
        public Step Step() { return _step; }
        public TaskDef[] TaskDefs() { return _taskDefs; }
        public bool HasTasks() { return _taskDefs != null && _taskDefs.Length > 0; }

        /**
		 * Return the innermost last task definition
		 */
        public TaskDef TaskDef()
        {
            return _taskDefs?.LastOrDefault();
        }

        /// <summary>
        /// Only the number of tasks in the path is used, not their names: "Hub\Step\A\B" has two
        /// tasks and selects TaskDefs()[1]. The path must therefore name no more tasks than this
        /// info holds. With no tasks in the path, taskDef stays null.
        /// </summary>
        public void ParseTask(string path, out TaskDef taskDef)
        {
            taskDef = null;
            var hubPath = new HubPath(path);
            var tasks = hubPath.Tasks();
            if (tasks == null || tasks.Length == 0) return;
            var taskDefs = TaskDefs();
            taskDef = taskDefs[tasks.Length - 1];
        }

        /// <summary>
        /// Looks up a MapDef from the innermost out.
        /// </summary>
        /// <param name="mapDefName"></param>
        /// <returns></returns>
        public MapDef ResolveMapDef(string mapDefName)
        {
            MapDef mapDef = null;
            if (_taskDefs != null)
            {
                // Reversed so that the last (innermost) task's map definition takes precedence
                // over outer ones with the same name.
                foreach (var def in _taskDefs.Reverse())
                {
                    mapDef = def.MapDefs().FirstOrDefault(md => md.Name() == mapDefName);
                    if (mapDef != null)
                        break;
                }
            }

            // The step and then the hub definition are searched only if no task had a match, and
            // the result is null when none has one.
            mapDef = mapDef ?? Step()?.MapDefs()?.FirstOrDefault(md => md.Name() == mapDefName);
            mapDef = mapDef ?? Def()?.MapDefs()?.FirstOrDefault(md => md.Name() == mapDefName);
            return mapDef;
        }
    }
}

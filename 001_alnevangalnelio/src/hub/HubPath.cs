using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Example step path: "ProcessIncomingInvoice\InitiateTask"
    /// Example task path: "ProcessIncomingInvoice\InitiateTask\StepOne"
    /// Nested sub-task path: "ProcessIncomingInvoice\InitiateTask\StepOne\ParentTask\ChildTask"
    ///
    /// This class encapsulates parsing a path into the hub definition, the step
    /// and the tasks it names.
    /// </summary>
    public class HubPath : Propertied
    {
        private static class Names
        {
            public const string HubPath = "HubPath";
            public const string Path = "Path";
            public const string HubDef = "HubDef";
            public const string Step = "Step";
            public const string Tasks = "Tasks";
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        private HubPath Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public string HubDef()
        {
            return Properties.String(Names.HubDef);
        }

        private HubPath HubDef(string hubDef)
        {
            Properties.String(Names.HubDef, hubDef);
            return this;
        }

        public string Step()
        {
            return Properties.String(Names.Step);
        }

        private HubPath Step(string step)
        {
            Properties.String(Names.Step, step);
            return this;
        }

        /// <summary>
        /// The array of tasks for this step, in order of traversal
        /// They go from outer-most parent to innermost child.
        /// </summary>
        /// <returns></returns>
        public string[] Tasks()
        {
            var tasks = Properties.String(Names.Tasks);
            // Tasks are stored as one backslash-joined string; an empty or missing value reads
            // back as null, never as an empty array.
            return !string.IsNullOrEmpty(tasks) ? tasks.Split('\\') : null;
        }

        private HubPath Tasks(string[] tasks)
        {
            // An empty array is stored as null so that Tasks() returns null for both.
            Properties.String(Names.Tasks, tasks == null || tasks.Length == 0 ? null : string.Join("\\", tasks));
            return this;
        }

        //implicit conversion
        public static implicit operator HubPath(string s)
        {
            return new HubPath(s);
        }

        /// <summary>
        /// Normal constructor to create a new HubPath directly off of a given path.
        /// </summary>
        /// <param name="path"></param>
        public HubPath(string path) : base(Names.HubPath)
        {
            parse(path);
        }

        public HubPath(string hubDef, string step, params string[] tasks) : base(Names.HubPath)
        {
            var path = HubDef(hubDef).Step(step).Tasks(tasks);
            // Path is rebuilt from the parts, so "Hub", "Step", {"A","B"} gives "Hub\Step\A\B".
            path.Path(ToString());
        }

        /// <summary>
        /// Constructor intended for use for HubPath system operations only.
        /// </summary>
        /// <param name="properties"></param>
        public HubPath(PropertyCollection properties) : base(properties) { }

        private void parse(string path)
        {
            // "Hub\Step\A\B" gives HubDef "Hub", Step "Step" and tasks {"A","B"}; a path with no
            // backslash gives an empty Step and no tasks.
            var arr = path.Split('\\');
            var hubDef = arr[0];
            var step = "";
            string[] tasks = null;
            if (arr.Length > 1) step = arr[1];
            if (arr.Length > 2)
            {
                tasks = new string[arr.Length - 2];
                Array.Copy(arr, 2, tasks, 0, tasks.Length);
            }
            else
                tasks = null;

            // Path keeps the input as given, while ToString rebuilds it, so "Hub" alone stays
            // "Hub" here but prints as "Hub\".
            HubDef(hubDef).Step(step).Tasks(tasks).Path(path);
        }

        public override string ToString()
        {
            var tasks = Tasks();
            return toString(HubDef(), Step(), tasks);
        }

        private string toString(string hubDef, string step, string[] tasks)
        {
            // The step separator is always written, even when Step is empty.
            if (tasks == null || tasks.Length == 0) return hubDef + "\\" + step;
            return hubDef + "\\" + step + "\\" + string.Join("\\", tasks);
        }

        public string PathWithoutTasks()
        {
            return toString(HubDef(), Step(), null);
        }

        public string PreviousPath()
        {
            // Drops only the innermost task; "Hub\Step\A\B" gives "Hub\Step\A", and a path with
            // one task gives "Hub\Step". Returns null with no tasks.
            var tasks = Tasks();
            if (tasks == null || tasks.Length == 0) return null;
            var prevTasks = new string[tasks.Length - 1];
            Array.Copy(tasks, 0, prevTasks, 0, tasks.Length - 1);
            return toString(HubDef(), Step(), prevTasks);
        }

        public HubPath CreateForStep(string step)
        {
            return new HubPath(toString(HubDef(), step, null));
        }
    }
}

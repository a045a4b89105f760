// Stand-in for EO.WebEngine's Engine: only the members kBuilder calls. No browser process is
// started: the engine only keeps its name and whether it runs.
using System.Collections.Generic;

namespace EO.WebEngine
{
    public class Engine
    {
        private static readonly Dictionary<string, Engine> Engines = new Dictionary<string, Engine>();

        private Engine(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool IsRunning { get; private set; }

        public static Engine Create(string name)
        {
            lock (Engines)
            {
                if (!Engines.TryGetValue(name, out var engine))
                {
                    engine = new Engine(name);
                    Engines.Add(name, engine);
                }
                return engine;
            }
        }

        public void Start()
        {
            IsRunning = true;
        }

        public void Stop(bool waitForExit)
        {
            IsRunning = false;
        }
    }
}

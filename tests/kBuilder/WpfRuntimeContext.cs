using System;
using System.IO;
using System.Reflection;
using System.Reflection.PortableExecutable;
using System.Runtime.Loader;

namespace Program.Tests.kBuilder
{
    /// <summary>
    /// Loads WPF's assemblies (WindowsBase, PresentationCore, PresentationFramework, System.Xaml ...)
    /// from the Windows desktop runtime pack that the project downloads, for the kBuilder types
    /// whose members name WPF types. The pack's files are ReadyToRun images marked for Windows,
    /// which Linux refuses; each is loaded from memory with its machine field marked for Linux.
    /// WPF's windows and dispatcher still need Windows: only its types and metadata are used here.
    /// </summary>
    internal sealed class WpfRuntimeContext : AssemblyLoadContext
    {
        private const ushort LinuxMachineOverride = 0x7B79;

        private static readonly Lazy<WpfRuntimeContext> Instance = new Lazy<WpfRuntimeContext>(() =>
        {
            var context = new WpfRuntimeContext((string)AppContext.GetData("WpfRuntimePack"));
            Default.Resolving += (_, name) => File.Exists(context.PathOf(name)) ? context.LoadFromAssemblyName(name) : null;
            return context;
        });

        private readonly string _folder;

        private WpfRuntimeContext(string folder)
            : base("WPF runtime pack")
        {
            _folder = folder;
        }

        /// <summary>
        /// Lets the default context find WPF's assemblies in the runtime pack (once per process).
        /// </summary>
        public static void Install()
        {
            _ = Instance.Value;
        }

        private string PathOf(AssemblyName name) => Path.Combine(_folder, name.Name + ".dll");

        protected override Assembly Load(AssemblyName assemblyName)
        {
            var path = PathOf(assemblyName);
            if (!File.Exists(path))
            {
                return null;
            }
            var image = File.ReadAllBytes(path);
            if (OperatingSystem.IsLinux())
            {
                using var reader = new PEReader(new MemoryStream(image));
                var machine = reader.PEHeaders.CoffHeaderStartOffset;
                BitConverter.GetBytes((ushort)(BitConverter.ToUInt16(image, machine) ^ LinuxMachineOverride)).CopyTo(image, machine);
            }
            return LoadFromStream(new MemoryStream(image));
        }
    }
}

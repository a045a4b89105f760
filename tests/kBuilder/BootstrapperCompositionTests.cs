using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using alnevan.resourcebuilder.kBuilder;
using alnevan.resourcebuilder.kBuilder.Shell;
using Xunit;
using KBuilderModule = alnevan.resourcebuilder.kBuilder.Module;

namespace Program.Tests.kBuilder
{
    /// <summary>
    /// kBuilder's start composes its parts with MEF in the stand-in Gemini bootstrapper's Configure
    /// (kBuilder's assembly first, then the stand-ins'). The container is built here by that code;
    /// the bootstrapper's constructor is passed by, since it hooks the WPF Application, which cannot
    /// run here. The parts are looked up as IoC looks them up, without being created (their
    /// constructors need a WPF Application): MEF leaves out every part with an import it cannot
    /// satisfy, so a part found has all it imports.
    /// </summary>
    public class BootstrapperCompositionTests
    {
        private static readonly BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static BootstrapperCompositionTests()
        {
            WpfRuntimeContext.Install();
        }

        [Fact]
        public void TheShellTheMainWindowAndEveryTypeKBuilderAsksOfIoCAreComposed()
        {
            var container = ComposeAsTheBootstrapper();

            Assert.Equal(typeof(ShellViewModel), PartTypes(container, typeof(IShell), ImportCardinality.ExactlyOne).Single());
            Assert.Single(PartTypes(container, typeof(IMainWindow), ImportCardinality.ExactlyOne));

            var missing = TypesAskedOfIoC().Where(type => !PartTypes(container, type, ImportCardinality.ZeroOrMore).Any()).ToList();
            Assert.True(missing.Count == 0, "Not composed: " + string.Join(", ", missing));
        }

        [Fact]
        public void EveryCommandDefinitionHasAHandler()
        {
            var container = ComposeAsTheBootstrapper();

            var handled = PartTypes(container, typeof(ICommandHandler), ImportCardinality.ZeroOrMore)
                .SelectMany(handler => handler.GetInterfaces())
                .Where(contract => contract.IsGenericType)
                .Select(contract => contract.GetGenericArguments()[0])
                .ToHashSet();
            var definitions = PartTypes(container, typeof(CommandDefinitionBase), ImportCardinality.ZeroOrMore).ToList();

            Assert.Contains(typeof(alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands.ViewLiveEntityCommandDefinition), definitions);
            var unhandled = definitions.Where(definition => !handled.Contains(definition)).ToList();
            Assert.True(unhandled.Count == 0, "No handler: " + string.Join(", ", unhandled));
        }

        /// <summary>
        /// What the bootstrapper's Initialize does before it composes (PreInitialize, the assembly
        /// source, Configure), on an instance made without its constructor.
        /// </summary>
        private static CompositionContainer ComposeAsTheBootstrapper()
        {
            var bootstrapper = (AppBootstrapper)RuntimeHelpers.GetUninitializedObject(typeof(AppBootstrapper));
            typeof(Gemini.AppBootstrapper).GetField("_priorityAssemblies", Members).SetValue(bootstrapper, new List<Assembly>());
            Call(bootstrapper, "PreInitialize");
            AssemblySource.AddRange((IEnumerable<Assembly>)Call(bootstrapper, "SelectAssemblies"));
            Call(bootstrapper, "Configure");
            return (CompositionContainer)typeof(Gemini.AppBootstrapper).GetProperty("Container", Members).GetValue(bootstrapper);
        }

        private static object Call(object target, string method)
        {
            return target.GetType().GetMethod(method, Members, Type.EmptyTypes).Invoke(target, null);
        }

        /// <summary>
        /// The types of the parts that answer the contract of the type, as IoC.Get asks for it.
        /// </summary>
        private static IEnumerable<Type> PartTypes(CompositionContainer container, Type contract, ImportCardinality cardinality)
        {
            var import = new ContractBasedImportDefinition(AttributedModelServices.GetContractName(contract), null, null, cardinality, false, false, CreationPolicy.Any);
            return container.GetExports(import)
                .Select(export => ReflectionModelServices.GetExportingMember(export.Definition).GetAccessors()[0])
                .Select(member => member as Type ?? member.DeclaringType);
        }

        /// <summary>
        /// The types kBuilder's code asks of IoC: those of IoC.Get&lt;T&gt; and IShell.ShowTool&lt;T&gt;
        /// (which gets T from IoC) in its compiled code, and its module's default tools.
        /// </summary>
        private static IEnumerable<Type> TypesAskedOfIoC()
        {
            var assembly = typeof(KBuilderModule).Assembly;
            using var reader = new PEReader(File.OpenRead(assembly.Location));
            var methodSpecs = reader.GetMetadataReader().GetTableRowCount(TableIndex.MethodSpec);
            var asked = new HashSet<Type>(new KBuilderModule().DefaultTools);
            for (var row = 1; row <= methodSpecs; row++)
            {
                MethodBase method;
                try
                {
                    method = assembly.ManifestModule.ResolveMethod(MetadataTokens.GetToken(MetadataTokens.MethodSpecificationHandle(row)));
                }
                catch (ArgumentException)
                {
                    // A call inside a generic method, for a type that its caller names.
                    continue;
                }
                if ((method.DeclaringType == typeof(IoC) && method.Name == nameof(IoC.Get)) || method.Name == nameof(IShell.ShowTool))
                {
                    asked.Add(method.GetGenericArguments()[0]);
                }
            }
            return asked;
        }
    }
}

/*
 * Provides the Fake<T> proxy used by this and other test classes. It also checks that MapHandler,
 * given a directive mapping from the Line path, exposes the line as From and its owning order as
 * To in MappedEntitiesContext.Current while Map runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.mapping;
using Xunit;
using Assert = Xunit.Assert;

namespace Program.Tests.galnelio
{
    public class MapHandlerTests
    {
        // Answers the members named by the callback and gives defaults for the rest.
        public class Fake<T> : DispatchProxy
        {
            /// <summary>
            /// Maps a member name to a result. Only the name is seen, so overloads sharing a name
            /// get one answer and arguments are ignored.
            /// </summary>
            private Func<string, object> _on;

            public static T Make(Func<string, object> on)
            {
                // DispatchProxy.Create returns the proxy typed as T, so it is cast through object
                // to reach the Fake instance and set its callback.
                var fake = Create<T, Fake<T>>();
                ((Fake<T>)(object)fake)._on = on;
                return fake;
            }

            /// <summary>
            /// A null answer becomes the default value for value-type returns, such as false or 0,
            /// and null for reference types and void. Property getters arrive with get_ names.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args) =>
                _on(method.Name) ?? (method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null);
        }

        [Fact]
        public void TheMappedPairIsExposedWithTheSourceAsFrom()
        {
            var line = new EntityData();
            var order = new EntityData().Add("Line", line);
            MappedEntitiesContext seen = null;
            var mappingContext = Fake<IRuntimeMappingContext>.Make(name => name == "get_Entries" ? new List<Entry>() : null);
            // Every member of the provider returns the mapping context, whose Entries is an empty
            // list.
            var provider = Fake<IHubContextProvider>.Make(name => mappingContext);
            var context = Fake<IRuntimeDirectiveContext>.Make(name => name switch
            {
                "get_EntityDatas" => new[] { order },
                "get_Entries" => new List<Entry>(),
                "get_HubPathInfo" => new HubPathInfo(null, null, null),
                "get_ContextProvider" => provider,
                "Map" => seen = MappedEntitiesContext.Current,
                _ => null,
            });

            // The handler gets null as its second argument. The fake's Map entry captures
            // MappedEntitiesContext.Current at the moment Map is called, and that captured value
            // is what the asserts read.
            new MapHandler(new MapDirective().FromPath("Line"), null).Handle(context);

            Assert.Same(line, seen.From);
            Assert.Same(order, seen.To);
        }
    }
}

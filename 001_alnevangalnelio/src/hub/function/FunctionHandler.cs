/*
 * Runs a named function's directives against the first entity in the context. The function is
 * resolved from that entity's app name and partition. A child runtime context is built from the
 * parent's providers, and the function's directives are handed to the parent context to run in it.
 * Nothing happens when there is no entity or the function has no directives.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.function;
using definition = alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.function
{
   public class FunctionHandler : DirectiveHandler
   {
      private definition.directive.FunctionDirective _functionDirective;

      public FunctionHandler(definition.directive.FunctionDirective functionDirective, DirectiveHandler next) : base(functionDirective, next)
      {
         _functionDirective = functionDirective;
      }

      protected override void handle(IRuntimeDirectiveContext context)
      {
         var entityData = context.EntityDatas.FirstOrDefault();
         if (entityData != null)
         {
            var appName = ObjectNameHelper.GetAppNameFromRefValue(entityData.EntityDef());
            var function = context.MetadataProvider.ResolveFunction(
               appName,
               entityData.PartitionId(),
               _functionDirective.Name());

            // A missing function, or one without directives, is skipped silently.
            if (function != null && function.Directives().Any())
            {
               // The child context receives an empty string and only the first entity, so any
               // other entities in the parent are not passed on.
               object[] objects = new object[]
            {
               context.ContextProvider,
                  context.MetadataProvider,
                  context.HubPathInfo,
                  String.Empty,
                  entityData,
                  entityData.PartitionId(),
                  context.DataProvider,
                  new[] { entityData }
                  };
               using (var functionContext = context.ContextProvider.CreateContext<IRuntimeDirectiveContext>(objects))
               {
                  // The flag is true for any scope value other than "Inherit", including null. The
                  // child context is disposed when handling returns or throws.
                  context.Handle(functionContext, function.Directives(),function.VariableScope() != "Inherit");
               }
            }
         }
      }
   }
}

/*
 * Runs a variables directive. It picks the entity that variables are computed against, then
 * generates the directive's own variables and those of a named variable set into the thread's
 * current variable context. When asked, it also records a diagnostics entry listing the variables
 * that context can see.
 */
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.definition.variable;

namespace alnevan.galnelio.hub.directive.variable;

using condition;
using entity;
using threading;
using System.Linq;
using definition.directive;
using utility;

    public class VariablesHandler : DirectiveHandler
    {
        private VariablesDirective _variables;

        public VariablesHandler(VariablesDirective variables, DirectiveHandler next) : base(variables, next)
        {
            _variables = variables;
        }

        protected override void handle(context.IRuntimeDirectiveContext context)
        {
            // The context's first entity is the default source; it is null when the context has no
            // entities.
            EntityData entityData = context.EntityDatas.FirstOrDefault();

            if (string.IsNullOrEmpty(_variables.Path()) == false)
            {
                ExpressionParser.Parse(_variables.Path(), null);
                // When a path is set, the source becomes the first entity the path resolves to
                // from that default, or null when nothing resolves.
                entityData = entityData?.ResolveEntities(_variables.Path()).FirstOrDefault();
            }

            if (_variables.Any())
            {
                HostVariableGenerator hostVariableGenerator = new HostVariableGenerator(context, entityData, _variables);
                ThreadContext<VariableContext>.Current.CreateVariables(hostVariableGenerator);
            }
            
            if (string.IsNullOrEmpty(_variables.Set()) == false)
            {
                // The set is looked up by exact name among the hub definition's variable sets, and
                // an unknown name is skipped without error.
                VariableSet variableSet = context.ResolveDefinitionHubDef().Def().VariableSets().FirstOrDefault((vs) => vs.Name() == _variables.Set());
                if (variableSet != null)
                {
                    HostVariableGenerator hostVariableGenerator =  new HostVariableGenerator(context, entityData, variableSet.Variables());
                    ThreadContext<VariableContext>.Current.CreateVariables(hostVariableGenerator);
                }
            }

            if (_variables.Dump() == true)
            {
                DiagnosticsEntry diagnosticsEntry = new DiagnosticsEntry();
                diagnosticsEntry.DumpVariables(true);

                // When no variable context is current on this thread, the entry is still added but
                // lists no variables.
                if (alnevan.galnelio.threading.ThreadContext<alnevan.galnelio.hub.condition.VariableContext>.Current != null)
                {
                    foreach (VariableInfo variabeInfo in ThreadContext<VariableContext>.Current.Dump())
                    {
                        diagnosticsEntry.Variable(variabeInfo);
                    }
                }

                context.Entries.Add(diagnosticsEntry);
            }
        }
    }

/*
 * Maps a directive to the handler that runs it and links each new handler to the next one, so
 * handlers form a chain. Types are checked in a fixed order. A directive of none of the five known
 * types adds no handler, and the given next handler is returned unchanged.
 */
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.directive.variable;
using alnevan.galnelio.hub.function;
using alnevan.galnelio.hub.mapping;

namespace alnevan.galnelio.hub
{
    public static class HandlerFactory
    {
        public static DirectiveHandler CreateHandler(Directive directive, DirectiveHandler next)
        {
            return createHandler(directive, next);
        }

        private static DirectiveHandler createHandler(Directive directive, DirectiveHandler next)
        {
            // The first matching type wins, so the order of these checks matters if one directive
            // type derives from another.
            if (directive as VariablesDirective != null)
            {
                return new VariablesHandler(directive as VariablesDirective, next);
            }
            else if (directive as MapDirective != null)
            {
                return new MapHandler(directive as MapDirective, next);
            }
            else if (directive as FunctionDirective != null)
            {
                return new FunctionHandler(directive as FunctionDirective, next);
            }
            else if (directive as ItemsIterateDirective != null)
            {
                return new ItemsIterateHandler(directive as ItemsIterateDirective, next);
            }
            else if (directive as NewDirective != null)
            {
                return new NewHandler(directive as NewDirective, next);
            }
            else
            {
                return next;
            }
        }
    }
}

/*
 * An exception carrying only a message, thrown when a definition cannot be built, such as an
 * unknown document source.
 */
using System;
namespace alnevan.galnelio.hub.definition {
    public class DefinitionException : Exception {
        public DefinitionException(string message)
            : base(message) {
        }
    }
}

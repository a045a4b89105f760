/*
 * Declares Culturize, which receives a function mapping one string to another.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual;

public interface
    IVisual
{
    void Culturize(Func<string, string> tokenizer);
}

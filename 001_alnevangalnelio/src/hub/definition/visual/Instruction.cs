/*
 * Models a single instruction holding one text string, together with a collection type that turns
 * each nested property collection into an Instruction through a static factory.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(true)]
public class Instruction : Propertied
{
  [Bindable(true)]
  public string Text() => Properties.String(Names.Text);

  public Instruction Text(string text)
  {
    Properties.String(Names.Text, text);
    return this;
  }

  private static class Names
  {
    public const string Instruction = nameof(Instruction);
    public const string Text = nameof(Text);
  }

  public Instruction() : base(Names.Instruction)
  {
  }

  public Instruction(PropertyCollection properties) : base(properties)
  {
  }
}

/// <summary>
/// The collection is named Instructions when created fresh, and both constructors hand
/// createInstruction to the base so that loaded entries become Instruction objects.
/// </summary>
public class InstructionCollection : PropertiedCollection<Instruction>
{
  private static class Names
  {
    public const string Instructions = nameof(Instructions);
  }


  public InstructionCollection() : base(Names.Instructions, createInstruction)
  {
  }

  public InstructionCollection(PropertyCollection properties) : base(properties, createInstruction)
  {
  }

  static Instruction createInstruction(PropertyCollection properties)
  {
    return new Instruction(properties);
  }
}

/*
 * Bindable file-selection settings for a form, kept in a property collection named "Files":
 * whether to prompt and whether several files may be chosen. Both settings read false when unset,
 * and the setters return the instance for chaining.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.form
{
   [Bindable(true)]
   public class FormFiles : Propertied
   {
      private static class Names
      {
         public const string Files = nameof(Files);
         public const string Prompt = nameof(Prompt);
         public const string MultiSelect = nameof(MultiSelect);
         public const string LocalFiles = nameof(LocalFiles);
      }
      public FormFiles() : base(Names.Files)
      {
      }

      public FormFiles(PropertyCollection properties) : base(properties)
      {
      }

      [Bindable(true)]
      public bool Prompt()
      {
         // A false default is passed in, so a missing key reads as false.
         return (bool)Properties.BoolOrDefault(Names.Prompt, false);
      }

      public FormFiles Prompt(bool prompt)
      {

         Properties.Bool(Names.Prompt, prompt);
         return this;
      }

      [Bindable(true)]
      public bool MultiSelect()
      {
         // GetValueOrDefault also turns a null result into false.
         return Properties.BoolOrDefault(Names.MultiSelect, false).GetValueOrDefault();
      }

      public FormFiles MultiSelect(bool multiSelect)
      {

         Properties.Bool(Names.MultiSelect, multiSelect);
         return this;
      }
   }
}

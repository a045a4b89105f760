/*
 * Registers the Nop block under the element names Nop and Nops. None of the read or write steps
 * are overridden, so only the base class's shared block fields are stored.
 */
using Newtonsoft.Json;
using System.Xml.Linq;

using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class NopLoader : BlockLoader
    {
        public static class NopXml
        {
            public const string Nop = "Nop";
            public const string Nops = "Nops";
        }

        public NopLoader() : base("Nop", "Nops")
        { }

        protected override Block createNew(XElement appResourceXml)
        {
            return new Nop();
        }
    }
}

/*
 * Checks that BlockScriptLoader keeps a script's boolean setting, and a ForIndexes block's
 * increment and output name, through CreateXml and CreateFromXml.
 */
using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.setting;
using Xunit;

namespace Program.Tests.galnelio
{
    public class BlockScriptLoaderTests
    {
        [Fact]
        public void ABlockScriptKeepsItsBooleanSettingAndLoopStepThroughSaveAndLoad()
        {
            var script = new BlockScript { Name = "Count" };
            script.Settings.Add(new BooleanSetting { Name = "Enabled", Value = true });
            // Only the increment 2 and the name i are asserted after reload; the start and end
            // indexes are set but not checked.
            script.Blocks.Add(new ForIndexes { StartIndex = 0, EndIndex = 4, IndexIncrement = 2, OutputCurrentIndex = "i" });
            var loader = new BlockScriptLoader();

            BlockScript back = loader.CreateFromXml(loader.CreateXml(script));

            Assert.True(back.Settings.Get<BooleanSetting>("Enabled").Value);
            var loop = Assert.IsType<ForIndexes>(Assert.Single(back.Blocks));
            Assert.Equal(2, loop.IndexIncrement);
            Assert.Equal("i", loop.OutputCurrentIndex);
        }
    }
}

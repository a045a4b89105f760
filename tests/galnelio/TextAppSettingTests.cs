/*
 * Checks that a TextAppSetting's options, given as a collection of label and value pairs, come
 * back in the same order after its properties are written to XML and parsed again.
 */
using System.Linq;
using alnevan.galnelio.app.setting;
using alnevan.galnelio.property;
using Xunit;

namespace Program.Tests.galnelio
{
    public class TextAppSettingTests
    {
        [Fact]
        public void OptionsGivenToATextSettingComeBackAfterReload()
        {
            var options = new TextAppSettingOptionCollection();
            options.Add(new TextAppSettingOption().Label("Yearly").Value("Y"));
            options.Add(new TextAppSettingOption().Label("Monthly").Value("M"));
            var setting = new TextAppSetting().Name("Period").Options(options);

            var back = new TextAppSetting(PropertyCollection.Parse(setting.Properties.CreateXml().ToString()));

            // If Options comes back null, the comparison with Y and M fails instead of throwing.
            Assert.Equal(new[] { "Y", "M" }, back.Options()?.Select(o => o.Value()));
        }
    }
}

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DORBEZO;
using Xunit;

public class DefinitionsTests
{
    [Fact]
    public void MethodCodesMapAcpiNamesBothWays()
    {
        Assert.Equal(Definitions.Acpi.MethodCodes.ThermalZoneScopeCode, Definitions.Acpi.MethodCodes.NameToCode("_TZ_"));
        Assert.Equal("_TMP", Definitions.Acpi.MethodCodes.CodeToName(Definitions.Acpi.MethodCodes.ActualTempCode));
    }

    [Fact]
    public void SettingsBundleSurvivesSerialization()
    {
        var bundle = new Definitions.Bundles.SettingsBundle();
        bundle.Names.Add("Status");
        bundle.Payloads.Add(new byte[] { 1, 2, 3 });
        var stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, bundle);
        stream.Position = 0;
        var copy = (Definitions.Bundles.SettingsBundle)new BinaryFormatter().Deserialize(stream);
        Assert.Equal("Status", copy.Names[0]);
        Assert.Equal(new byte[] { 1, 2, 3 }, copy.Payloads[0]);
    }
}

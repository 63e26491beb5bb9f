using System.Text;
using TALVALIX;
using Xunit;

public class ControlsTests
{
    [Fact]
    public void RegistrationKeyChecksumIsCrc16Arc()
    {
        byte[] data = Encoding.ASCII.GetBytes("123456789??");
        Assert.Equal(0xBB3D, Checksum.Crc16(data, data.Length - 2));
    }
}

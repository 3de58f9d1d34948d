/*
 * Checks that HardwareKeyValidator refuses both a short code and an unknown one.
 */
using Xunit;

public class LicenceTests
{
    [Fact]
    public void RemoteControlActivationIsRefusedWithoutAnActivationCode()
    {
        HardwareKeyValidator validator = new HardwareKeyValidator();

        Assert.False(validator.ValidateKey("C500"));
        Assert.False(validator.ValidateKey("NO_SUCH_ACTIVATION"));
    }
}

using System.ComponentModel;
using Support;
using Xunit;

public class LicenseTests
{
    [Fact]
    public void ProviderRefusesWithoutSavedKey()
    {
        var provider = new ActivationLicenseProvider();
        LicenseContext context = LicenseManager.CurrentContext;
        // With no saved key the provider returns null when exceptions are off, and throws
        // LicenseException otherwise.
        Assert.Null(provider.GetLicense(context, typeof(LicenseTests), null, false));
        Assert.Throws<LicenseException>(() => provider.GetLicense(context, typeof(LicenseTests), this, true));
    }
}

/*
 * Checks registry writes and reads on a scratch key under the current user, including a lookup
 * whose name differs only in case.
 */
using geoloc;
using Microsoft.Win32;
using Xunit;

namespace GeoLoc.Tests
{
    public class RegistryUtilsTests
    {
        const string Key = @"Software\GeoLocTests";

        [Fact]
        public void ReadsUpperCaseNamesAndFallsBackToTheDefault()
        {
            // Deleting the key first makes the initial read return the default.
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            Assert.Equal("none", RegistryUtils.ReadFromRegistry(Key, "NAME", "none"));

            RegistryUtils.WriteToRegistry(Key, "NAME", "value");

            Assert.Equal("value", RegistryUtils.ReadFromRegistry(Key, "name", "none"));
            Assert.Equal("none", RegistryUtils.ReadFromRegistry(Key, "OTHER", "none"));
        }
    }
}

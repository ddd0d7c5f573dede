/*
 * Runs the built program under mono as a separate process against a page written beside it,
 * checking each exit code and the registry values it leaves. The cases run in order and share the
 * page file and registry key.
 */
using System.Diagnostics;
using System.IO;
using geoloc;
using Microsoft.Win32;
using Xunit;

namespace GeoLoc.Tests
{
    public class ProgramTests
    {
        static readonly string Exe = typeof(RegistryUtils).Assembly.Location;
        static readonly string Page = Path.Combine(Path.GetDirectoryName(Exe), "geoloc.htm");

        static int Run(string page)
        {
            // A null page deletes the file, so the run sees no page at all.
            if (page == null) File.Delete(Page);
            else File.WriteAllText(Page, page);
            using (var process = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\"") { UseShellExecute = false }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void ExitCodeAndRegistryFollowThePage()
        {
            // Clearing the key first keeps values from earlier runs out of the final reads.
            Registry.CurrentUser.DeleteSubKeyTree(RegKeys.Setup, false);

            Assert.Equal(2, Run(null));
            Assert.Equal(0, Run("<html><body><p>@Country = FR</p></body></html>"));
            Assert.Equal(1, Run("<html><body><p>@Country = us</p><p>@City = Boston</p></body></html>"));

            // Read only after the runs: Mono caches a key in the process that opened it.
            Assert.Equal("us", RegistryUtils.ReadFromRegistry(RegKeys.Setup, "ICN", "none"));
            Assert.Equal("Boston", RegistryUtils.ReadFromRegistry(RegKeys.Setup, "ICT", "none"));
        }
    }
}

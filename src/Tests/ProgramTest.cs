/*
 * Runs the built program as a child process and checks its first thirty stdout lines against an
 * expected sequence of banner, blank and ping lines.
 */
using System.Linq;

namespace IOB_WIN_FACADE
{
    public class ProgramTest
    {
        [Xunit.Fact]
        public void MainPingaLocalhostERistampaIlBanner()
        {
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("dotnet", "Main_IOB-WIN-FACADE.dll")
            {
                WorkingDirectory = System.AppContext.BaseDirectory,
                RedirectStandardOutput = true
            });
            try
            {
                var strLineSep = "----------------------------";
                string[] banner = { strLineSep, "- IOB-WIN-FACADE", strLineSep };
                // The expected sequence has 29 lines: 3 banner, 2 blank, 20 pings, 1 blank, 3
                // banner, which equals the 30 lines read minus the skipped one.
                var attese = banner.Concat(new[] { "", "" })
                    .Concat(Enumerable.Repeat("Ping localhost... Success | ctrl-c to close", 20))
                    .Append("").Concat(banner);
                // Salta la nota segnaposto (riga 4)
                var lette = Enumerable.Range(0, 30).Select(_ => p.StandardOutput.ReadLine()).Where((_, i) => i != 3);
                Xunit.Assert.Equal(attese, lette.ToArray());
            }
            finally
            {
                // Killing the child in finally stops it even when the assertion fails.
                p.Kill();
            }
        }
    }
}

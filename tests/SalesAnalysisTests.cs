using System.Diagnostics;
using System.IO;
using Xunit;

public class SalesAnalysisTests
{
    // The README's run command, with an item code typed at Question F; figures counted by hand
    // from the sample data (day 1: 10 x 2.5 + 3 x 12; day 2: 5 x 2.5 + 20 x 1.2).
    [Fact]
    public void ReportsDailyTotalsAndBalances()
    {
        var start = new ProcessStartInfo("mono", "bin/SalesAnalysis.exe")
        {
            WorkingDirectory = Path.Combine(Site.Root, "src", "SalesAnalysis"),
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var program = Process.Start(start);
        // A101 answers Question F and the empty line follows it. Closing input lets the program
        // reach its end instead of waiting. Day 1: 25 + 36 = 61 over 13 items. Day 2: 12.5 + 24 =
        // 36.5 over 25 items.
        program.StandardInput.Write("A101\n\n");
        program.StandardInput.Close();
        // Output is read to the end before WaitForExit, so a full output pipe cannot stall the
        // wait.
        string report = program.StandardOutput.ReadToEnd();
        program.WaitForExit();

        Assert.Contains(" In day 1 , total sales is RM61 with total item sales 13 item", report);
        Assert.Contains(" In day 2 , total sales is RM36.5 with total item sales 25 item", report);
        Assert.Contains(" Ruler(C303) has balance of 60\n Pen(A101) has balance of 85\n Book(B202) has balance of 47", report);
        Assert.Contains(" Enter Item Code : ", report);
    }
}

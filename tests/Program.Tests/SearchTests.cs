/*
 * Runs the built program end to end with piped input and checks its console output, once for a
 * number it finds and once for values it reports as not found.
 */
using Xunit;

namespace Program.Tests;

public class SearchTests
{
    // Runs the built program as a user does, with the input piped in; a run past the time limit fails.
    private static string Run(string input)
    {
        var start = new System.Diagnostics.ProcessStartInfo("dotnet", System.IO.Path.Combine(System.AppContext.BaseDirectory, "Program.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var process = System.Diagnostics.Process.Start(start)!;
        // Reading starts before any input is written, so the child cannot stall on a full output
        // pipe while the test is still writing or waiting.
        var output = process.StandardOutput.ReadToEndAsync();
        process.StandardInput.Write(input);
        // Closing the stream ends the input, so the program's later reads reach the end of the
        // stream instead of waiting.
        process.StandardInput.Close();
        bool ended = process.WaitForExit(20000);
        if (!ended)
        {
            process.Kill(true);
        }
        Assert.True(ended, "the program did not end");
        return output.Result;
    }

    [Fact]
    public void FindsAListedNumber()
    {
        // The empty line after the number answers the pause prompt.
        string output = Run("63\n\n");
        Assert.Contains("  Array[42] = 126\n\nInsert number to search : 63 has been found at array[21]\n", output);
        Assert.Contains("Press any key to continue...", output);
    }

    [Fact]
    public void ReportsANumberThatIsNotListed()
    {
        Assert.Contains(": 0 has not been found\n", Run("0\n\n"));
        Assert.Contains(": NaN has not been found\n", Run("NaN\n\n"));
    }
}

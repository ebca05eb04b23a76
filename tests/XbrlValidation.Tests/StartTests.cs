/*
 * Runs the report directly to learn its failure message. It then checks that Program.Main, given
 * the same instance and dates, exits with 1 and writes exactly that message to standard error.
 */
using System;
using System.IO;
using Xunit;

public class StartTests
{
    [Fact]
    public void MainEndsAsTheRunComputes()
    {
        string path = TestFiles.Instance(TestFiles.Duration("D2024", "2023-04-01", "2024-03-31"), TestFiles.Unit);
        string expected;
        try
        {
            Enums.LoadReportFromXml("instance", path, TestFiles.Start, TestFiles.End).BuildReportTable();
            expected = null;
        }
        catch (Exception e)
        {
            expected = e.Message;
        }

        // Standard error is restored in finally, so a throw from Main cannot leave the console
        // redirected for later tests.
        TextWriter error = Console.Error;
        StringWriter captured = new StringWriter();
        Console.SetError(captured);
        int exit;
        try
        {
            exit = Program.Main(new[] { path, "2023-04-01", "2024-03-31" });
        }
        finally
        {
            Console.SetError(error);
        }

        // The hidden strings stop the run at the first XPath of Enums.LoadReportFromXml.
        Assert.NotNull(expected);
        Assert.Equal(1, exit);
        Assert.Equal(expected, captured.ToString().Trim());
    }
}

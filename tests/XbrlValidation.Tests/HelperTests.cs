/*
 * Tests the ValueConverter helpers on blank and textual input. It also tests the TableLoader from
 * OptionFactory.CreateLoader, which reads a DataSet store from the file named by the TablesFile
 * setting. The loader tests run through TestFiles.RunWithSettings, so that setting lives in a
 * fresh application domain's config. Each result comes back through TestFiles.Return.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

public class HelperTests
{
    [Fact]
    public void BlankNullAndDBNullConvertToEmptyValues()
    {
        // Null, DBNull, empty text and whitespace-only text all count as blank and convert to zero
        // or false.
        foreach (object blank in new object[] { null, DBNull.Value, "", "  " })
        {
            Assert.Equal(0d, ValueConverter.ToDouble(blank));
            Assert.Equal(0m, ValueConverter.ToDecimal(blank));
            Assert.Equal(0, ValueConverter.ToInt(blank));
            Assert.False(ValueConverter.ToBool(blank));
            Assert.True(ValueConverter.IsBlank(blank));
        }
        Assert.Equal("", ValueConverter.ToStr(null));
        Assert.Equal("", ValueConverter.ToStr(DBNull.Value));
        // IsEmpty is narrower than IsBlank: whitespace is not empty. The text "0" is a real value,
        // not blank.
        Assert.True(ValueConverter.IsEmpty(DBNull.Value));
        Assert.False(ValueConverter.IsEmpty("  "));
        Assert.False(ValueConverter.IsBlank("0"));
    }

    [Fact]
    public void NumbersAndFlagsAreReadFromText()
    {
        // Surrounding spaces and a thousands separator are accepted. Text with trailing letters
        // gives zero rather than its leading number. Only TRUE and 1 are shown as true; yes is
        // false.
        Assert.Equal(1234.5d, ValueConverter.ToDouble(" 1,234.5 "));
        Assert.Equal(-0.125m, ValueConverter.ToDecimal("-0.125"));
        Assert.Equal(12, ValueConverter.ToInt("12"));
        Assert.Equal(0, ValueConverter.ToInt("abc"));
        Assert.Equal(0d, ValueConverter.ToDouble("12abc"));
        Assert.True(ValueConverter.ToBool("TRUE"));
        Assert.True(ValueConverter.ToBool("1"));
        Assert.False(ValueConverter.ToBool("yes"));
        // Dates are written as year-month-day.
        Assert.Equal("2024-03-31", ValueConverter.ToDateText(TestFiles.End));
    }

    [Fact]
    public void LoadTableReadsTheStoreThatTheSettingNames()
    {
        DataSet store = new DataSet("Store");
        DataTable elements = store.Tables.Add("Elements");
        elements.Columns.Add("Name");
        elements.PrimaryKey = new[] { elements.Columns["Name"] };
        elements.Rows.Add("ex_Revenue");
        string file = Path.GetTempFileName();
        // The store is written with its schema so the Name primary key survives the read, which
        // Rows.Find needs.
        store.WriteXml(file, XmlWriteMode.WriteSchema);

        string[] result = (string[])TestFiles.RunWithSettings(new[] { "TablesFile=" + file }, () =>
        {
            TableLoader loader = OptionFactory.CreateLoader(true);
            DataTable table = loader.LoadTable("Elements");
            // After the returned rows are cleared, a second load still finds ex_Revenue, so later
            // loads are not affected by changes to an earlier result.
            table.Rows.Clear();
            string again = loader.LoadTable("Elements").Rows.Find("ex_Revenue") != null ? "found" : "lost";
            string lacking;
            try
            {
                // Asking for a table the store lacks raises a DataException whose message quotes
                // the table name.
                loader.LoadTable("Rules");
                lacking = "loaded";
            }
            catch (DataException e)
            {
                lacking = e.Message;
            }
            TestFiles.Return(new[] { again, lacking });
        });

        Assert.Equal("found", result[0]);
        Assert.Contains("'Rules'", result[1]);
    }

    [Fact]
    public void AMissingStoreIsAnErrorThatNamesIt()
    {
        // A store path that does not exist raises FileNotFoundException, and the message names
        // that file.
        string message = (string)TestFiles.RunWithSettings(new[] { "TablesFile=missing-store.xml" }, () =>
        {
            try
            {
                OptionFactory.CreateLoader(true).LoadTable("Elements");
                TestFiles.Return("loaded");
            }
            catch (FileNotFoundException e)
            {
                TestFiles.Return(e.Message);
            }
        });

        Assert.Contains("missing-store.xml", message);
    }
}

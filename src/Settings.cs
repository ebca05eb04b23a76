using System;
using System.Configuration;

/// <summary>
/// The program's settings (App.config, appSettings) that pick how the product runs.
/// </summary>
internal static class Settings
{
    /// <summary>
    /// The product modes; each one pairs a report with an evaluator in Enums.
    /// </summary>
    public enum ProductMode
    {
        akv, amw, w2, ei, apb, atk, acz, drm, dpj
    }

    /// <summary>
    /// The product mode named by the ProductMode setting.
    /// </summary>
    public static ProductMode GetProductMode()
    {
        string mode = ConfigurationManager.AppSettings["ProductMode"];
        ProductMode value;
        if (mode == null || !Enum.TryParse(mode, out value))
        {
            throw new ConfigurationErrorsException("The setting ProductMode names no product mode: '" + mode + "'.");
        }
        return value;
    }

    /// <summary>
    /// The azk setting: true when ItemCollection writes its fixed note in place of the context read
    /// from the file.
    /// </summary>
    public static bool UseFixedNote
    {
        get { return ValueConverter.ToBool(ConfigurationManager.AppSettings["azk"]); }
    }
}

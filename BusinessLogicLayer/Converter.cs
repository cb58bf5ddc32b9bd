/*
 * Formats a decimal as grouped text with two decimal places, keeping its sign.
 */
using System.Globalization;

namespace BusinessLogicLayer;

public class Converter
{
    // -1,234.50 whatever the server's culture.
    public string getFormattedvaluewithoriginalsign(decimal value) =>
        value.ToString("#,##0.00", CultureInfo.InvariantCulture);
}

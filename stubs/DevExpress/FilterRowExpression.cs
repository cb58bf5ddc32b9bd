// Stand-in for DevExpress's filter criteria: a RowFilter finding each typed text within its field.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Data;

public static class FilterRowExpression
{
    public static string Build(Dictionary<string, string> typed) =>
        string.Join(" AND ", typed.Where(t => !string.IsNullOrEmpty(t.Value)).Select(t => "[" + t.Key + "] LIKE '%" + t.Value.Replace("'", "''") + "%'"));
}

/*
 * Loads one beneficiary account's holdings for its most recent holding date, values them at a
 * closing rate, and returns every cell as display text.
 */
using System.Data;
using System.Linq;

namespace BusinessLogicLayer;

public class clsCdslHolding
{
    // The latest holdings at each ISIN's latest rate on or before their date.
    public DataTable showCdslHolding(string BOID)
    {
        // When no closing rate exists, Rate and ISINVAlue come back null. An ISIN missing from
        // Master_CdslIsin still keeps its row, with a null short name.
        DataTable holdings = new DBEngine("").Select(@"select CdslHolding_ISIN, CDSLISIN_ShortName, CdslHolding_SettlementID, CdslHolding_CurrentBalance, CdslHolding_FreeBalance,
            CdslHolding_PledgeBalance, CdslHolding_EarmarkedBalance, CdslHolding_PendingRematBalance, CdslHolding_PendingDematBalance, Rate,
            CdslHolding_CurrentBalance * Rate ISINVAlue from (select h.*, CDSLISIN_ShortName,
            (select DCR_Rate from Trans_DailyClosingRate where DCR_ISIN=h.CdslHolding_ISIN and DCR_Date<=h.CdslHolding_HoldingDate order by DCR_Date desc limit 1) Rate
            from Trans_CdslHolding h left join Master_CdslIsin on CDSLISIN_Number=CdslHolding_ISIN
            where h.CdslHolding_BenAccountNumber=@p0 and h.CdslHolding_HoldingDate=(select max(CdslHolding_HoldingDate) from Trans_CdslHolding where CdslHolding_BenAccountNumber=@p0)) t", BOID);
        // Clone copies the columns but no rows, and that is what allows the next line to change
        // their types to string.
        DataTable formatted = holdings.Clone();
        foreach (DataColumn column in formatted.Columns) column.DataType = typeof(string);
        Converter oConverter = new Converter();
        foreach (DataRow row in holdings.Rows)
            formatted.Rows.Add(row.ItemArray.Select(value => value is decimal ? oConverter.getFormattedvaluewithoriginalsign((decimal)value) : value.ToString()).ToArray());
        return formatted;
    }
}

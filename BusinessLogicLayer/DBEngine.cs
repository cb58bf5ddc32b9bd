using System.Configuration;
using System.Data;
using BusinessLogicLayer.EmailAccounts;
using MySqlConnector;

namespace BusinessLogicLayer
{
    public class DBEngine
    {
        string connection;

        public DBEngine(string connection)
        {
            this.connection = string.IsNullOrEmpty(connection) ? ConfigurationManager.AppSettings["DBConnectionDefault"] : connection;
        }

        // Runs a select whose values are handed in as @p0, @p1, ...
        public DataTable Select(string sql, params object[] values)
        {
            using (MySqlConnection con = new MySqlConnection(connection))
            using (MySqlCommand cmd = new MySqlCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                DataTable dt = new DataTable();
                new MySqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        public DataTable GetDataTable(string table, string fields, string where)
        {
            return Select("select " + fields + " from " + table + " where " + where);
        }

        public bool SendReportBrNew(string message, string mailAdd, string attachmentname, string id, string seg)
        {
            return EmailSender.Send(mailAdd, attachmentname + " - " + id, message);
        }

        public bool SendReportSegNew(string message, string mailAdd, string attachmentname, string seg)
        {
            return EmailSender.Send(mailAdd, attachmentname, message);
        }
    }
}

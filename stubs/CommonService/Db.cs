// Stand-in of the maker's common library CommonService (not here): database access, PostgreSQL through Npgsql.
using System;
using System.Data;
using System.Reflection;
using Npgsql;

namespace CommonService.Utils.Db
{
    public class DbHelper
    {
        /// <summary>
        /// Npgsql connection string from the environment variable ALNETRO_DB; by default the database that db/setup.sh makes.
        /// </summary>
        public static readonly string ConnectionString = Environment.GetEnvironmentVariable("ALNETRO_DB")
            ?? "Host=localhost;Username=alnetro;Password=alnetro;Database=alnetro";

        /// <summary>
        /// Runs sql with the properties of param as its parameters (named :NAME in the SQL) and returns the rows.
        /// </summary>
        public static DataTable SelectAll(string sql, object param)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            {
                conn.Open();
                using (NpgsqlCommand cmd = Command(sql, param, conn))
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    DataTable dt = new DataTable();
                    dt.Load(reader);
                    return dt;
                }
            }
        }

        internal static NpgsqlCommand Command(string sql, object param, NpgsqlConnection conn)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            if (param != null)
            {
                foreach (PropertyInfo p in param.GetType().GetProperties())
                {
                    cmd.Parameters.AddWithValue(p.Name, p.GetValue(param) ?? DBNull.Value);
                }
            }
            return cmd;
        }
    }

    public class DbUtils
    {
        /// <summary>
        /// A column value as text; null or DBNull gives "".
        /// </summary>
        public static string GetString(object value)
        {
            return Convert.ToString(value);
        }
    }
}

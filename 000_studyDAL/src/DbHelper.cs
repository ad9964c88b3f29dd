using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace studyDAL
{
    /// <summary>
    /// PostgreSQL access of the data layer. The connection string is "study" of the application's config;
    /// the values of a statement are handed in order and named @p0, @p1, ... in its SQL.
    /// </summary>
    public class DbHelper
    {
        private static NpgsqlCommand Command(NpgsqlConnection conn, string sql, object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }

        private static NpgsqlConnection Open()
        {
            NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["study"].ConnectionString);
            conn.Open();
            return conn;
        }

        public static DataSet Query(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = Open())
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(conn, sql, values)))
            {
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }

        public static DataTable Table(string sql, params object[] values)
        {
            return Query(sql, values).Tables[0];
        }

        public static int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = Open())
            {
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = Open())
            {
                return Command(conn, sql, values).ExecuteScalar();
            }
        }

        public static int Count(string sql, params object[] values)
        {
            return Convert.ToInt32(Scalar(sql, values));
        }

        /// <summary>
        /// The page pageIndex (from 0) of pageSize rows of a select, in the given order; rows is set to the count of all its rows.
        /// </summary>
        public static DataSet Page(string sql, string order, int pageIndex, int pageSize, ref int rows, params object[] values)
        {
            rows = Count("select count(*) from (" + sql + ") t", values);
            object[] all = new object[values.Length + 2];
            values.CopyTo(all, 0);
            all[values.Length] = pageSize;
            all[values.Length + 1] = pageIndex * pageSize;
            return Query(sql + " order by " + order + " limit @p" + values.Length + " offset @p" + (values.Length + 1), all);
        }

        /// <summary>
        /// A caller's condition (given without "where") joined to a statement's own.
        /// </summary>
        public static string And(string where)
        {
            return string.IsNullOrEmpty(where) ? "" : " and (" + where + ")";
        }
    }
}

#pragma warning disable CS0618 // System.Data.SqlClient: the same client code the site runs on under Mono
using System.Data;
using System.Data.SqlClient;

namespace EB.Tests
{
    /// <summary>
    /// The tests' way into the database: puts rows in and reads them back through the SQL Server stand-in
    /// (EB_SQL, default the start command's), with the same SqlClient the site uses.
    /// </summary>
    public static class Db
    {
        public static readonly string ConnectionString = Environment.GetEnvironmentVariable("EB_SQL")
            ?? "Data Source=127.0.0.1,14330;Initial Catalog=EB;User ID=sa;Password=eb";

        /// <summary>Runs a statement; returns the affected rows. Parameters are ("@name", value), null for NULL.</summary>
        public static int Exec(string sql, params (string name, object value)[] p)
        {
            using var conn = new SqlConnection(ConnectionString);
            conn.Open();
            return Command(conn, sql, p).ExecuteNonQuery();
        }

        /// <summary>The first column of the first row, null when there is no row.</summary>
        public static object Scalar(string sql, params (string name, object value)[] p)
        {
            using var conn = new SqlConnection(ConnectionString);
            conn.Open();
            return Command(conn, sql, p).ExecuteScalar();
        }

        public static DataTable Query(string sql, params (string name, object value)[] p)
        {
            using var conn = new SqlConnection(ConnectionString);
            conn.Open();
            var table = new DataTable();
            table.Load(Command(conn, sql, p).ExecuteReader());
            return table;
        }

        static SqlCommand Command(SqlConnection conn, string sql, (string name, object value)[] p)
        {
            var cmd = new SqlCommand(sql, conn);
            foreach (var (name, value) in p)
            {
                cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
            }
            return cmd;
        }
    }
}

/*
 * Prints "last, first" for each person whose state matches a bound parameter through ODBC, sending
 * errors to standard error and closing the reader and connection before pausing.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace B_ParameterizedArguments
{
    class ParameterizedArguments
    {
        private static string connectionString =
            "DRIVER={MySQL ODBC 3.51 Driver};" +
            "SERVER=dbserver.example;" +
            "PORT=3400;" +
            "DATABASE=sample_db;" +
            "USER=sample_db;" + 
            "PASSWORD=<password>;" +
            "OPTION=3;";

        static void Main(string[] args)
        {
            OdbcConnection conn = new OdbcConnection(connectionString);
            OdbcCommand comm = new OdbcCommand();
            OdbcDataReader dr = null;

            comm.Connection = conn;
            comm.CommandText = "select lastname,firstname from people where state like ? order by lastname;";
            // ODBC binds parameters by position to each ? in turn, so this name is not matched
            // against the query, and adding parameters out of order would bind them to the wrong
            // placeholders.
            comm.Parameters.AddWithValue("@state", "NJ");

            try
            {
                conn.Open();
                dr = comm.ExecuteReader();
                while (dr.Read())
                    Console.WriteLine(string.Format("{0}, {1}", dr["lastname"].ToString(), dr["firstname"].ToString()));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
            }
            finally
            {
                // dr is still null if Open or ExecuteReader threw, hence the null check.
                if (dr != null && !dr.IsClosed) dr.Close();
                // The connection is closed only when Open succeeded.
                if (conn.State == ConnectionState.Open) conn.Close();
            }
            Console.WriteLine("Hit return to exit.");
            // pause the screen
            Console.Read();
        }
    }
}

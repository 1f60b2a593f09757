/*
 * Runs one joined and grouped SQL query over ODBC and prints each result row to the console. Main
 * opens the connection, reads the rows through a data reader, writes any exception's message to
 * standard error, and closes the reader and connection before pausing for input.
 */
using System;
using System.Linq;
using System.Data.Odbc;

namespace E_OneJoin
{
    class OneJoin
    {
        private static string connectionString =
                "DRIVER={MySQL ODBC 3.51 Driver};" +
                "SERVER=db.example;" +
                "PORT=3400;" +
                "DATABASE=course_db;" +
                "USER=course_user;" +
                "PASSWORD=<password>;OPTION=3;";
        
        static void Main(string[] args)
        {
            OdbcConnection conn = new OdbcConnection(connectionString);
            OdbcCommand query=new OdbcCommand();
            OdbcDataReader results=null;
            query.Connection = conn;
            // The inner join on id = courseid leaves out courses with no grades, so each row gives
            // a catalog number, a name and its grade count.
            query.CommandText = "select catalognumber,name,count(courseid) from courses,grades where id = courseid group by catalognumber order by catalognumber;";
            try
            {
                conn.Open();
                results = query.ExecuteReader();
                while (results.Read())
                {
                    // Columns are read by position, in the select list's order.
                    System.Console.WriteLine(string.Format("{0} {1} {2}",
                            results[0].ToString(),
                            results[1].ToString(),
                            results[2].ToString()));
                }
            }
            catch (Exception e)
            {
                System.Console.Error.WriteLine(e.Message);
            }
            finally
            {
                // The reader stays null if Open or ExecuteReader threw, and it is closed before
                // its connection.
                if (results != null && !results.IsClosed) results.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }
            System.Console.WriteLine("Hit return to exit.");
            System.Console.Read();
        }
    }
}

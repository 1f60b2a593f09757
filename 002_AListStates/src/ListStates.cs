/*
 * Connects to a MySQL database through ODBC, prints every distinct state from the people table in
 * sorted order, then waits for console input before exiting.
 */
using System;
using System.Data.Odbc;

namespace A_ListStates {
   class ListStates {
      private static string connectionString =
         "DRIVER={MySQL ODBC 3.51 Driver};"
         + "SERVER=db.example;"
         + "PORT=3400;"
         + "DATABASE=sample_db;"
         + "USER=sample_user;"
         + "PASSWORD=<PASSWORD>;"
         + "OPTION=3;";

      static void Main(string[] args) {
         OdbcConnection conn = new OdbcConnection(connectionString);

         OdbcCommand cmd = new OdbcCommand();
         cmd.Connection = conn;
         // Distinct prints each state once; order by sorts them ascending.
         cmd.CommandText = "select distinct state from people order by state;";

         conn.Open();
         OdbcDataReader rdr = cmd.ExecuteReader();

         while (rdr.Read()) {
               // A NULL state prints as an empty line.
               Console.WriteLine(rdr[0].ToString());
         }

         rdr.Close();
         conn.Close();
         Console.WriteLine("Hit return to exit.");
         Console.Read();
      }
   }
}

/*
 * Prints how many rows in the people table share each state, fewest first, then waits for a key
 * before exiting. Main opens the connection, streams the grouped rows to the console, and reports
 * any failure on standard error.
 */
using System;
using System.Data.Odbc;
using System.Linq;

namespace C_GroupbyExample {
    class GroupbyExample {

        private static string connectionString = "DRIVER={MySQL ODBC 3.51 Driver};" +
                                          "SERVER=db.example;" +
                                          "PORT=3400;" +
                                          "DATABASE=coursedb;" +
                                          "USER=dbuser;" +
                                          "PASSWORD=<password>;" +
                                          "OPTION=3;";

        static void Main(string[] args) {

            OdbcConnection conn = new OdbcConnection(connectionString);
            OdbcCommand cmd = new OdbcCommand();
            OdbcDataReader reader = null;

            cmd.Connection = conn;
            // The alias lets ORDER BY sort on the count, so a state with 1 row prints before one
            // with 3.
            cmd.CommandText = "select state,count(state) as numpeople from people " +
                "group by state order by numpeople ASC;";

            try {

               conn.Open();
               reader = cmd.ExecuteReader();

               //display the results from query in a list like format
               while (reader.Read()) {
                  // Columns are read by position: 0 is the state, 1 is its count.
                  Console.WriteLine(String.Format("{0} {1}", reader[0].ToString(), reader[1].ToString()));
               }
            }
            catch (Exception e) {
               // After an error only the message is shown and the prompt below still runs.
               Console.Error.WriteLine(e.Message);
            }
            finally {
               //cleanup
               if (reader != null && !reader.IsClosed)
                  reader.Close();
               // The reader is closed first because it reads through this connection.
               if (conn.State == System.Data.ConnectionState.Open)
                  conn.Close();
            }

            Console.WriteLine("Hit return to exit.");
            Console.Read();
         }
      }
   }

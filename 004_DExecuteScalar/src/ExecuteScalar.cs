/*
 * Counts the rows in the people table over an ODBC connection to MySQL and prints the result,
 * sends any error message to standard error, then waits for input before exiting.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace D_ExecuteScalar
{
  class ExecuteScalar
  {
    private static string connectionString = "DRIVER={MySQL ODBC 3.51 Driver};" +
      "SERVER=db.example;PORT=3400;DATABASE=CS369_0;USER=course_user;" +
      "PASSWORD=<password>;OPTION=3;";

    static void Main(string[] args)
    {
      // Create the connection
      OdbcConnection myConnection = new OdbcConnection(connectionString);
      OdbcCommand myCommand = new OdbcCommand();
      myCommand.Connection = myConnection;

      // Create the query
      myCommand.CommandText = "select count(*) from people;";

      // Execute the query.
      try {
        myConnection.Open();
        // ExecuteScalar returns only the first column of the first row as an object, so
        // Convert.ToInt32 turns the count into an int.
        Int32 count = Convert.ToInt32(myCommand.ExecuteScalar());
        // Write the results.
        Console.WriteLine(String.Format("Number of students: {0}", count));
      }
      catch (Exception e) {
        Console.Error.WriteLine(e.Message);
      }
      finally {
        if (myConnection.State == ConnectionState.Open) {
          myConnection.Close();
        }
      }
      Console.WriteLine("Hit return to exit.");
      // Blocks until a character is entered, which keeps the console output visible.
      Console.Read();
    }
  }
}

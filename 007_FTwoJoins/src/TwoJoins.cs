using System;
using System.Data.Odbc;

namespace F_TwoJoins
{
class TwoJoins
{
   /// <summary>
   /// Opens one connection, runs one query and prints each row as six space-separated fields.
   /// </summary>
   static void Main (string[] args)
   {
//
// establish a connection to the MySQL host
//
       OdbcConnection conn = new OdbcConnection (connectionString);
       OdbcCommand cmd = new OdbcCommand ();
       
       OdbcDataReader rset = null;
       
       // The single ? is an ODBC positional placeholder, so it binds by position to the first
       // parameter added; the "@state" name is not used to match it. With LIKE and no wildcard,
       // "NJ" matches the state exactly.
       string selectStr = "select lastname,firstname,catalognumber,grade,semester,year from people,grades,courses where people.id = grades.studentid and grades.courseid = courses.id and state like ? group by lastname,catalognumber;";
       
       cmd.Connection = conn;
       cmd.CommandText = selectStr;
//
// associate a parameter with its name, and initialize its value
//
       cmd.Parameters.AddWithValue("@state", "NJ");
       
       // Open and ExecuteReader both sit inside try, so a connection failure is printed rather
       // than crashing, and finally still runs.
       try
       {
		 conn.Open ();
//
// use the ODBC connection to execute a SELECT statement
//
         rset = cmd.ExecuteReader ();
//
// iterate through result set and display names             
//
         while (rset.Read ())
             Console.WriteLine("{0} {1} {2} {3} {4} {5}", rset[0].ToString (), 
                                                          rset[1].ToString (),
                                                          rset[2].ToString (),
                                                          rset[3].ToString (),
                                                          rset[4].ToString (),
                                                          rset[5].ToString ());
       }
       catch (Exception e)
       {
//
// handle any obvious Exceptions, print msg
//
        Console.Error.WriteLine (e.Message);
       }
       finally
       {
//
// close the ResultSet and MySQL connection, with no regard for exceptions
//
          if ((rset != null) && !rset.IsClosed) rset.Close ();
          
          // The state check skips Close when Open failed and the connection never opened.
          if (conn.State == System.Data.ConnectionState.Open) conn.Close ();
       }
     
//
// print a prompt, wait for input
//
     Console.WriteLine ("Hit return to exit.");
     // Console.Read returns once the user presses return, keeping the console window open.
     Console.Read ();
   }

    static string connectionString = "DRIVER={MySQL ODBC 3.51 Driver};SERVER=db.example;" +"PORT=3400;DATABASE=coursedb;USER=db_user;PASSWORD=<password>;OPTION=3;";
}
}

/*
 * Prints the name and address of people rows whose state matches "wi", sets street and city on all
 * rows with that state, then prints the same rows again so the change shows. One connection serves
 * three commands in turn, and the first reader is closed before the update runs on it.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace BelviVel {
	class UpdateExample {
		
		private static string
		connectionString = "DRIVER={MySQL ODBC 3.51 Driver};" + 
		"SERVER=dbhost.example;" + 	// probably "localhost" will work on your system
		"PORT=3400;" +
		"DATABASE=student0;" +
		"USER=student0;" + 
		"PASSWORD=<PASSWORD>;" +
		"OPTION=3;";

		static void Main(string[] args) {
			OdbcConnection conn = new OdbcConnection(connectionString);
			OdbcCommand comm = new OdbcCommand();
			OdbcDataReader dr = null;
			
			comm.Connection = conn;
			// ODBC binds ? placeholders by position, so the parameter name does not matter.
			comm.CommandText = "select lastname,firstname,city,street from people where state like ? order by lastname;";
			comm.Parameters.AddWithValue("@state","wi");

			try {
				conn.Open(); 
				dr = comm.ExecuteReader();
				Console.WriteLine("Old data");
				while ( dr.Read() ) {
					Console.WriteLine("{0,15}, {1,15} -- {2,15}, {3,15}",
						dr["lastname"], dr["firstname"],dr["street"],dr["city"]);
				}
				dr.Close();
				comm = new OdbcCommand();
				comm.Connection = conn;
				comm.CommandText = "update people set street=? , city=? where state=? ;" ;
				// Values bind in the order added: street, city, then the state filter.
				comm.Parameters.AddWithValue("","Wisconsin Avenue");
				comm.Parameters.AddWithValue("","Milwaukee");
				comm.Parameters.AddWithValue("","wi");
				comm.ExecuteNonQuery();
				comm = new OdbcCommand();
				comm.Connection = conn;
				comm.CommandText = "select lastname,firstname,city,street from people where state like ? order by lastname;";
				comm.Parameters.AddWithValue("@state","wi");
				dr = comm.ExecuteReader();
				Console.WriteLine("New data");
				while ( dr.Read() ) {
					Console.WriteLine("{0,15}, {1,15} -- {2,15}, {3,15}",
						dr["lastname"], dr["firstname"],dr["street"],dr["city"]);
				}
	        	} catch (Exception e) {
			    // Only the message is shown, and execution still reaches the exit prompt.
			    Console.Error.WriteLine(e.Message);
			} finally {
		   	    // Runs on success or failure; dr stays null if opening or the first query failed.
		   	    if (dr != null && !dr.IsClosed) dr.Close();
		      	    if (conn.State == ConnectionState.Open) conn.Close();
			}
			Console.WriteLine("Hit return to exit.");
			Console.Read();
		}
	}
}

/*
 * Runs each numbered sample program's entry point, loaded by assembly name, and compares what it
 * prints with the rows the sample database should give. Run swaps Console's output, error and
 * input streams around the call and always puts them back. The private static connectionString
 * field is read and overwritten through reflection: once to reset rows that 001 changes, and once
 * to make every connection fail.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests
{
    // Runs each program's own Main against the sample rows that db/setup.sh loads. The tests share
    // Console, so they stand in one class, whose tests xunit runs one after another.
    public class ProgramTests
    {
        /// <summary>
        /// Every program prints this as its last line, so AssertPrints adds it to the expected
        /// lines.
        /// </summary>
        private const string Prompt = "Hit return to exit.";

        /// <summary>
        /// GetField gives null if the class declaring Main has no such field.
        /// </summary>
        private static FieldInfo ConnectionString(string program)
        {
            return Assembly.Load(program).EntryPoint.DeclaringType
                .GetField("connectionString", BindingFlags.NonPublic | BindingFlags.Static);
        }

        // Calls the program's Main with Console redirected and return as its input; gives the lines
        // it printed to standard output, and what it printed to standard error.
        private static string[] Run(string program, out string error)
        {
            TextWriter oldOut = Console.Out, oldError = Console.Error;
            TextReader oldIn = Console.In;
            StringWriter output = new StringWriter(), errorOutput = new StringWriter();
            Console.SetOut(output);
            Console.SetError(errorOutput);
            // One newline lets the program's wait for return read an empty line instead of
            // blocking.
            Console.SetIn(new StringReader(Environment.NewLine));
            try
            {
                // Main gets an empty argument array, and any exception it throws comes out wrapped
                // in a TargetInvocationException.
                Assembly.Load(program).EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetError(oldError);
                Console.SetIn(oldIn);
            }
            error = errorOutput.ToString();
            // The output ends with a newline, so Split leaves a final empty piece that [..^1]
            // drops: "a\nb\n" gives ["a","b",""], then ["a","b"].
            return output.ToString().Split(Environment.NewLine)[..^1];
        }

        private static void AssertPrints(string program, params string[] lines)
        {
            Assert.Equal(lines.Append(Prompt), Run(program, out string error));
            // Nothing may be printed to standard error on success.
            Assert.Equal("", error);
        }

        [Fact]
        public void UpdateExampleListsWisconsinBeforeAndAfterTheUpdate()
        {
            // 001 changes its rows, so the sample's are put back first and the test can run again.
            using (OdbcConnection conn = new OdbcConnection((string)ConnectionString("001_BelviVel").GetValue(null)))
            {
                conn.Open();
                foreach (var (id, street, city) in new[] { (1, "12 Lake Drive", "Madison"), (2, "4 Oak Street", "Green Bay") })
                {
                    // ODBC binds ? placeholders by position, so the names can be empty but the
                    // values must be added as street, city, id.
                    OdbcCommand comm = new OdbcCommand("update people set street=?, city=? where id=?;", conn);
                    comm.Parameters.AddWithValue("", street);
                    comm.Parameters.AddWithValue("", city);
                    comm.Parameters.AddWithValue("", id);
                    comm.ExecuteNonQuery();
                }
            }
            // The expected lines are the first two rows before and after the program's own update.
            AssertPrints("001_BelviVel", "Old data",
                "          Adams,             Ann --   12 Lake Drive,         Madison",
                "          Baker,             Bob --    4 Oak Street,       Green Bay",
                "New data",
                "          Adams,             Ann -- Wisconsin Avenue,       Milwaukee",
                "          Baker,             Bob -- Wisconsin Avenue,       Milwaukee");
        }

        [Fact]
        public void ListStatesPrintsEachStateOnceWithNullAsEmpty()
        {
            // The empty first line is the state that is null.
            AssertPrints("002_AListStates", "", "NJ", "NY", "WI");
        }

        [Fact]
        public void GroupbyExampleCountsPeoplePerStateSmallestFirst()
        {
            AssertPrints("003_CGroupbyExample", " 0", "NY 1", "WI 2", "NJ 3");
        }

        [Fact]
        public void ExecuteScalarCountsAllPeople()
        {
            AssertPrints("004_DExecuteScalar", "Number of students: 7");
        }

        [Fact]
        public void ParameterizedArgumentsListsNewJerseyByLastName()
        {
            AssertPrints("005_BParameterizedArguments", "Clark, Carol", "Davis, Dan", "Green, Gail");
        }

        [Fact]
        public void OneJoinCountsGradeRecordsOfCoursesThatHaveThem()
        {
            AssertPrints("006_EOneJoin", "CS101 Programming 3", "CS369 Databases 2");
        }

        [Fact]
        public void TwoJoinsListsNewJerseyPeopleWithTheirGrades()
        {
            AssertPrints("007_FTwoJoins", "Clark Carol CS101 B Fall 2025", "Clark Carol CS369 A Spring 2026",
                "Davis Dan CS369 C Spring 2026");
        }

        // 002 has no catch, so it is left out.
        [Theory]
        [InlineData("001_BelviVel")]
        [InlineData("003_CGroupbyExample")]
        [InlineData("004_DExecuteScalar")]
        [InlineData("005_BParameterizedArguments")]
        [InlineData("006_EOneJoin")]
        [InlineData("007_FTwoJoins")]
        public void FailedConnectionIsReportedOnStandardErrorAndStillPrompts(string program)
        {
            FieldInfo field = ConnectionString(program);
            string connectionString = (string)field.GetValue(null);
            // Prefixing "wrong" to the existing password makes the login fail.
            field.SetValue(null, connectionString.Replace("PASSWORD=", "PASSWORD=wrong"));
            try
            {
                // Only the prompt reaches standard output, so the program must report the failure
                // on standard error and still wait for return.
                Assert.Equal(new[] { Prompt }, Run(program, out string error));
                Assert.Contains("Access denied", error);
            }
            finally
            {
                // The field stays changed in the loaded assembly, so it is put back even if an
                // assertion fails.
                field.SetValue(null, connectionString);
            }
        }
    }
}

/*
 * Members shared by the parameter objects, and the connection from the DIET_DB setting.
 */
using System.Data;
using System.Data.SqlClient;

namespace DLLUtility
{
    public class Config
    {
        public SqlConnection con = new SqlConnection(System.Environment.GetEnvironmentVariable("DIET_DB"));
    }
    public class Utility
    {
        public int opcode { get; set; }
        public DataSet DS { get; set; }
        public bool isException { get; set; }
        public string exceptionMessage { get; set; }
    }
}

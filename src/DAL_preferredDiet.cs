/*
 * Runs one stored procedure with every filter from the passed object plus its operation code. It
 * fills a fresh data set on that object, then copies the procedure's output error flag and message
 * back onto it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DLLUtility;

namespace DLL_preferredDiet
{
    public class DAL_preferredDiet
    {
        public static void returnTable(PAL_preferredDiet pobj)
        {
            Config ObjConf = new Config();
            SqlCommand MyCommand = new SqlCommand("preferredEatDiet", ObjConf.con);

            MyCommand.CommandType = CommandType.StoredProcedure;
            // The timeout is in seconds, so a call may run for up to eight minutes before it
            // fails.
            MyCommand.CommandTimeout = 480;
            MyCommand.Parameters.AddWithValue("@diseaseId", pobj.DiseaseId);
            MyCommand.Parameters.AddWithValue("@nutrientIds", pobj.NutrientIds);
            MyCommand.Parameters.AddWithValue("@groupIds", pobj.GroupIds);
            MyCommand.Parameters.AddWithValue("@processID", pobj.ProcessID);
            MyCommand.Parameters.AddWithValue("@studyForID", pobj.StudyForID);
            MyCommand.Parameters.AddWithValue("@type", pobj.type);
            MyCommand.Parameters.AddWithValue("@opCode", pobj.opcode);



            MyCommand.Parameters.Add("@isException", System.Data.SqlDbType.Bit);
            MyCommand.Parameters["@isException"].Direction = System.Data.ParameterDirection.Output;
            MyCommand.Parameters.Add("@exceptionMessage", System.Data.SqlDbType.VarChar, 500);
            MyCommand.Parameters["@exceptionMessage"].Direction = System.Data.ParameterDirection.Output;

            SqlDataAdapter adp = new SqlDataAdapter(MyCommand);
            // A new data set replaces any earlier result, so after each call the object holds only
            // that call's tables.
            pobj.DS = new DataSet();
            adp.Fill(pobj.DS);
            // Output parameters are read only after Fill has run the command to the end; if the
            // flag came back as DBNull, this conversion would throw.
            pobj.isException = Convert.ToBoolean(MyCommand.Parameters["@isException"].Value);
            pobj.exceptionMessage = MyCommand.Parameters["@exceptionMessage"].Value.ToString();
        }


    }
}

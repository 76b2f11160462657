/*
 * Holds the filter values sent to the stored procedure as parameters. The same object also carries
 * back the result set, error flag and message after the call.
 */
using DLLUtility;
using System.Data.SqlClient;

namespace DLL_preferredDiet
{
    public class PAL_preferredDiet : Utility
    {
        public int DiseaseId
        {
            get;
            set;
        }
        public string NutrientIds
        {
            get;
            set;
        }
        public string GroupIds
        {
            get;
            set;
        }
        public string ProcessID
        {
            get;
            set;
        }
        public int StudyForID
        {
            get;
            set;
        }
        public string type
        {
            get;
            set;
        }

    }
}

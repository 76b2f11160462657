/*
 * Five entry points share one path. Each sets a distinct operation code on the object and runs the
 * same stored procedure, which chooses the result by that code.
 */
namespace DLL_preferredDiet
{
    public class BAL_preferredDiet
    {
        public static void GetDiseaseNutrientReport(PAL_preferredDiet pobj)
        {
            // Results arrive on the passed object rather than as a return value, so reusing one
            // object overwrites its earlier results.
            pobj.opcode = 41;
            DAL_preferredDiet.returnTable(pobj);
        }
        public static void GetOilResorce(PAL_preferredDiet pobj)
        {
            pobj.opcode = 42;
            DAL_preferredDiet.returnTable(pobj);
        }
        public static void GetFoodGroup(PAL_preferredDiet pobj)
        {
            pobj.opcode = 43;
            DAL_preferredDiet.returnTable(pobj);
        }
        public static void GetMarkerByProcess(PAL_preferredDiet pobj)
        {
            pobj.opcode = 44;
            DAL_preferredDiet.returnTable(pobj);
        }
        public static void GetFlodiagramData(PAL_preferredDiet pobj)
        {
            pobj.opcode = 45;
            DAL_preferredDiet.returnTable(pobj);
        }
    }
}

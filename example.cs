/*
 * Passes one shared parameter object to five BAL_preferredDiet methods in turn, printing each
 * method's name, exception flag and message, then every row of the first returned table.
 */
#:project src
using DLL_preferredDiet;
using static DLL_preferredDiet.BAL_preferredDiet;

var pobj = new PAL_preferredDiet { DiseaseId = 1, StudyForID = 1, NutrientIds = "1,3", GroupIds = "2,3", ProcessID = "1,2", type = "diet" };
foreach (Action<PAL_preferredDiet> call in new[] { GetDiseaseNutrientReport, GetOilResorce, GetFoodGroup, GetMarkerByProcess, GetFlodiagramData })
{
    call(pobj);
    Console.WriteLine($"{call.Method.Name} {pobj.isException} {pobj.exceptionMessage}");
    foreach (var row in pobj.DS.Tables[0].Select())
        Console.WriteLine(string.Join(", ", row.ItemArray));
}

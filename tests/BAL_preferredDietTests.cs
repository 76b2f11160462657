/*
 * Each fact runs one BAL_preferredDiet method against a fixed parameter object and compares one
 * flattened string of the outcome; xUnit builds a new class instance per fact, so pobj starts
 * fresh each time.
 */
using System.Linq;
using DLL_preferredDiet;
using Xunit;
using static DLL_preferredDiet.BAL_preferredDiet;

public class BAL_preferredDietTests
{
    PAL_preferredDiet pobj = new PAL_preferredDiet { DiseaseId = 1, StudyForID = 1, NutrientIds = "1,3", GroupIds = "2,3", ProcessID = "1,2", type = "diet" };

    void Check(System.Action<PAL_preferredDiet> call, string rows)
    {
        call(pobj);
        // For example "False;1,Fibre" means no exception, an empty message and one row holding 1
        // and Fibre.
        Assert.Equal(rows, pobj.isException + pobj.exceptionMessage + string.Concat(pobj.DS.Tables[0].Select().Select(r => ";" + string.Join(",", r.ItemArray))));
    }

    [Fact] public void NutrientReport() => Check(GetDiseaseNutrientReport, "False;1,Fibre");
    [Fact] public void OilResorce() => Check(GetOilResorce, "False;Olive,1,14;Palm,3,5");
    [Fact] public void FoodGroup() => Check(GetFoodGroup, "False;2,Fruits;3,Dairy");
    [Fact] public void MarkerByProcess() => Check(GetMarkerByProcess, "False;1,HbA1c;2,LDL");
    [Fact] public void FlodiagramData() => Check(GetFlodiagramData, "False;1,Assess;2,Plan");

    /// <summary>
    /// With GroupIds null, the food groups are expected to widen from 2,3 to 1 through 3.
    /// </summary>
    [Fact] public void NullListAndSecondCall() => Check(p => { GetMarkerByProcess(p); p.GroupIds = null; GetFoodGroup(p); }, "False;1,Grains;2,Fruits;3,Dairy");

    [Fact]
    public void UnknownOpCodeIsException()
    {
        pobj.opcode = 9;
        DAL_preferredDiet.returnTable(pobj);
        Assert.Equal("TrueUnknown opCode", pobj.isException + pobj.exceptionMessage);
    }
}

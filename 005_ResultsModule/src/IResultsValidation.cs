/*
 * Declares checks that return a string, one for a calculation record and one for soil data read
 * with a results service.
 */
using GeoSoilDatabase.DB;

namespace ResultsModule
{
    public interface IResultsValidation
    {
        string SnValidation(CalculationDataModel calculationDataModel);
        string A2Validation(IResultsService resultsService, GeoSoilDataModel dataModel);
    }
}

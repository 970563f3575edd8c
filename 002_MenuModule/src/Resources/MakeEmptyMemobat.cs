// Makes EmptyMemobat.dat, the empty project that the menu's New loads: the program's own project
// file (the BinaryFormatter form of ResultsService) of an empty soil profile (the soil editor's one
// empty row), with the default pile and project settings. To make it again, from 002_MenuModule/src:
//   dotnet build && B=bin/Debug/net48
//   mcs -out:$B/MakeEmptyMemobat.exe -r:$B/ResultsModule.dll -r:$B/GeoSoilProfile.dll -r:$B/GeoSoilDatabase.dll Resources/MakeEmptyMemobat.cs
//   mono $B/MakeEmptyMemobat.exe Resources/EmptyMemobat.dat
// (on Windows: csc with the same references, then run the .exe).
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using ResultsModule;

internal static class MakeEmptyMemobat
{
    private static void Main(string[] args)
    {
        var soils = new GeoDataService();
        soils.GetCollection().Add(new GeoSoilDataModel(null));
        using (Stream stream = File.Create(args[0]))
        {
            new BinaryFormatter().Serialize(stream, new ResultsService(soils));
        }
    }
}

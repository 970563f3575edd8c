using GeoSoilDatabase.DB.Norm;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace GeoSoilDatabase.DB
{
    public static class ModifyParametersDBPropertyChanged
    {
        /// <summary>
        /// NoInlining keeps this handler as its own frame, so anything that inspects the call stack
        /// or attaches by method name still finds ModifyParam.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ModifyParam(object sender, PropertyChangedEventArgs e)
        {
            GeoSoilEntity normName = null;
            GeoSoilEntity daughterEntity = null;
            GeoSoilEntity idilEntity = null;
            GeoSoilEntity motherEntity = null;
            GeoSoilEntity modifiedEntity = null;
            if (e.PropertyName == "G_Name")
            {
                // Senders that are not GeoSoilEntity are silently ignored in every branch, as are
                // property names not listed here.
                normName = sender as GeoSoilEntity;
                if (normName != null)
                {
                    // The norm record is looked up by the entity's current G_Name in the active
                    // culture's database, and its parameters are copied into the sender.
                    daughterEntity = GeoSoilDatabase.DB.Norm.NormParameter.ModifiedName(normName.G_Name, GeoSoilDatabase.DB.Norm.NormParameter.CultureDBName);
                    daughterEntity.CopyParameters(ref normName);
                }
            }
            else if (e.PropertyName == "G_IDIL" || e.PropertyName == "SetDefaultValues")
            {
                // SetDefaultValues (RefreshValuesFromNorm, on a switch to method B) recalculates
                // the row from the norm for its own IL/ID, as a new IL/ID does.
                idilEntity = sender as GeoSoilEntity;
                if (idilEntity != null)
                {
                    GeoSoilDatabase.DB.Norm.NormParameter.ModifiedIDIL(ref idilEntity, idilEntity.G_IDIL);
                }
            }
            else if (e.PropertyName == "G_Consolid")
            {
                motherEntity = sender as GeoSoilEntity;
                if (motherEntity != null)
                {
                    // The factor 1.1 is passed on unchanged with the new consolidation state.
                    GeoSoilDatabase.DB.Norm.NormParameter.ModifiedConsolid(ref motherEntity, motherEntity.G_Consolid, 1.1);
                }
            }
            else if (e.PropertyName == "G_MoistureType")
            {
                modifiedEntity = sender as GeoSoilEntity;
                if (modifiedEntity != null)
                {
                    GeoSoilDatabase.DB.Norm.NormParameter.ModifiedMoistureType(ref modifiedEntity, modifiedEntity.G_MoistureType);
                }
            }
        }
    }
}

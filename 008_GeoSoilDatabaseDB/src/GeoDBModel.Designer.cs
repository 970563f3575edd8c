using System;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects.DataClasses;

// Entity classes of the soil database model (GeoDBModel), in the style of CohesiveSoil.Designer.cs.
namespace GeoSoilDatabase.DB
{
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="CharactCohesive")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CharactCohesive : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> SoilID { get { return _SoilID; } set { ReportPropertyChanging("SoilID"); _SoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("SoilID"); } }
        private Nullable<Int64> _SoilID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> StateID { get { return _StateID; } set { ReportPropertyChanging("StateID"); _StateID = StructuralObject.SetValidValue(value); ReportPropertyChanged("StateID"); } }
        private Nullable<Int64> _StateID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> WetDensity { get { return _WetDensity; } set { ReportPropertyChanging("WetDensity"); _WetDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("WetDensity"); } }
        private Nullable<Double> _WetDensity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Moisture { get { return _Moisture; } set { ReportPropertyChanging("Moisture"); _Moisture = StructuralObject.SetValidValue(value); ReportPropertyChanged("Moisture"); } }
        private Nullable<Double> _Moisture;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="CharactNonCohesive")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CharactNonCohesive : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Group { get { return _Group; } set { ReportPropertyChanging("Group"); _Group = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Group"); } }
        private String _Group;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> StateID { get { return _StateID; } set { ReportPropertyChanging("StateID"); _StateID = StructuralObject.SetValidValue(value); ReportPropertyChanged("StateID"); } }
        private Nullable<Int64> _StateID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> MoistureID { get { return _MoistureID; } set { ReportPropertyChanging("MoistureID"); _MoistureID = StructuralObject.SetValidValue(value); ReportPropertyChanged("MoistureID"); } }
        private Nullable<Int64> _MoistureID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> WetDensity { get { return _WetDensity; } set { ReportPropertyChanging("WetDensity"); _WetDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("WetDensity"); } }
        private Nullable<Double> _WetDensity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Moisture { get { return _Moisture; } set { ReportPropertyChanging("Moisture"); _Moisture = StructuralObject.SetValidValue(value); ReportPropertyChanged("Moisture"); } }
        private Nullable<Double> _Moisture;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="CohesiveProperty")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CohesiveProperty : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 TypeID { get { return _TypeID; } set { ReportPropertyChanging("TypeID"); _TypeID = StructuralObject.SetValidValue(value); ReportPropertyChanged("TypeID"); } }
        private Int64 _TypeID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String ConsolidationType { get { return _ConsolidationType; } set { ReportPropertyChanging("ConsolidationType"); _ConsolidationType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("ConsolidationType"); } }
        private String _ConsolidationType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ConsolidationIndex { get { return _ConsolidationIndex; } set { ReportPropertyChanging("ConsolidationIndex"); _ConsolidationIndex = StructuralObject.SetValidValue(value); ReportPropertyChanged("ConsolidationIndex"); } }
        private Nullable<Double> _ConsolidationIndex;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Poisson { get { return _Poisson; } set { ReportPropertyChanging("Poisson"); _Poisson = StructuralObject.SetValidValue(value); ReportPropertyChanged("Poisson"); } }
        private Nullable<Double> _Poisson;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ShearAngleCurveCoefA { get { return _ShearAngleCurveCoefA; } set { ReportPropertyChanging("ShearAngleCurveCoefA"); _ShearAngleCurveCoefA = StructuralObject.SetValidValue(value); ReportPropertyChanged("ShearAngleCurveCoefA"); } }
        private Nullable<Double> _ShearAngleCurveCoefA;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ShearAngleCurveCoefB { get { return _ShearAngleCurveCoefB; } set { ReportPropertyChanging("ShearAngleCurveCoefB"); _ShearAngleCurveCoefB = StructuralObject.SetValidValue(value); ReportPropertyChanged("ShearAngleCurveCoefB"); } }
        private Nullable<Double> _ShearAngleCurveCoefB;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="ConstParam")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class ConstParam : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="DBInfo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DBInfo : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="DataBaseParam")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DataBaseParam : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="GlobalSoilID")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class GlobalSoilID : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> CohesiveSoilID { get { return _CohesiveSoilID; } set { ReportPropertyChanging("CohesiveSoilID"); _CohesiveSoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("CohesiveSoilID"); } }
        private Nullable<Int64> _CohesiveSoilID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> NonCohesiveSoilID { get { return _NonCohesiveSoilID; } set { ReportPropertyChanging("NonCohesiveSoilID"); _NonCohesiveSoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("NonCohesiveSoilID"); } }
        private Nullable<Int64> _NonCohesiveSoilID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> SpecialSoilID { get { return _SpecialSoilID; } set { ReportPropertyChanging("SpecialSoilID"); _SpecialSoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("SpecialSoilID"); } }
        private Nullable<Int64> _SpecialSoilID;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="Grunty")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Grunty : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String G_Symbol { get { return _G_Symbol; } set { ReportPropertyChanging("G_Symbol"); _G_Symbol = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_Symbol"); } }
        private String _G_Symbol;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_CapacityQ { get { return _G_CapacityQ; } set { ReportPropertyChanging("G_CapacityQ"); _G_CapacityQ = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_CapacityQ"); } }
        private Nullable<Double> _G_CapacityQ;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_CapacityT { get { return _G_CapacityT; } set { ReportPropertyChanging("G_CapacityT"); _G_CapacityT = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_CapacityT"); } }
        private Nullable<Double> _G_CapacityT;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String G_CompSoil { get { return _G_CompSoil; } set { ReportPropertyChanging("G_CompSoil"); _G_CompSoil = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_CompSoil"); } }
        private String _G_CompSoil;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_GammaMin { get { return _G_GammaMin; } set { ReportPropertyChanging("G_GammaMin"); _G_GammaMin = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_GammaMin"); } }
        private Nullable<Double> _G_GammaMin;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_GammaMax { get { return _G_GammaMax; } set { ReportPropertyChanging("G_GammaMax"); _G_GammaMax = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_GammaMax"); } }
        private Nullable<Double> _G_GammaMax;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String G_CalcMet { get { return _G_CalcMet; } set { ReportPropertyChanging("G_CalcMet"); _G_CalcMet = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_CalcMet"); } }
        private String _G_CalcMet;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_F { get { return _G_F; } set { ReportPropertyChanging("G_F"); _G_F = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_F"); } }
        private Nullable<Double> _G_F;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_FiU { get { return _G_FiU; } set { ReportPropertyChanging("G_FiU"); _G_FiU = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_FiU"); } }
        private Nullable<Double> _G_FiU;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String G_Type { get { return _G_Type; } set { ReportPropertyChanging("G_Type"); _G_Type = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_Type"); } }
        private String _G_Type;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String G_Name { get { return _G_Name; } set { ReportPropertyChanging("G_Name"); _G_Name = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_Name"); } }
        private String _G_Name;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String G_Consolid { get { return _G_Consolid; } set { ReportPropertyChanging("G_Consolid"); _G_Consolid = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_Consolid"); } }
        private String _G_Consolid;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_NaturalMoisture { get { return _G_NaturalMoisture; } set { ReportPropertyChanging("G_NaturalMoisture"); _G_NaturalMoisture = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_NaturalMoisture"); } }
        private Nullable<Double> _G_NaturalMoisture;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String G_MoistureType { get { return _G_MoistureType; } set { ReportPropertyChanging("G_MoistureType"); _G_MoistureType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_MoistureType"); } }
        private String _G_MoistureType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_IDIL { get { return _G_IDIL; } set { ReportPropertyChanging("G_IDIL"); _G_IDIL = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_IDIL"); } }
        private Nullable<Double> _G_IDIL;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> G_Color { get { return _G_Color; } set { ReportPropertyChanging("G_Color"); _G_Color = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Color"); } }
        private Nullable<Int64> _G_Color;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_Gamma { get { return _G_Gamma; } set { ReportPropertyChanging("G_Gamma"); _G_Gamma = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Gamma"); } }
        private Nullable<Double> _G_Gamma;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_FrictionAngle2 { get { return _G_FrictionAngle2; } set { ReportPropertyChanging("G_FrictionAngle2"); _G_FrictionAngle2 = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_FrictionAngle2"); } }
        private Nullable<Double> _G_FrictionAngle2;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_C { get { return _G_C; } set { ReportPropertyChanging("G_C"); _G_C = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_C"); } }
        private Nullable<Double> _G_C;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_Mi { get { return _G_Mi; } set { ReportPropertyChanging("G_Mi"); _G_Mi = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Mi"); } }
        private Nullable<Double> _G_Mi;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_Ni { get { return _G_Ni; } set { ReportPropertyChanging("G_Ni"); _G_Ni = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Ni"); } }
        private Nullable<Double> _G_Ni;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_Eo { get { return _G_Eo; } set { ReportPropertyChanging("G_Eo"); _G_Eo = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Eo"); } }
        private Nullable<Double> _G_Eo;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_qMax { get { return _G_qMax; } set { ReportPropertyChanging("G_qMax"); _G_qMax = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_qMax"); } }
        private Nullable<Double> _G_qMax;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> G_IsCohesive { get { return _G_IsCohesive; } set { ReportPropertyChanging("G_IsCohesive"); _G_IsCohesive = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_IsCohesive"); } }
        private Nullable<Boolean> _G_IsCohesive;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String G_Group { get { return _G_Group; } set { ReportPropertyChanging("G_Group"); _G_Group = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_Group"); } }
        private String _G_Group;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> G_IsVisible { get { return _G_IsVisible; } set { ReportPropertyChanging("G_IsVisible"); _G_IsVisible = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_IsVisible"); } }
        private Nullable<Boolean> _G_IsVisible;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_GammaS { get { return _G_GammaS; } set { ReportPropertyChanging("G_GammaS"); _G_GammaS = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_GammaS"); } }
        private Nullable<Double> _G_GammaS;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_M { get { return _G_M; } set { ReportPropertyChanging("G_M"); _G_M = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_M"); } }
        private Nullable<Double> _G_M;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_Mo { get { return _G_Mo; } set { ReportPropertyChanging("G_Mo"); _G_Mo = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Mo"); } }
        private Nullable<Double> _G_Mo;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_E { get { return _G_E; } set { ReportPropertyChanging("G_E"); _G_E = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_E"); } }
        private Nullable<Double> _G_E;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_Cu { get { return _G_Cu; } set { ReportPropertyChanging("G_Cu"); _G_Cu = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Cu"); } }
        private Nullable<Double> _G_Cu;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_Zc { get { return _G_Zc; } set { ReportPropertyChanging("G_Zc"); _G_Zc = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Zc"); } }
        private Nullable<Double> _G_Zc;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> G_Cni { get { return _G_Cni; } set { ReportPropertyChanging("G_Cni"); _G_Cni = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Cni"); } }
        private Nullable<Double> _G_Cni;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="MoistureType")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class MoistureType : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 MoistureID { get { return _MoistureID; } set { ReportPropertyChanging("MoistureID"); _MoistureID = StructuralObject.SetValidValue(value); ReportPropertyChanged("MoistureID"); } }
        private Int64 _MoistureID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String MoistureType1 { get { return _MoistureType1; } set { ReportPropertyChanging("MoistureType1"); _MoistureType1 = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("MoistureType1"); } }
        private String _MoistureType1;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="NonCohesiveProperty")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NonCohesiveProperty : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Group { get { return _Group; } set { ReportPropertyChanging("Group"); _Group = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Group"); } }
        private String _Group;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ConsolidationIndex { get { return _ConsolidationIndex; } set { ReportPropertyChanging("ConsolidationIndex"); _ConsolidationIndex = StructuralObject.SetValidValue(value); ReportPropertyChanged("ConsolidationIndex"); } }
        private Nullable<Double> _ConsolidationIndex;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Poisson { get { return _Poisson; } set { ReportPropertyChanging("Poisson"); _Poisson = StructuralObject.SetValidValue(value); ReportPropertyChanged("Poisson"); } }
        private Nullable<Double> _Poisson;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ShearAngleCurveCoefA { get { return _ShearAngleCurveCoefA; } set { ReportPropertyChanging("ShearAngleCurveCoefA"); _ShearAngleCurveCoefA = StructuralObject.SetValidValue(value); ReportPropertyChanged("ShearAngleCurveCoefA"); } }
        private Nullable<Double> _ShearAngleCurveCoefA;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ShearAngleCurveCoefB { get { return _ShearAngleCurveCoefB; } set { ReportPropertyChanging("ShearAngleCurveCoefB"); _ShearAngleCurveCoefB = StructuralObject.SetValidValue(value); ReportPropertyChanged("ShearAngleCurveCoefB"); } }
        private Nullable<Double> _ShearAngleCurveCoefB;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> SoilSolidDensity { get { return _SoilSolidDensity; } set { ReportPropertyChanging("SoilSolidDensity"); _SoilSolidDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("SoilSolidDensity"); } }
        private Nullable<Double> _SoilSolidDensity;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="NonCohesiveSoil")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NonCohesiveSoil : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 SoilID { get { return _SoilID; } set { ReportPropertyChanging("SoilID"); _SoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("SoilID"); } }
        private Int64 _SoilID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String SoilSymbol { get { return _SoilSymbol; } set { ReportPropertyChanging("SoilSymbol"); _SoilSymbol = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("SoilSymbol"); } }
        private String _SoilSymbol;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Group { get { return _Group; } set { ReportPropertyChanging("Group"); _Group = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Group"); } }
        private String _Group;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Type { get { return _Type; } set { ReportPropertyChanging("Type"); _Type = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Type"); } }
        private String _Type;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Consolidation { get { return _Consolidation; } set { ReportPropertyChanging("Consolidation"); _Consolidation = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Consolidation"); } }
        private String _Consolidation;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileEndCapacity100 { get { return _PileEndCapacity100; } set { ReportPropertyChanging("PileEndCapacity100"); _PileEndCapacity100 = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileEndCapacity100"); } }
        private Nullable<Double> _PileEndCapacity100;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileEndCapacity067 { get { return _PileEndCapacity067; } set { ReportPropertyChanging("PileEndCapacity067"); _PileEndCapacity067 = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileEndCapacity067"); } }
        private Nullable<Double> _PileEndCapacity067;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileEndCapacity033 { get { return _PileEndCapacity033; } set { ReportPropertyChanging("PileEndCapacity033"); _PileEndCapacity033 = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileEndCapacity033"); } }
        private Nullable<Double> _PileEndCapacity033;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileEndCapacity020 { get { return _PileEndCapacity020; } set { ReportPropertyChanging("PileEndCapacity020"); _PileEndCapacity020 = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileEndCapacity020"); } }
        private Nullable<Double> _PileEndCapacity020;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileSurfCapacity100 { get { return _PileSurfCapacity100; } set { ReportPropertyChanging("PileSurfCapacity100"); _PileSurfCapacity100 = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileSurfCapacity100"); } }
        private Nullable<Double> _PileSurfCapacity100;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileSurfCapacity067 { get { return _PileSurfCapacity067; } set { ReportPropertyChanging("PileSurfCapacity067"); _PileSurfCapacity067 = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileSurfCapacity067"); } }
        private Nullable<Double> _PileSurfCapacity067;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileSurfCapacity033 { get { return _PileSurfCapacity033; } set { ReportPropertyChanging("PileSurfCapacity033"); _PileSurfCapacity033 = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileSurfCapacity033"); } }
        private Nullable<Double> _PileSurfCapacity033;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileSurfCapacity020 { get { return _PileSurfCapacity020; } set { ReportPropertyChanging("PileSurfCapacity020"); _PileSurfCapacity020 = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileSurfCapacity020"); } }
        private Nullable<Double> _PileSurfCapacity020;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="SoilState")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SoilState : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 StateID { get { return _StateID; } set { ReportPropertyChanging("StateID"); _StateID = StructuralObject.SetValidValue(value); ReportPropertyChanged("StateID"); } }
        private Int64 _StateID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String SoilState1 { get { return _SoilState1; } set { ReportPropertyChanging("SoilState1"); _SoilState1 = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("SoilState1"); } }
        private String _SoilState1;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> IDMin { get { return _IDMin; } set { ReportPropertyChanging("IDMin"); _IDMin = StructuralObject.SetValidValue(value); ReportPropertyChanged("IDMin"); } }
        private Nullable<Double> _IDMin;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> IDMax { get { return _IDMax; } set { ReportPropertyChanging("IDMax"); _IDMax = StructuralObject.SetValidValue(value); ReportPropertyChanged("IDMax"); } }
        private Nullable<Double> _IDMax;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ILMin { get { return _ILMin; } set { ReportPropertyChanging("ILMin"); _ILMin = StructuralObject.SetValidValue(value); ReportPropertyChanged("ILMin"); } }
        private Nullable<Double> _ILMin;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ILMax { get { return _ILMax; } set { ReportPropertyChanging("ILMax"); _ILMax = StructuralObject.SetValidValue(value); ReportPropertyChanged("ILMax"); } }
        private Nullable<Double> _ILMax;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="SpecialSoil")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SpecialSoil : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 SoilID { get { return _SoilID; } set { ReportPropertyChanging("SoilID"); _SoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("SoilID"); } }
        private Int64 _SoilID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Name { get { return _Name; } set { ReportPropertyChanging("Name"); _Name = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Name"); } }
        private String _Name;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Type { get { return _Type; } set { ReportPropertyChanging("Type"); _Type = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Type"); } }
        private String _Type;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String SoilSymbol { get { return _SoilSymbol; } set { ReportPropertyChanging("SoilSymbol"); _SoilSymbol = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("SoilSymbol"); } }
        private String _SoilSymbol;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String SoilState { get { return _SoilState; } set { ReportPropertyChanging("SoilState"); _SoilState = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("SoilState"); } }
        private String _SoilState;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String ConsolidationType { get { return _ConsolidationType; } set { ReportPropertyChanging("ConsolidationType"); _ConsolidationType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("ConsolidationType"); } }
        private String _ConsolidationType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String GeoMethodType { get { return _GeoMethodType; } set { ReportPropertyChanging("GeoMethodType"); _GeoMethodType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("GeoMethodType"); } }
        private String _GeoMethodType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> IL_S_ID { get { return _IL_S_ID; } set { ReportPropertyChanging("IL_S_ID"); _IL_S_ID = StructuralObject.SetValidValue(value); ReportPropertyChanged("IL_S_ID"); } }
        private Nullable<Double> _IL_S_ID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> CohesiveSoil { get { return _CohesiveSoil; } set { ReportPropertyChanging("CohesiveSoil"); _CohesiveSoil = StructuralObject.SetValidValue(value); ReportPropertyChanged("CohesiveSoil"); } }
        private Nullable<Boolean> _CohesiveSoil;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> Active { get { return _Active; } set { ReportPropertyChanging("Active"); _Active = StructuralObject.SetValidValue(value); ReportPropertyChanged("Active"); } }
        private Nullable<Boolean> _Active;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> SoilSolidDensity { get { return _SoilSolidDensity; } set { ReportPropertyChanging("SoilSolidDensity"); _SoilSolidDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("SoilSolidDensity"); } }
        private Nullable<Double> _SoilSolidDensity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> WetDensity { get { return _WetDensity; } set { ReportPropertyChanging("WetDensity"); _WetDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("WetDensity"); } }
        private Nullable<Double> _WetDensity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Moisture { get { return _Moisture; } set { ReportPropertyChanging("Moisture"); _Moisture = StructuralObject.SetValidValue(value); ReportPropertyChanged("Moisture"); } }
        private Nullable<Double> _Moisture;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Poisson { get { return _Poisson; } set { ReportPropertyChanging("Poisson"); _Poisson = StructuralObject.SetValidValue(value); ReportPropertyChanged("Poisson"); } }
        private Nullable<Double> _Poisson;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ConsolidometerModulus { get { return _ConsolidometerModulus; } set { ReportPropertyChanging("ConsolidometerModulus"); _ConsolidometerModulus = StructuralObject.SetValidValue(value); ReportPropertyChanged("ConsolidometerModulus"); } }
        private Nullable<Double> _ConsolidometerModulus;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> InitialConsolidometerModulus { get { return _InitialConsolidometerModulus; } set { ReportPropertyChanging("InitialConsolidometerModulus"); _InitialConsolidometerModulus = StructuralObject.SetValidValue(value); ReportPropertyChanged("InitialConsolidometerModulus"); } }
        private Nullable<Double> _InitialConsolidometerModulus;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ConsolidationIndex { get { return _ConsolidationIndex; } set { ReportPropertyChanging("ConsolidationIndex"); _ConsolidationIndex = StructuralObject.SetValidValue(value); ReportPropertyChanged("ConsolidationIndex"); } }
        private Nullable<Double> _ConsolidationIndex;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Young { get { return _Young; } set { ReportPropertyChanging("Young"); _Young = StructuralObject.SetValidValue(value); ReportPropertyChanged("Young"); } }
        private Nullable<Double> _Young;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> InitialYoung { get { return _InitialYoung; } set { ReportPropertyChanging("InitialYoung"); _InitialYoung = StructuralObject.SetValidValue(value); ReportPropertyChanged("InitialYoung"); } }
        private Nullable<Double> _InitialYoung;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ShearAngle { get { return _ShearAngle; } set { ReportPropertyChanging("ShearAngle"); _ShearAngle = StructuralObject.SetValidValue(value); ReportPropertyChanged("ShearAngle"); } }
        private Nullable<Double> _ShearAngle;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Cohesion { get { return _Cohesion; } set { ReportPropertyChanging("Cohesion"); _Cohesion = StructuralObject.SetValidValue(value); ReportPropertyChanged("Cohesion"); } }
        private Nullable<Double> _Cohesion;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileEndCapacity { get { return _PileEndCapacity; } set { ReportPropertyChanging("PileEndCapacity"); _PileEndCapacity = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileEndCapacity"); } }
        private Nullable<Double> _PileEndCapacity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileSurfCapacity { get { return _PileSurfCapacity; } set { ReportPropertyChanging("PileSurfCapacity"); _PileSurfCapacity = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileSurfCapacity"); } }
        private Nullable<Double> _PileSurfCapacity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> CriticalDepth { get { return _CriticalDepth; } set { ReportPropertyChanging("CriticalDepth"); _CriticalDepth = StructuralObject.SetValidValue(value); ReportPropertyChanged("CriticalDepth"); } }
        private Nullable<Double> _CriticalDepth;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourR { get { return _ColourR; } set { ReportPropertyChanging("ColourR"); _ColourR = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourR"); } }
        private Nullable<Int64> _ColourR;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourG { get { return _ColourG; } set { ReportPropertyChanging("ColourG"); _ColourG = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourG"); } }
        private Nullable<Int64> _ColourG;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourB { get { return _ColourB; } set { ReportPropertyChanging("ColourB"); _ColourB = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourB"); } }
        private Nullable<Int64> _ColourB;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="Unit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Unit : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="UserCohesiveSoil")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UserCohesiveSoil : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> CohSoilID { get { return _CohSoilID; } set { ReportPropertyChanging("CohSoilID"); _CohSoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("CohSoilID"); } }
        private Nullable<Int64> _CohSoilID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Name { get { return _Name; } set { ReportPropertyChanging("Name"); _Name = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Name"); } }
        private String _Name;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> IL { get { return _IL; } set { ReportPropertyChanging("IL"); _IL = StructuralObject.SetValidValue(value); ReportPropertyChanged("IL"); } }
        private Nullable<Double> _IL;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> TypeID { get { return _TypeID; } set { ReportPropertyChanging("TypeID"); _TypeID = StructuralObject.SetValidValue(value); ReportPropertyChanged("TypeID"); } }
        private Nullable<Int64> _TypeID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String ConsolidationType { get { return _ConsolidationType; } set { ReportPropertyChanging("ConsolidationType"); _ConsolidationType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("ConsolidationType"); } }
        private String _ConsolidationType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> Active { get { return _Active; } set { ReportPropertyChanging("Active"); _Active = StructuralObject.SetValidValue(value); ReportPropertyChanged("Active"); } }
        private Nullable<Boolean> _Active;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> CriticalDepth { get { return _CriticalDepth; } set { ReportPropertyChanging("CriticalDepth"); _CriticalDepth = StructuralObject.SetValidValue(value); ReportPropertyChanged("CriticalDepth"); } }
        private Nullable<Double> _CriticalDepth;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourR { get { return _ColourR; } set { ReportPropertyChanging("ColourR"); _ColourR = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourR"); } }
        private Nullable<Int64> _ColourR;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourG { get { return _ColourG; } set { ReportPropertyChanging("ColourG"); _ColourG = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourG"); } }
        private Nullable<Int64> _ColourG;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourB { get { return _ColourB; } set { ReportPropertyChanging("ColourB"); _ColourB = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourB"); } }
        private Nullable<Int64> _ColourB;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="UserNonCohesiveSoil")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UserNonCohesiveSoil : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 RowID { get { return _RowID; } set { ReportPropertyChanging("RowID"); _RowID = StructuralObject.SetValidValue(value); ReportPropertyChanged("RowID"); } }
        private Int64 _RowID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> NonCohSoilID { get { return _NonCohSoilID; } set { ReportPropertyChanging("NonCohSoilID"); _NonCohSoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("NonCohSoilID"); } }
        private Nullable<Int64> _NonCohSoilID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Name { get { return _Name; } set { ReportPropertyChanging("Name"); _Name = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Name"); } }
        private String _Name;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ID { get { return _ID; } set { ReportPropertyChanging("ID"); _ID = StructuralObject.SetValidValue(value); ReportPropertyChanged("ID"); } }
        private Nullable<Double> _ID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> MoistureID { get { return _MoistureID; } set { ReportPropertyChanging("MoistureID"); _MoistureID = StructuralObject.SetValidValue(value); ReportPropertyChanged("MoistureID"); } }
        private Nullable<Int64> _MoistureID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> Active { get { return _Active; } set { ReportPropertyChanging("Active"); _Active = StructuralObject.SetValidValue(value); ReportPropertyChanged("Active"); } }
        private Nullable<Boolean> _Active;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> CriticalDepth { get { return _CriticalDepth; } set { ReportPropertyChanging("CriticalDepth"); _CriticalDepth = StructuralObject.SetValidValue(value); ReportPropertyChanged("CriticalDepth"); } }
        private Nullable<Double> _CriticalDepth;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourR { get { return _ColourR; } set { ReportPropertyChanging("ColourR"); _ColourR = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourR"); } }
        private Nullable<Int64> _ColourR;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourG { get { return _ColourG; } set { ReportPropertyChanging("ColourG"); _ColourG = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourG"); } }
        private Nullable<Int64> _ColourG;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourB { get { return _ColourB; } set { ReportPropertyChanging("ColourB"); _ColourB = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourB"); } }
        private Nullable<Int64> _ColourB;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="UserSoil")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UserSoil : EntityObject, IUserSoil
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 UserSoilID { get { return _UserSoilID; } set { ReportPropertyChanging("UserSoilID"); _UserSoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("UserSoilID"); } }
        private Int64 _UserSoilID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Name { get { return _Name; } set { ReportPropertyChanging("Name"); _Name = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Name"); } }
        private String _Name;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Type { get { return _Type; } set { ReportPropertyChanging("Type"); _Type = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Type"); } }
        private String _Type;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String SoilSymbol { get { return _SoilSymbol; } set { ReportPropertyChanging("SoilSymbol"); _SoilSymbol = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("SoilSymbol"); } }
        private String _SoilSymbol;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String SoilState { get { return _SoilState; } set { ReportPropertyChanging("SoilState"); _SoilState = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("SoilState"); } }
        private String _SoilState;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String ConsolidationType { get { return _ConsolidationType; } set { ReportPropertyChanging("ConsolidationType"); _ConsolidationType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("ConsolidationType"); } }
        private String _ConsolidationType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String GeoMethodType { get { return _GeoMethodType; } set { ReportPropertyChanging("GeoMethodType"); _GeoMethodType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("GeoMethodType"); } }
        private String _GeoMethodType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> IL_S_ID { get { return _IL_S_ID; } set { ReportPropertyChanging("IL_S_ID"); _IL_S_ID = StructuralObject.SetValidValue(value); ReportPropertyChanged("IL_S_ID"); } }
        private Nullable<Double> _IL_S_ID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> CohesiveSoil { get { return _CohesiveSoil; } set { ReportPropertyChanging("CohesiveSoil"); _CohesiveSoil = StructuralObject.SetValidValue(value); ReportPropertyChanged("CohesiveSoil"); } }
        private Nullable<Boolean> _CohesiveSoil;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> Active { get { return _Active; } set { ReportPropertyChanging("Active"); _Active = StructuralObject.SetValidValue(value); ReportPropertyChanged("Active"); } }
        private Nullable<Boolean> _Active;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> SoilSolidDensity { get { return _SoilSolidDensity; } set { ReportPropertyChanging("SoilSolidDensity"); _SoilSolidDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("SoilSolidDensity"); } }
        private Nullable<Double> _SoilSolidDensity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> WetDensity { get { return _WetDensity; } set { ReportPropertyChanging("WetDensity"); _WetDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("WetDensity"); } }
        private Nullable<Double> _WetDensity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Moisture { get { return _Moisture; } set { ReportPropertyChanging("Moisture"); _Moisture = StructuralObject.SetValidValue(value); ReportPropertyChanged("Moisture"); } }
        private Nullable<Double> _Moisture;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Poisson { get { return _Poisson; } set { ReportPropertyChanging("Poisson"); _Poisson = StructuralObject.SetValidValue(value); ReportPropertyChanged("Poisson"); } }
        private Nullable<Double> _Poisson;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ConsolidometerModulus { get { return _ConsolidometerModulus; } set { ReportPropertyChanging("ConsolidometerModulus"); _ConsolidometerModulus = StructuralObject.SetValidValue(value); ReportPropertyChanged("ConsolidometerModulus"); } }
        private Nullable<Double> _ConsolidometerModulus;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> InitialConsolidometerModulus { get { return _InitialConsolidometerModulus; } set { ReportPropertyChanging("InitialConsolidometerModulus"); _InitialConsolidometerModulus = StructuralObject.SetValidValue(value); ReportPropertyChanged("InitialConsolidometerModulus"); } }
        private Nullable<Double> _InitialConsolidometerModulus;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ConsolidationIndex { get { return _ConsolidationIndex; } set { ReportPropertyChanging("ConsolidationIndex"); _ConsolidationIndex = StructuralObject.SetValidValue(value); ReportPropertyChanged("ConsolidationIndex"); } }
        private Nullable<Double> _ConsolidationIndex;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Young { get { return _Young; } set { ReportPropertyChanging("Young"); _Young = StructuralObject.SetValidValue(value); ReportPropertyChanged("Young"); } }
        private Nullable<Double> _Young;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> InitialYoung { get { return _InitialYoung; } set { ReportPropertyChanging("InitialYoung"); _InitialYoung = StructuralObject.SetValidValue(value); ReportPropertyChanged("InitialYoung"); } }
        private Nullable<Double> _InitialYoung;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ShearAngle { get { return _ShearAngle; } set { ReportPropertyChanging("ShearAngle"); _ShearAngle = StructuralObject.SetValidValue(value); ReportPropertyChanged("ShearAngle"); } }
        private Nullable<Double> _ShearAngle;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Cohesion { get { return _Cohesion; } set { ReportPropertyChanging("Cohesion"); _Cohesion = StructuralObject.SetValidValue(value); ReportPropertyChanged("Cohesion"); } }
        private Nullable<Double> _Cohesion;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileEndCapacity { get { return _PileEndCapacity; } set { ReportPropertyChanging("PileEndCapacity"); _PileEndCapacity = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileEndCapacity"); } }
        private Nullable<Double> _PileEndCapacity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileSurfCapacity { get { return _PileSurfCapacity; } set { ReportPropertyChanging("PileSurfCapacity"); _PileSurfCapacity = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileSurfCapacity"); } }
        private Nullable<Double> _PileSurfCapacity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> CriticalDepth { get { return _CriticalDepth; } set { ReportPropertyChanging("CriticalDepth"); _CriticalDepth = StructuralObject.SetValidValue(value); ReportPropertyChanged("CriticalDepth"); } }
        private Nullable<Double> _CriticalDepth;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourR { get { return _ColourR; } set { ReportPropertyChanging("ColourR"); _ColourR = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourR"); } }
        private Nullable<Int64> _ColourR;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourG { get { return _ColourG; } set { ReportPropertyChanging("ColourG"); _ColourG = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourG"); } }
        private Nullable<Int64> _ColourG;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourB { get { return _ColourB; } set { ReportPropertyChanging("ColourB"); _ColourB = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourB"); } }
        private Nullable<Int64> _ColourB;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="UserSoil033")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UserSoil033 : EntityObject, IUserSoil
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 UserSoilID { get { return _UserSoilID; } set { ReportPropertyChanging("UserSoilID"); _UserSoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("UserSoilID"); } }
        private Int64 _UserSoilID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Name { get { return _Name; } set { ReportPropertyChanging("Name"); _Name = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Name"); } }
        private String _Name;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Type { get { return _Type; } set { ReportPropertyChanging("Type"); _Type = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Type"); } }
        private String _Type;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String SoilSymbol { get { return _SoilSymbol; } set { ReportPropertyChanging("SoilSymbol"); _SoilSymbol = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("SoilSymbol"); } }
        private String _SoilSymbol;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String SoilState { get { return _SoilState; } set { ReportPropertyChanging("SoilState"); _SoilState = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("SoilState"); } }
        private String _SoilState;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String ConsolidationType { get { return _ConsolidationType; } set { ReportPropertyChanging("ConsolidationType"); _ConsolidationType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("ConsolidationType"); } }
        private String _ConsolidationType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String GeoMethodType { get { return _GeoMethodType; } set { ReportPropertyChanging("GeoMethodType"); _GeoMethodType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("GeoMethodType"); } }
        private String _GeoMethodType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> IL_S_ID { get { return _IL_S_ID; } set { ReportPropertyChanging("IL_S_ID"); _IL_S_ID = StructuralObject.SetValidValue(value); ReportPropertyChanged("IL_S_ID"); } }
        private Nullable<Double> _IL_S_ID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> CohesiveSoil { get { return _CohesiveSoil; } set { ReportPropertyChanging("CohesiveSoil"); _CohesiveSoil = StructuralObject.SetValidValue(value); ReportPropertyChanged("CohesiveSoil"); } }
        private Nullable<Boolean> _CohesiveSoil;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> Active { get { return _Active; } set { ReportPropertyChanging("Active"); _Active = StructuralObject.SetValidValue(value); ReportPropertyChanged("Active"); } }
        private Nullable<Boolean> _Active;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> SoilSolidDensity { get { return _SoilSolidDensity; } set { ReportPropertyChanging("SoilSolidDensity"); _SoilSolidDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("SoilSolidDensity"); } }
        private Nullable<Double> _SoilSolidDensity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> WetDensity { get { return _WetDensity; } set { ReportPropertyChanging("WetDensity"); _WetDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("WetDensity"); } }
        private Nullable<Double> _WetDensity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Moisture { get { return _Moisture; } set { ReportPropertyChanging("Moisture"); _Moisture = StructuralObject.SetValidValue(value); ReportPropertyChanged("Moisture"); } }
        private Nullable<Double> _Moisture;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Poisson { get { return _Poisson; } set { ReportPropertyChanging("Poisson"); _Poisson = StructuralObject.SetValidValue(value); ReportPropertyChanged("Poisson"); } }
        private Nullable<Double> _Poisson;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ConsolidometerModulus { get { return _ConsolidometerModulus; } set { ReportPropertyChanging("ConsolidometerModulus"); _ConsolidometerModulus = StructuralObject.SetValidValue(value); ReportPropertyChanged("ConsolidometerModulus"); } }
        private Nullable<Double> _ConsolidometerModulus;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> InitialConsolidometerModulus { get { return _InitialConsolidometerModulus; } set { ReportPropertyChanging("InitialConsolidometerModulus"); _InitialConsolidometerModulus = StructuralObject.SetValidValue(value); ReportPropertyChanged("InitialConsolidometerModulus"); } }
        private Nullable<Double> _InitialConsolidometerModulus;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ConsolidationIndex { get { return _ConsolidationIndex; } set { ReportPropertyChanging("ConsolidationIndex"); _ConsolidationIndex = StructuralObject.SetValidValue(value); ReportPropertyChanged("ConsolidationIndex"); } }
        private Nullable<Double> _ConsolidationIndex;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Young { get { return _Young; } set { ReportPropertyChanging("Young"); _Young = StructuralObject.SetValidValue(value); ReportPropertyChanged("Young"); } }
        private Nullable<Double> _Young;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> InitialYoung { get { return _InitialYoung; } set { ReportPropertyChanging("InitialYoung"); _InitialYoung = StructuralObject.SetValidValue(value); ReportPropertyChanged("InitialYoung"); } }
        private Nullable<Double> _InitialYoung;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ShearAngle { get { return _ShearAngle; } set { ReportPropertyChanging("ShearAngle"); _ShearAngle = StructuralObject.SetValidValue(value); ReportPropertyChanged("ShearAngle"); } }
        private Nullable<Double> _ShearAngle;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Cohesion { get { return _Cohesion; } set { ReportPropertyChanging("Cohesion"); _Cohesion = StructuralObject.SetValidValue(value); ReportPropertyChanged("Cohesion"); } }
        private Nullable<Double> _Cohesion;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileEndCapacity { get { return _PileEndCapacity; } set { ReportPropertyChanging("PileEndCapacity"); _PileEndCapacity = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileEndCapacity"); } }
        private Nullable<Double> _PileEndCapacity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileSurfCapacity { get { return _PileSurfCapacity; } set { ReportPropertyChanging("PileSurfCapacity"); _PileSurfCapacity = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileSurfCapacity"); } }
        private Nullable<Double> _PileSurfCapacity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> CriticalDepth { get { return _CriticalDepth; } set { ReportPropertyChanging("CriticalDepth"); _CriticalDepth = StructuralObject.SetValidValue(value); ReportPropertyChanged("CriticalDepth"); } }
        private Nullable<Double> _CriticalDepth;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourR { get { return _ColourR; } set { ReportPropertyChanging("ColourR"); _ColourR = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourR"); } }
        private Nullable<Int64> _ColourR;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourG { get { return _ColourG; } set { ReportPropertyChanging("ColourG"); _ColourG = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourG"); } }
        private Nullable<Int64> _ColourG;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourB { get { return _ColourB; } set { ReportPropertyChanging("ColourB"); _ColourB = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourB"); } }
        private Nullable<Int64> _ColourB;
    }

    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="UserSoil044")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UserSoil044 : EntityObject, IUserSoil
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false), DataMemberAttribute()]
        public Int64 UserSoilID { get { return _UserSoilID; } set { ReportPropertyChanging("UserSoilID"); _UserSoilID = StructuralObject.SetValidValue(value); ReportPropertyChanged("UserSoilID"); } }
        private Int64 _UserSoilID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Name { get { return _Name; } set { ReportPropertyChanging("Name"); _Name = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Name"); } }
        private String _Name;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String Type { get { return _Type; } set { ReportPropertyChanging("Type"); _Type = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("Type"); } }
        private String _Type;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String SoilSymbol { get { return _SoilSymbol; } set { ReportPropertyChanging("SoilSymbol"); _SoilSymbol = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("SoilSymbol"); } }
        private String _SoilSymbol;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String SoilState { get { return _SoilState; } set { ReportPropertyChanging("SoilState"); _SoilState = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("SoilState"); } }
        private String _SoilState;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String ConsolidationType { get { return _ConsolidationType; } set { ReportPropertyChanging("ConsolidationType"); _ConsolidationType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("ConsolidationType"); } }
        private String _ConsolidationType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public String GeoMethodType { get { return _GeoMethodType; } set { ReportPropertyChanging("GeoMethodType"); _GeoMethodType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("GeoMethodType"); } }
        private String _GeoMethodType;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> IL_S_ID { get { return _IL_S_ID; } set { ReportPropertyChanging("IL_S_ID"); _IL_S_ID = StructuralObject.SetValidValue(value); ReportPropertyChanged("IL_S_ID"); } }
        private Nullable<Double> _IL_S_ID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> CohesiveSoil { get { return _CohesiveSoil; } set { ReportPropertyChanging("CohesiveSoil"); _CohesiveSoil = StructuralObject.SetValidValue(value); ReportPropertyChanged("CohesiveSoil"); } }
        private Nullable<Boolean> _CohesiveSoil;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Boolean> Active { get { return _Active; } set { ReportPropertyChanging("Active"); _Active = StructuralObject.SetValidValue(value); ReportPropertyChanged("Active"); } }
        private Nullable<Boolean> _Active;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> SoilSolidDensity { get { return _SoilSolidDensity; } set { ReportPropertyChanging("SoilSolidDensity"); _SoilSolidDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("SoilSolidDensity"); } }
        private Nullable<Double> _SoilSolidDensity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> WetDensity { get { return _WetDensity; } set { ReportPropertyChanging("WetDensity"); _WetDensity = StructuralObject.SetValidValue(value); ReportPropertyChanged("WetDensity"); } }
        private Nullable<Double> _WetDensity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Moisture { get { return _Moisture; } set { ReportPropertyChanging("Moisture"); _Moisture = StructuralObject.SetValidValue(value); ReportPropertyChanged("Moisture"); } }
        private Nullable<Double> _Moisture;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Poisson { get { return _Poisson; } set { ReportPropertyChanging("Poisson"); _Poisson = StructuralObject.SetValidValue(value); ReportPropertyChanged("Poisson"); } }
        private Nullable<Double> _Poisson;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ConsolidometerModulus { get { return _ConsolidometerModulus; } set { ReportPropertyChanging("ConsolidometerModulus"); _ConsolidometerModulus = StructuralObject.SetValidValue(value); ReportPropertyChanged("ConsolidometerModulus"); } }
        private Nullable<Double> _ConsolidometerModulus;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> InitialConsolidometerModulus { get { return _InitialConsolidometerModulus; } set { ReportPropertyChanging("InitialConsolidometerModulus"); _InitialConsolidometerModulus = StructuralObject.SetValidValue(value); ReportPropertyChanged("InitialConsolidometerModulus"); } }
        private Nullable<Double> _InitialConsolidometerModulus;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ConsolidationIndex { get { return _ConsolidationIndex; } set { ReportPropertyChanging("ConsolidationIndex"); _ConsolidationIndex = StructuralObject.SetValidValue(value); ReportPropertyChanged("ConsolidationIndex"); } }
        private Nullable<Double> _ConsolidationIndex;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Young { get { return _Young; } set { ReportPropertyChanging("Young"); _Young = StructuralObject.SetValidValue(value); ReportPropertyChanged("Young"); } }
        private Nullable<Double> _Young;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> InitialYoung { get { return _InitialYoung; } set { ReportPropertyChanging("InitialYoung"); _InitialYoung = StructuralObject.SetValidValue(value); ReportPropertyChanged("InitialYoung"); } }
        private Nullable<Double> _InitialYoung;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> ShearAngle { get { return _ShearAngle; } set { ReportPropertyChanging("ShearAngle"); _ShearAngle = StructuralObject.SetValidValue(value); ReportPropertyChanged("ShearAngle"); } }
        private Nullable<Double> _ShearAngle;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> Cohesion { get { return _Cohesion; } set { ReportPropertyChanging("Cohesion"); _Cohesion = StructuralObject.SetValidValue(value); ReportPropertyChanged("Cohesion"); } }
        private Nullable<Double> _Cohesion;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileEndCapacity { get { return _PileEndCapacity; } set { ReportPropertyChanging("PileEndCapacity"); _PileEndCapacity = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileEndCapacity"); } }
        private Nullable<Double> _PileEndCapacity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> PileSurfCapacity { get { return _PileSurfCapacity; } set { ReportPropertyChanging("PileSurfCapacity"); _PileSurfCapacity = StructuralObject.SetValidValue(value); ReportPropertyChanged("PileSurfCapacity"); } }
        private Nullable<Double> _PileSurfCapacity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Double> CriticalDepth { get { return _CriticalDepth; } set { ReportPropertyChanging("CriticalDepth"); _CriticalDepth = StructuralObject.SetValidValue(value); ReportPropertyChanged("CriticalDepth"); } }
        private Nullable<Double> _CriticalDepth;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourR { get { return _ColourR; } set { ReportPropertyChanging("ColourR"); _ColourR = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourR"); } }
        private Nullable<Int64> _ColourR;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourG { get { return _ColourG; } set { ReportPropertyChanging("ColourG"); _ColourG = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourG"); } }
        private Nullable<Int64> _ColourG;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true), DataMemberAttribute()]
        public Nullable<Int64> ColourB { get { return _ColourB; } set { ReportPropertyChanging("ColourB"); _ColourB = StructuralObject.SetValidValue(value); ReportPropertyChanged("ColourB"); } }
        private Nullable<Int64> _ColourB;
    }

}

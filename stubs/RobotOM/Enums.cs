// Stand-in for the enumerations of the Robot structural-analysis host's COM interface (RobotOM):
// only the values the program names. Where the program switches on raw numbers (section shapes)
// or the type library fixes them (label types), the numbers are the type library's.
namespace RobotOM
{
    public enum IRobotProjectType { I_PT_FRAME_2D }

    public enum IRobotLanguage { I_L_WORK, I_L_PRINTOUT, I_L_REGIONAL }

    public enum IRobotDirectory { I_D_MAIN }

    public enum IRobotDirectoryExtension { I_DE_USER_CONF }

    public enum IRobotWindowState { I_WS_MINIMIZE }

    public enum IRobotObjectType
    {
        I_OT_NODE, I_OT_BAR, I_OT_CASE, I_OT_FAMILY, I_OT_GEOMETRY, I_OT_FINITE_ELEMENT, I_OT_OBJECT, I_OT_PANEL,
        I_OT_UNDEFINED, I_OT_VOLUME
    }

    public enum IRobotObjectStructuralType { I_OST_BEAM, I_OST_COLUMN }

    public enum IRobotLabelType { I_LT_NODE_SUPPORT = 0, I_LT_BAR_SECTION = 1 }

    public enum IRobotTranslateOptions { I_TO_COPY }

    public enum IRobotUnitType
    {
        I_UT_STRUCTURE_DIMENSION, I_UT_SECTION_DIMENSION, I_UT_SECTION_PROPERTIES, I_UT_FORCE, I_UT_MOMENT, I_UT_STRESS,
        I_UT_DISPLACEMENT, I_UT_ANGLE_ROTATION_DATA, I_UT_WEIGHT, I_UT_MASS
    }

    public enum IRobotBarSectionShapeType { I_BSST_CONCR_COL_C = -103, I_BSST_USER_RECT = 92 }

    public enum IRobotBarSectionDataValue { I_BSDV_AX, I_BSDV_IY, I_BSDV_IZ, I_BSDV_D, I_BSDV_TW, I_BSDV_BF }

    public enum IRobotBarSectionConcreteDataValue { I_BSCDV_COL_DE, I_BSCDV_COL_B, I_BSCDV_COL_H }

    public enum IRobotBarSectionNonstdDataValue { I_BSNDV_BOX_H = 0, I_BSNDV_BOX_B = 1 }
}

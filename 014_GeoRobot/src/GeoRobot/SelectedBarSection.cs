/*
 * Reads the section label attached to a Robot bar and turns it into a RobotGeoSection value that
 * holds roundness, width, height, thickness, area, two second moments and the shape type name.
 * When a label exists, GetParameters always fills the area and moments. It then chooses where the
 * dimensions come from by the number of non-standard parts and by the numeric shape code, and
 * codes not listed leave the dimensions at zero. The struct offers a pile-calculation validity
 * check, a dimension-only equality test and a text form.
 */
using System;
using RobotOM;

namespace GeoRobot
{
    public static class SelectedBarSection
    {
        /// <summary>
        /// With no section label on the bar this returns a default section (not round, all numbers
        /// zero, null shape name), so check the result with IsCorrectSectionForCalculationPile
        /// before using it.
        /// </summary>
        public static RobotGeoSection GetParameters(IRobotBar bar)
        {
            RobotGeoSection section = new RobotGeoSection();
            RobotLabel label = bar.GetLabel(IRobotLabelType.I_LT_BAR_SECTION) as RobotLabel;
            if(label != null)
            {
                RobotBarSectionData section1 = label.Data as RobotBarSectionData;
                // The enum is cast to int so the switches below can match raw shape codes,
                // including the negative ones.
                int shapeIndex = (int)section1.ShapeType;
                // Area and moments are read before the shape branches, so they are set even when
                // no case matches or the section has more than one non-standard part.
                section.Area = section1.GetValue(IRobotBarSectionDataValue.I_BSDV_AX);
                // Ix takes the value labelled IZ and Iy the value labelled IY.
                section.Ix = section1.GetValue(IRobotBarSectionDataValue.I_BSDV_IZ);
                section.Iy = section1.GetValue(IRobotBarSectionDataValue.I_BSDV_IY);
                // With no non-standard parts the dimensions come from the standard or concrete
                // data, and with exactly one they come from that part; any larger count leaves
                // them at zero.
                if (section1.NonstdCount == 0)
                {
                    switch (shapeIndex)
                    {
                        case -103:
                            // For this code the diameter from the concrete data fills both width
                            // and height, so a round section carries equal sides.
                            double dia = section1.Concrete.GetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_DE);
                            section.IsRound = true;
                            section.Width = dia;
                            section.Height = dia;
                            section.Thickness = 0.0;
                            section.ShapeType = section1.ShapeType.ToString();
                            break;
                        case -108:
                            section.IsRound = false;
                            section.Width = section1.Concrete.GetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_B);
                            section.Height = section1.Concrete.GetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_H);
                            section.Thickness = 0.0;
                            section.ShapeType = section1.ShapeType.ToString();
                            break;
                        case 36:
                            section.IsRound = true;
                            section.Width = section1.GetValue(IRobotBarSectionDataValue.I_BSDV_D);
                            // Height mirrors width so that round sections have equal sides, as in
                            // the other round cases.
                            section.Height = section.Width;
                            section.Thickness = section1.GetValue(IRobotBarSectionDataValue.I_BSDV_TW);
                            section.ShapeType = section1.ShapeType.ToString();
                            break;
                        case 41:
                            section.IsRound = false;
                            section.Width = section1.GetValue(IRobotBarSectionDataValue.I_BSDV_BF);
                            section.Height = section1.GetValue(IRobotBarSectionDataValue.I_BSDV_D);
                            section.Thickness = 0.0;
                            section.ShapeType = section1.ShapeType.ToString();
                            break;
                    }
                }
                else if (section1.NonstdCount == 1)
                {
                    // Non-standard parts are indexed from 1, so GetNonstd(1) fetches the only
                    // part.
                    RobotBarSectionNonstdData robotBarSectionNonstd = section1.GetNonstd(1);
                    switch (shapeIndex)
                    {
                        case 41:
                        case 92:
                        case 100:
                        case 101:
                            section.IsRound = false;
                            // Width is read from the BOX_H value and height from the BOX_B value.
                            section.Width = robotBarSectionNonstd.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_H);
                            section.Height = robotBarSectionNonstd.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_B);
                            section.Thickness = 0.0;
                            section.ShapeType = section1.ShapeType.ToString();
                            // A zero second dimension is treated as round: BOX_H 0.5 with BOX_B 0
                            // ends as a round section with width and height both 0.5.
                            if (section.Height == 0)
                            {
                                section.IsRound = true;
                                section.Height = section.Width;
                            }
                            break;
                        case 93:
                            section.IsRound = true;
                            section.Width = robotBarSectionNonstd.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_H);
                            section.Height = section.Width;
                            // Here BOX_B supplies the wall thickness instead of a height.
                            section.Thickness = robotBarSectionNonstd.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_B);
                            section.ShapeType = section1.ShapeType.ToString();
                            break;
                    }
                }
            }

            return section;
        }


    }

    /// <summary>
    /// Serializable lets standard .NET serializers save or send the value; its fields are plain
    /// values and one string.
    /// </summary>
    [Serializable]
    public struct RobotGeoSection
    {
        private bool isRound;
        private double width;
        private double height;
        private double thickness;
        private double area;
        private double iX;
        private double iY;
        private string shapeType;

        /// <summary>
        /// Area, Ix and Iy start at zero here and can be set afterward through their properties.
        /// </summary>
        public RobotGeoSection(bool isRound, double width, double height, double thickness, string shapeType)
        {
        this.isRound = isRound;
        this.width = width;
        this.height = height;
        this.thickness = thickness;
        this.shapeType = shapeType;
        
            this.area = 0;
            this.iX = 0;
            this.iY = 0;
        }
        public bool IsRound
        {
            get { return isRound; }
            set { isRound = value; }
        }
        public double Width
        {
            get { return width; }
            set { width = value; }
        }
        public double Height
        {
            get { return height; }
            set { height = value; }
        }
        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }
        public double Area
        {
            get { return area; }
            set { area = value; }
        }
        public double Ix
        {
            get { return iX; }
            set { iX = value; }
        }
        public double Iy
        {
            get { return iY; }
            set { iY = value; }
        }
        public string ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }

        /// <summary>
        /// Round sections pass when width is positive, and others need both width and height
        /// positive. The default value returned for a bar without a label fails because its width
        /// is 0.
        /// </summary>
        public bool IsCorrectSectionForCalculationPile()
        {
            bool ok = false;
            switch (isRound)
            {
                case true:
                {
                    if (width > 0)
                        { ok = true; break; }
                        else { ok = false; break; }
                }
                case false:
                {
                    if (width > 0 && height > 0)
                        { ok = true; break; }
                        else { ok = false; break; }
                }

            }
            return ok;
        }

        /// <summary>
        /// Only roundness, height, width and thickness are compared, with exact double equality.
        /// Area, moments and shape name are ignored, so two sections with different shape types but
        /// equal sizes count as identical.
        /// </summary>
        public bool IsIdentical(RobotGeoSection section)
        {
            bool a = false;
            if (IsRound == section.IsRound && Height == section.Height && Width == section.Width && Thickness == section.Thickness)
                { a = true; }
                else { a = false; }
            return a;
        }

        /// <summary>
        /// Area and moments are left out of the text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("IsRound {0} width {1} height {2} thickness {3}, shapeType {4}", IsRound, Width, Height, Thickness, ShapeType);
        }
    }
}

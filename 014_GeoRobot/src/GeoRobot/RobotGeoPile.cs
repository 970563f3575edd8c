/*
 * Models a pile as a straight segment between two nodes with a cross section, a selection flag and
 * four result values R11 to R22. Top and bottom ends are picked by comparing Z. The direction
 * vector is oriented so that it points upward. Being a struct, the pile is copied on assignment,
 * so the setter of IsSelectedForCalculation and writes to the R fields affect only the copy they
 * are made on.
 */
using System;
using System.Runtime.CompilerServices;

namespace GeoRobot
{
  public struct RobotGeoPile
  {
    /// <summary>
    /// These fields are public and writable. Both constructors zero them, and within this type they
    /// are read only by ToString.
    /// </summary>
    public double R11;
    public double R12;
    public double R21;
    public double R22;
    private int id;
    private bool isSelectedForCalculation;
    private RobotGeoNode firstNode;
    private RobotGeoNode secondNode;
    private RobotGeoSection crossSection;

    /// <summary>
    /// The isEmpty argument is ignored. The result has id -1, two empty nodes (id -1 at the origin)
    /// and a default section.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public RobotGeoPile(bool isEmpty)
    {
      this.id = -1;
      this.firstNode = new RobotGeoNode(true);
      this.secondNode = new RobotGeoNode(true);
      this.crossSection = default(RobotGeoSection);
      this.isSelectedForCalculation = false;
      this.R22 = 0.0;
      this.R21 = 0.0;
      this.R12 = 0.0;
      this.R11 = 0.0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RobotGeoPile(int id, RobotGeoNode firstNode, RobotGeoNode secondNode, RobotGeoSection crossSection)
    {
      this.id = id;
      this.firstNode = firstNode;
      this.secondNode = secondNode;
      this.crossSection = crossSection;
      this.isSelectedForCalculation = false;
      this.R22 = 0.0;
      this.R21 = 0.0;
      this.R12 = 0.0;
      this.R11 = 0.0;
    }

    public int Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.id;
      }
    }

    public bool IsSelectedForCalculation
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.isSelectedForCalculation;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.isSelectedForCalculation = value;
      }
    }

    public RobotGeoNode FirstNode
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.firstNode;
      }
    }

    public RobotGeoNode SecondNode
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.secondNode;
      }
    }

    public RobotGeoSection CrossSection
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.crossSection;
      }
    }

    public RobotGeoNode GetTopNode
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // On equal Z this returns FirstNode, and so does GetBottomNode, so a horizontal pile
        // reports the same node as both top and bottom.
        if (this.firstNode.Z >= this.secondNode.Z)
          return this.FirstNode;
        return this.SecondNode;
      }
    }

    public RobotGeoNode GetBottomNode
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        if (this.firstNode.Z <= this.secondNode.Z)
          return this.FirstNode;
        return this.SecondNode;
      }
    }

    public RobotGeoNode GetDirectionVector
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // The vector is second minus first, negated when the second node lies lower, so its Z ends
        // up non-negative. For example, first (0,0,5) and second (1,0,2) give (1,0,-3), which
        // becomes (-1,0,3).
        RobotGeoNode robotGeoNode = new RobotGeoNode(-1, this.secondNode.X - this.firstNode.X, this.secondNode.Y - this.firstNode.Y, this.secondNode.Z - this.firstNode.Z);
        if (this.secondNode.Z < this.firstNode.Z)
          robotGeoNode.Negative();
        return robotGeoNode;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public double Length()
    {
      double dx = this.secondNode.X - this.firstNode.X;
      double dy = this.secondNode.Y - this.firstNode.Y;
      double dz = this.secondNode.Z - this.firstNode.Z;
      // Math.Abs keeps the returned length from being negative, whatever RobotGeoVector3D.Length
      // yields.
      return Math.Abs(new RobotGeoVector3D(dx, dy, dz).Length());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public double VerticalLength()
    {
      // Only the Z difference counts here, so a horizontal pile gives 0. For example, Z values 5
      // and 2 give 3.
      return Math.Abs(this.secondNode.Z - this.firstNode.Z);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      // The text is built in three steps from StringTable formats. First comes a header with the
      // id, both node ids and Length. Second, it is wrapped with the full node and section texts.
      // Third, the R values are appended, each with its own number format. The arguments go in the
      // order R21, R22, R11, R12.
      string str1 = string.Format(StringTable.Get(3586), this.id, this.firstNode.Id.ToString(), this.secondNode.Id.ToString(), this.Length());
      string str2 = string.Format(StringTable.Get(3672), str1, this.firstNode.ToString(), this.secondNode.ToString(), this.crossSection.ToString());
      return str2 + string.Format(StringTable.Get(3716), this.R21.ToString(StringTable.Get(3832)), this.R22.ToString(StringTable.Get(3840)), this.R11.ToString(StringTable.Get(3848)), this.R12.ToString(StringTable.Get(3856)));
    }
  }
}

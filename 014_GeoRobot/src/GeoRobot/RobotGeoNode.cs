/*
 * Holds one point in 3D space with an integer id, as an immutable-looking value type whose only
 * mutator is Negative. The bool constructor makes an "empty" node with id -1 at the origin, and
 * piles use it for unset ends.
 */
using System.Runtime.CompilerServices;

namespace GeoRobot
{
  public struct RobotGeoNode
  {
    
    private int id;
    private double x;
    private double y;
    private double z;

    /// <summary>
    /// The isEmpty argument is ignored, so true and false both give id -1 at (0, 0, 0).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public RobotGeoNode(bool isEmpty)
    {
      this.id = -1;
      this.x = 0.0;
      this.y = 0.0;
      this.z = 0.0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RobotGeoNode(int id, double x, double y, double z)
    {
      this.id = id;
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public int Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.id;
      }
    }

    public double X
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.x;
      }
    }

    public double Y
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.y;
      }
    }

    public double Z
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.z;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      // The format text is looked up in StringTable by index, and id, X, Y and Z fill its
      // placeholders in that order.
      return string.Format(StringTable.Get(3508), this.id, this.x, this.y, this.z);
    }

    /// <summary>
    /// This flips the sign of all three coordinates in place. Because this is a struct, calling it
    /// on a copy, such as one returned by a property, changes only that copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Negative()
    {
      this.x = -this.x;
      this.y = -this.y;
      this.z = -this.z;
    }
  }
}

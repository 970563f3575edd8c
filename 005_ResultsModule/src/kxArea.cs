/// <summary>
/// Plocha příslušná podpoře
/// </summary>
public struct kxArea
{
    /// <summary>
    /// Složka stiffness matice
    /// </summary>
    double kxxArea;

    /// <summary>
    /// Složka stiffness matice
    /// </summary>
    double kxyArea;

    /// <summary>
    /// Složka stiffness matice
    /// </summary>
    public double kxx { get { return kxxArea; } }

    /// <summary>
    /// Složka stiffness matice
    /// </summary>
    public double kxy { get { return kxyArea; } }

    /// <summary>
    /// Holds both stiffness integrals for one support; default(kxArea) gives zeros and is used when
    /// no layer holds the support's range.
    /// </summary>
    public kxArea(double kxx, double kxy)
    {
        kxxArea = kxx;
        kxyArea = kxy;
    }
}

/*
 * Exposes the name of the units changed last, with change notification.
 */
using System.ComponentModel;

namespace ResultsModule
{
    public interface IUnitService : INotifyPropertyChanged
    {
        string UnitsNameLastChanged { get; set; }
    }
}

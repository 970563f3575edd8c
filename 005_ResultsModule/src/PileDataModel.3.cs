using System;
using System.ComponentModel;
using GeoCommonUtils.Enum;
using ResultsModule.Resource;

namespace ResultsModule
{
    public partial class PileDataModel : INotifyPropertyChanged, IDisposable, GeoCommonUtils.ControlUpdate.IControlUpdate
    {
        /// <summary>
        /// 選択項目のコピーです。
        /// </summary>
        /// <param name="model">コピー元</param>
        public void CopySelected(PileDataModel model)
        {
            // Handlers are detached and kept so the many assignments below raise no
            // PropertyChanged; without this each setter would notify listeners mid-copy with a
            // half-copied state.
            Delegate[] handlers = FCLDKFBIIDGBCKOMMEKIMMFKJFALBIAKCMIA != null ? FCLDKFBIIDGBCKOMMEKIMMFKJFALBIAKCMIA.GetInvocationList() : new Delegate[0];
            foreach (PropertyChangedEventHandler handler in handlers)
                PropertyChanged -= handler;

            // The type and technology are copied as is. The members of the other product's
            // copy (method, bell, pile kind, job and the twenty parameters) have no place here.
            this.CurrentType = model.CurrentType;
            this.TypeName = model.TypeName;
            this.CurrentTechnologie = model.CurrentTechnologie;
            this.CurrentTechnologyOfRealizationName = model.CurrentTechnologyOfRealizationName;

            this.M = model.M;
            this.R11 = model.R11;
            this.R12 = model.R12;
            this.R21 = model.R21;
            this.R22 = model.R22;

            // Reattaches exactly the handlers detached above. No try/finally guards the copy, so
            // an exception in any setter leaves this object with no PropertyChanged subscribers.
            foreach (PropertyChangedEventHandler handler in handlers)
                PropertyChanged += handler;
        }
    }
}

using System;
using GeoRobot;
using GeoCommonUtils;
using System.Windows;
using GeoSoilDatabase;
using GeoSoilProfile;
using System.ComponentModel;

using GeoCommonUtils.Enum;
using GeoCommonUtils.ControlUpdate;

namespace ResultsModule
{
    /// <summary>
    /// <para>Оболочка над данными для свайного фундамента</para>
    /// </summary> 
    public partial class PileDataModel : INotifyPropertyChanged, IDisposable, IControlUpdate
    {

        // Контроль законченности перестроения от свойств
        public void ControlUpdate()
        {
            // The flag is raised before any notification, so every handler for the property names
            // below runs while IsLayoutUpdating is true.
            IsLayoutUpdating = true;

            // Заполнение поля формулы
            OnPropertyChanged("FormulaString");

            // Заполнение SupportsDist_A
            OnPropertyChanged("SupportsDist_A");

            // Лишние строки таблицы лент
            OnPropertyChanged("TextAboutInterval");

            // Лишние строки таблицы столбцов
            OnPropertyChanged("TextAboutColumn");

            // Числовые результаты
            OnPropertyChanged("I_10_Title");

            // Графические результаты
            OnPropertyChanged("PngText");

            // Графические результаты, текстовая информация
            OnPropertyChanged("Picture");
            OnPropertyChanged("Box");

            // Определим что Изменилось
            OnPropertyChanged("IsСontinuousLine_Text");
            OnPropertyChanged("IsСontinuousLine_Details");
            OnPropertyChanged("IsСontinuousLine");
            OnPropertyChanged("IsMayTiltStatus");
            OnPropertyChanged("IsRibbon");

            OnPropertyChanged("Text");
            OnPropertyChanged("Text_I_32");            
            OnPropertyChanged("Typical");
            OnPropertyChanged("Text_I_32_Text");
            OnPropertyChanged("Text_I_32_Itog");
            OnPropertyChanged("Text_I_32_Formula");
            OnPropertyChanged("Typical");

            OnPropertyChanged("NT2");  // 2*h0
            OnPropertyChanged("NN1");  // n1*h0
            OnPropertyChanged("NT");   // n*h0

            OnPropertyChanged("N3"); // n3*h0

            // UpdateN runs only after all the notifications above, so handlers for those names
            // have already read their values before it recalculates.
            UpdateN();

            // The flag is cleared only after UpdateN, so the rebuild counts as finished only once
            // the new count exists.
            IsLayoutUpdating = false;

            // These two are raised after the flag is cleared, so their handlers see
            // IsLayoutUpdating false and the value left by UpdateN.
            OnPropertyChanged("NumberOfPilesSelected");
            OnPropertyChanged("N");
        }


        /// <summary>
        /// <para>Освобождение ресурсов</para>
        /// </summary>
        public void Dispose()
        {
        }

    }  // class PileDataModel

}  // namespace ResultsModule

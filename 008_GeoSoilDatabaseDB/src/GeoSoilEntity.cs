/*
 * Holds the parameters of one soil layer as a plain data object. Its public properties wrap
 * private backing fields and report some of their changes through INotifyPropertyChanged. Every
 * setter compares the incoming value with the stored one and writes only when they differ, and
 * only some setters then call NotifyPropertyChanged. Clone builds a separate instance holding
 * every value, while CopyParameters pushes values into an existing instance through its setters so
 * that instance's listeners hear about the changes. The class is marked serializable, but the
 * event is excluded so subscribers are not written out with the data.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// Binary serialization writes every instance field except the event's backing field, which is
    /// excluded below. After deserialization PropertyChanged is null until something subscribes
    /// again.
    /// </summary>
    [Serializable()]
    public class GeoSoilEntity : INotifyPropertyChanged
    {
        /// <summary>
        /// The field: target applies NonSerialized to the compiler-generated delegate field behind
        /// the event, so listener objects are not pulled into a serialized graph.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        #region Основные данные наслоения грунта

        /// <summary>
        /// Returns a new instance carrying all 35 backing values. Strings are copied by reference,
        /// which is harmless because strings are immutable. Every other field is a value type, so
        /// the copy shares no mutable state with the source and later edits to either object leave
        /// the other unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoSoilEntity Clone()
        {
            // The constructor runs first and sets its defaults, for example G_CapacityQ = -1.0.
            // The source's values then go through the new object's setters and replace those
            // defaults. It has no subscribers yet, so the notifying setters raise events that
            // nobody receives.
            var n = new GeoSoilEntity();
            // G_IsVisible is copied even though its setter never notifies, so a clone starts with
            // the same visibility as its source.
            n.G_IsVisible = g_IsVisible;
            n.G_GammaS = g_GammaS;
            n.G_NaturalMoisture = g_NaturalMoisture;
            n.G_M = g_M;
            n.G_Mo = g_Mo;
            n.G_E = g_E;
            n.G_FiU = g_FiU;
            n.G_Symbol = g_Symbol;
            n.G_CapacityQ = g_CapacityQ;
            n.G_CapacityT = g_CapacityT;
            n.G_CompSoil = g_CompSoil;
            n.G_GammaMin = g_GammaMin;
            n.G_GammaMax = g_GammaMax;
            n.G_CalcMet = g_CalcMet;
            n.G_F = g_F;
            n.G_Type = g_Type;
            n.G_Name = g_Name;
            n.G_Consolid = g_Consolid;
            n.G_MoistureType = g_MoistureType;
            n.G_IDIL = g_IDIL;
            n.G_Color = g_Color;

            n.G_GammaD = g_GammaD;
            n.G_FrictionAngle2 = g_FrictionAngle2;
            n.G_C = g_C;
            n.G_Cu = g_Cu;
            n.G_Mi = g_Mi;
            n.G_Ni = g_Ni;
            n.G_Eo = g_Eo;
            n.G_Beta = g_Beta;
            n.G_qMax = g_qMax;
            n.G_IsCohesive = g_IsCohesive;
            n.G_Group = g_Group;
            n.G_Zc = g_Zc;
            n.G_DatabaseInfo = g_DatabaseInfo;
            n.G_DatabaseName = g_DatabaseName;
            return n;
        }

        /// <summary>
        /// Writes this instance's values into an existing target through the target's setters.
        /// Subscribers on n receive PropertyChanged only for notifying properties whose values
        /// actually differ; equal values pass silently. n is never reassigned, so ref only forces
        /// callers to pass an assignable variable. Passing null throws NullReferenceException at
        /// the first assignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyParameters( ref GeoSoilEntity n )
        {
            
            
            // The assignment order differs from Clone. No setter reads another property, so the
            // order changes only the sequence in which n's listeners get events, not the resulting
            // values.
            n.G_IsCohesive = g_IsCohesive;
            n.G_Color = g_Color;
            n.G_Group = g_Group;
            n.G_Zc= g_Zc;
            n.G_Type = g_Type;
            n.G_Name = g_Name;
            n.G_MoistureType = g_MoistureType;
            n.G_CapacityQ= g_CapacityQ;
            n.G_CapacityT = g_CapacityT;
            n.G_CompSoil = g_CompSoil;
            n.G_GammaD = g_GammaD;
            n.G_GammaMin = g_GammaMin;
            n.G_GammaMax= g_GammaMax;
            n.G_GammaS = g_GammaS;
            n.G_NaturalMoisture = g_NaturalMoisture;
            n.G_M = g_M;
            n.G_Mo = g_Mo;

            n.G_E = g_E;
            n.G_FiU = g_FiU;
            n.G_Symbol = g_Symbol; 
            // Visibility travels with the other parameters, so the target's row takes on the
            // source's visibility without any event being raised for it.
            n.G_IsVisible = g_IsVisible;
            n.G_F = g_F;
            n.G_Consolid = g_Consolid;
            n.G_IDIL = g_IDIL;
            n.G_FrictionAngle2 = g_FrictionAngle2;
            n.G_C = g_C;
            n.G_Cu = g_Cu;
            n.G_Mi = g_Mi;
            n.G_Ni = g_Ni;
            n.G_Eo = g_Eo;
            n.G_Beta = g_Beta;
            n.G_qMax = g_qMax;
            // Database origin and file name are copied last. After this call the target reports
            // the same source database as this instance.
            n.G_DatabaseInfo = g_DatabaseInfo;
            n.G_DatabaseName = g_DatabaseName;
        }

        #endregion

        #region Видимость наслоения в таблице

        private bool g_IsVisible;
        /// <summary>
        /// Stores the flag but raises no PropertyChanged, so a listener bound to it does not learn
        /// of changes made in code.
        /// </summary>
        public bool G_IsVisible
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_IsVisible; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                // This guard is shared by every setter in the class. For doubles, NaN never equals
                // itself, so assigning NaN always passes the guard and, in notifying properties,
                // raises an event each time. For strings, != compares contents, and null counts as
                // different from an empty string.
                if( g_IsVisible != value )
                {
                    g_IsVisible = value;
                }
            }
        }
        #endregion

        #region Характеристики грунтов
        ////////////////////////////////////
        /// Характеристики грунтов
        /// /////////////////////////////////
        //////////////////////////////////// 
        /// Удельный вес грунта
        private double g_GammaS;
        /// <summary>
        /// This setter raises PropertyChanged with its own name after a real change.
        /// G_NaturalMoisture, G_Symbol, G_CapacityQ, G_CapacityT, G_CalcMet, G_Name, G_Consolid,
        /// G_MoistureType, G_IDIL, G_Color, G_GammaD, G_Ni, G_Eo, G_IsCohesive and G_Zc follow the
        /// same pattern.
        /// </summary>
        public double G_GammaS
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_GammaS; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_GammaS != value )
                {
                    g_GammaS = value;
                    // The name is passed as a string literal, so renaming the property without
                    // editing this literal would leave listeners receiving a name that matches no
                    // property.
                    NotifyPropertyChanged("G_GammaS");
                }
            }
        }
        //////////////////////////////////// 
        /// Природная влажность, %
        private double g_NaturalMoisture;
        public double G_NaturalMoisture
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_NaturalMoisture; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_NaturalMoisture != value )
                {
                    g_NaturalMoisture = value;
                    NotifyPropertyChanged("G_NaturalMoisture");
                }
            }
        }
        //////////////////////////////////// 
        /// Модуль деформации, кПа
        private double g_M;
        /// <summary>
        /// Stores the value without notifying. G_Mo, G_E, G_FiU, G_CompSoil, G_GammaMin,
        /// G_GammaMax, G_F, G_Type, G_FrictionAngle2, G_C, G_Cu, G_Mi, G_Beta, G_qMax, G_Group,
        /// G_DatabaseInfo and G_DatabaseName behave the same way. Their new values reach listeners
        /// only if those listeners re-read the object.
        /// </summary>
        public double G_M
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_M; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_M != value )
                {
                    g_M = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Модуль упругости, кПа
        private double g_Mo;
        public double G_Mo
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Mo; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Mo != value )
                {
                    g_Mo = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Модуль E
        private double g_E;
        public double G_E
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_E; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_E != value )
                {
                    g_E = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Угол внутренного трения, градусы (для I типа расчета)
        private double g_FiU;
        public double G_FiU
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_FiU; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_FiU != value )
                {
                    g_FiU = value;
                }
            }
        }

        //////////////////////////////////// 
        /// Условное обозначение
        private string g_Symbol;
        /// <summary>
        /// Accepts and stores null. The constructor does not set this field, so a new instance
        /// returns null here until a value is assigned.
        /// </summary>
        public string G_Symbol
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Symbol; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Symbol != value )
                {
                    g_Symbol = value;
                    NotifyPropertyChanged("G_Symbol");
                }
            }
        }
        //////////////////////////////////// 
        /// Удельное сопротивление под нижним концом сваи в слое грунта в которой нижний конец сваи ( кПа )
        private double g_CapacityQ;
        /// <summary>
        /// A new instance starts at -1.0 rather than 0, set directly in the constructor. Clone and
        /// CopyParameters carry whatever value is present, so code reading this property sees -1.0
        /// until something assigns a value.
        /// </summary>
        public double G_CapacityQ
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_CapacityQ; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_CapacityQ != value )
                {
                    g_CapacityQ = value;
                    NotifyPropertyChanged("G_CapacityQ");
                }
            }
        }
        //////////////////////////////////// 
        /// Удельное сопротивление на боковой поверхности сваи (кПа) 
        private double g_CapacityT;
        public double G_CapacityT
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_CapacityT; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_CapacityT != value )
                {
                    g_CapacityT = value;
                    NotifyPropertyChanged("G_CapacityT");
                }
            }
        }
        //////////////////////////////////// 
        /// Компонент геотехнической среды
        private string g_CompSoil;
        /// <summary>
        /// A plain string with no notification. An empty string and null are stored as distinct
        /// values.
        /// </summary>
        public string G_CompSoil
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_CompSoil; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_CompSoil != value )
                {
                    g_CompSoil = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Плотность грунта при самом рыхлом сложении
        private double g_GammaMin;
        public double G_GammaMin
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_GammaMin; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_GammaMin != value )
                {
                    g_GammaMin = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Плотность грунта при самом плотном его сложении
        private double g_GammaMax;
        public double G_GammaMax
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_GammaMax; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_GammaMax != value )
                {
                    g_GammaMax = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Тип расчета характеристик
        private string g_CalcMet;
        /// <summary>
        /// Clone copies this property, but CopyParameters does not assign it. After CopyParameters
        /// the target keeps its earlier value here.
        /// </summary>
        public string G_CalcMet
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_CalcMet; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_CalcMet != value )
                {
                    g_CalcMet = value;
                    NotifyPropertyChanged("G_CalcMet");
                }
            }
        }
        //////////////////////////////////// 
        /// Коэффициент пористости
        private double g_F;
        public double G_F
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_F; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_F != value )
                {
                    g_F = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Тип грунта
        private string g_Type;
        /// <summary>
        /// Raises no event of its own. Listeners are told to re-read it only when G_IDIL changes,
        /// through the extra event raised in that setter.
        /// </summary>
        public string G_Type
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Type; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Type != value )
                {
                    g_Type = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Наименование грунта
        private string g_Name;
        /// <summary>
        /// The name notifies on change. A display keyed to it refreshes when the name is assigned
        /// through this property or copied in by CopyParameters.
        /// </summary>
        public string G_Name
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Name; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Name != value )
                {
                    g_Name = value;
                    NotifyPropertyChanged("G_Name");
                }
            }
        }
        //////////////////////////////////// 
        /// Консистенция грунта глинистого
        private string g_Consolid;
        public string G_Consolid
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Consolid; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Consolid != value )
                {
                    g_Consolid = value;
                    NotifyPropertyChanged("G_Consolid");
                }
            }
        }
        //////////////////////////////////// 
        /// Тип влажности
        private string g_MoistureType;
        public string G_MoistureType
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_MoistureType; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_MoistureType != value )
                {
                    g_MoistureType = value;
                    NotifyPropertyChanged("G_MoistureType");
                }
            }
        }
        //////////////////////////////////// 
        /// Число пластичности IL

        protected double g_IDIL;
        /// <summary>
        /// The backing field is protected, so a derived class can write it directly and skip both
        /// the guard and the two notifications below. A new instance starts at -1.
        /// </summary>
        public double G_IDIL
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_IDIL; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_IDIL != value )
                {
                    g_IDIL = value;
                    NotifyPropertyChanged("G_IDIL");
                    // A second event names G_Type, so a binding on G_Type re-reads its getter even
                    // though G_Type's stored value is not touched here. The two events fire in
                    // order, G_IDIL first.
                    NotifyPropertyChanged("G_Type");
                }
            }
        }
        //////////////////////////////////// 
        /// Цвет сваи. Свойство пользователя
        private long g_Color;
        /// <summary>
        /// Stored as a long with no range check, so any 64-bit value is kept as given. The
        /// constructor starts it at 0xFFFFFF.
        /// </summary>
        public long G_Color
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Color; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Color != value )
                {
                    g_Color = value;
                    NotifyPropertyChanged("G_Color");
                }
            }
        }
        //////////////////////////////////// 
        /// (Радиус структурных связей, см)
                
        private double g_GammaD;
        /// <summary>
        /// Notifies on change, unlike its neighbours G_FrictionAngle2 and G_C, which store
        /// silently.
        /// </summary>
        public double G_GammaD
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_GammaD; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_GammaD != value )
                {
                    g_GammaD = value;
                    NotifyPropertyChanged("G_GammaD");
                }
            }
        }
        //////////////////////////////////// 
        /// Угол внутреннего трения для 2-го I.01
                
        private double g_FrictionAngle2;
        public double G_FrictionAngle2
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_FrictionAngle2; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_FrictionAngle2 != value )
                {
                    g_FrictionAngle2 = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Сцепление, кПа
        private double g_C;
        public double G_C
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_C; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_C != value )
                {
                    g_C = value;
                }
            }
        }

        //////////////////////////////////// 
        /// Сцепление, просадка грунта, как часть механических структурных связей, кПа

        private double g_Cu;
        public double G_Cu
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Cu; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Cu != value )
                {
                    g_Cu = value;
                }
            }
        }
        //////////////////////////////////// 
        /// недренированный модуль деформации с учётом структурных связей, кПа

        private double g_Mi;
        public double G_Mi
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Mi; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Mi != value )
                {
                    g_Mi = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Компрессионный модуль деформации в зоне структурной прочности, кПа
        private double g_Ni;
        /// <summary>
        /// Notifies on change, while G_Cu and G_Mi just above it do not. A view showing all three
        /// refreshes only this one automatically.
        /// </summary>
        public double G_Ni
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Ni; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Ni != value )
                {
                    g_Ni = value;
                    NotifyPropertyChanged("G_Ni");
                }
            }
        }
        //////////////////////////////////// 
        /// Начальный модуль просадочности

        private double g_Eo;
        /// <summary>
        /// Notifies on change. Like every double here, it starts at 0 on a new instance.
        /// </summary>
        public double G_Eo
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Eo; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Eo != value )
                {
                    g_Eo = value;
                    NotifyPropertyChanged("G_Eo");
                }
            }
        }

        //////////////////////////////////// 
        /// Бетта
        private double g_Beta;
        public double G_Beta
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Beta; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Beta != value )
                {
                    g_Beta = value;
                }
            }
        }
        //////////////////////////////////// 
        /// qmax, кПа
        private double g_qMax;
        public double G_qMax
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_qMax; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_qMax != value )
                {
                    g_qMax = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Грунт связный или нет
        
        private bool g_IsCohesive;
        /// <summary>
        /// With a bool, the guard means assigning the same flag twice raises only one event. A new
        /// instance starts as false.
        /// </summary>
        public bool G_IsCohesive
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_IsCohesive; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_IsCohesive != value )
                {
                    g_IsCohesive = value;
                    NotifyPropertyChanged("G_IsCohesive");
                }
            }
        }
        //////////////////////////////////// 
        /// Группа грунта BC2.05

        private string g_Group;
        /// <summary>
        /// Stores silently and starts as null. Clone and CopyParameters both copy the reference.
        /// </summary>
        public string G_Group
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Group; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Group != value )
                {
                    g_Group = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Zc В.06

        private double g_Zc;
        /// <summary>
        /// Notifies on change and starts at 0 on a new instance.
        /// </summary>
        public double G_Zc
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_Zc; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_Zc != value )
                {
                    g_Zc = value;
                    NotifyPropertyChanged("G_Zc");
                }
            }
        }        
        //////////////////////////////////// 
        /// База данных откуда взят

        private string g_DatabaseInfo;
        /// <summary>
        /// Stores silently. Both copy methods transfer this value along with G_DatabaseName.
        /// </summary>
        public string G_DatabaseInfo
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_DatabaseInfo; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_DatabaseInfo != value )
                {
                    g_DatabaseInfo = value;
                }
            }
        }
        //////////////////////////////////// 
        /// Имя файла базы данных

        private string g_DatabaseName;
        /// <summary>
        /// This is the only string the constructor initializes, to empty; every other string starts
        /// as null. A fresh instance therefore reports an empty name, while a later assignment may
        /// store null.
        /// </summary>
        public string G_DatabaseName
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return g_DatabaseName; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                if( g_DatabaseName != value )
                {
                    g_DatabaseName = value;
                }
            }
        }
        #endregion

        #region Конструктор

        /// <summary>
        /// Used directly and by Clone. Fields are assigned directly rather than through setters, so
        /// nothing is raised during construction. Fields not set here keep language defaults: 0 for
        /// numbers, false for flags and null for strings.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public GeoSoilEntity()
        {
            if( true )
            {
                g_DatabaseName = string.Empty;
                g_CapacityQ = -1.0;
                g_IDIL = -1;
                g_Color = 0xFFFFFF;
            }
        }

        #endregion

        #region Обработчик событий

        /// <summary>
        /// Public, so outside code can raise PropertyChanged for any name, including names no
        /// setter here uses. The name is passed on without any check.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void NotifyPropertyChanged(string info)
        {
            // When nothing is subscribed, as on a fresh clone or a just-deserialized instance, the
            // call does nothing. Otherwise each call allocates a new PropertyChangedEventArgs
            // carrying info and passes this instance as the sender.
            if( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( info ) );
        }
        #endregion
    }
}

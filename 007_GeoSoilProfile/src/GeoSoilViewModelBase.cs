/*
 * Holds a set of boolean flags that raise PropertyChanged, and commands that open two modal
 * windows, for view models to inherit. Each flag property reads and writes its own private field,
 * which starts as true, and notifies bindings only when the stored value actually changes. The
 * database window and the columns filter window each get this same object as their DataContext, so
 * both can bind to the flags and to the exit commands. An exit command closes the window its
 * matching show command opened and clears the reference, so show must come before exit.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Forms;
using System.Windows;
using GeoSoilDatabase;

namespace GeoSoilProfile
{
  


    // The objective of the view model base in MVVM is to serve as the backbone of the application, facilitating the
    // seamless interaction and flow of data between the view and the model while enforcing a cohesive design architecture

    public abstract class GeoSoilViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Every flag property below follows this pattern: the equality check makes a repeated
        /// assignment of the same value a no-op, so bindings are not refreshed and change handlers
        /// are not re-run for nothing. The string passed to OnPropertyChanged must match the
        /// property name exactly, because renaming one without the other leaves bound controls
        /// stale with no error.
        /// </summary>
        public bool GName
        {
            get => nameV;
            set
            {
                if (nameV != value)
                {
                    nameV = value;
                    OnPropertyChanged("GName");
                }
            }
        }


        public bool GColor
        {
            get => colorV;
            set
            {
                if (colorV != value)
                {
                    colorV = value;
                    OnPropertyChanged("GColor");
                }
            }
        }

        public bool GSymbol
        {
            get => symbolV;
            set
            {
                if (symbolV != value)
                {
                    symbolV = value;
                    OnPropertyChanged("GSymbol");
                }
            }
        }

        public bool GIsCohesive
        {
            get => isCohesiveV;
            set
            {
                if (isCohesiveV != value)
                {
                    isCohesiveV = value;
                    OnPropertyChanged("GIsCohesive");
                }
            }
        }

        /// <summary>
        /// The notification string here is the property name "GIDIL", not the backing field's name,
        /// since bindings listen for property names.
        /// </summary>
        public bool GIDIL
        {
            get => isDistributedIncompletelyV;
            set
            {
                if (isDistributedIncompletelyV != value)
                {
                    isDistributedIncompletelyV = value;
                    OnPropertyChanged("GIDIL");
                }
            }
        }



        public bool GConsolid
        {
            get => consolidV;
            set
            {
                if (consolidV != value)
                {
                    consolidV = value;
                    OnPropertyChanged("GConsolid");
                }
            }
        }

        public bool GMoistureType
        {
            get => moistureTypeV;
            set
            {
                if (moistureTypeV != value)
                {
                    moistureTypeV = value;
                    OnPropertyChanged("GMoistureType");
                }
            }
        }

        public bool GNaturalMoisture
        {
            get => naturalMoistureV;
            set
            {
                if (naturalMoistureV != value)
                {
                    naturalMoistureV = value;
                    OnPropertyChanged("GNaturalMoisture");
                }
            }
        }

        public bool GGammaS
        {
            get => gammaSV;
            set
            {
                if (gammaSV != value)
                {
                    gammaSV = value;
                    OnPropertyChanged("GGammaS");
                }
            }
        }

        public bool GGammaD
        {
            get => gammaDV;
            set
            {
                if (gammaDV != value)
                {
                    gammaDV = value;
                    OnPropertyChanged("GGammaD");
                }
            }
        }

        public bool GFiU
        {
            get => fiU;
            set
            {
                if (fiU != value)
                {
                    fiU = value;
                    OnPropertyChanged("GFiU");
                }
            }
        }

        public bool GM
        {
            get => mV;
            set
            {
                if (mV != value)
                {
                    mV = value;
                    OnPropertyChanged("GM");
                }
            }
        }

        public bool GMo
        {
            get => mo;
            set
            {
                if (mo != value)
                {
                    mo = value;
                    OnPropertyChanged("GMo");
                }
            }
        }

        public bool GE
        {
            get => eV;
            set
            {
                if (eV != value)
                {
                    eV = value;
                    OnPropertyChanged("GE");
                }
            }
        }

        public bool GEo
        {
            get => eo;
            set
            {
                if (eo != value)
                {
                    eo = value;
                    OnPropertyChanged("GEo");
                }
            }
        }

        public bool GZc
        {
            get => zcV;
            set
            {
                if (zcV != value)
                {
                    zcV = value;
                    OnPropertyChanged("GZc");
                }
            }
        }

        public bool GCapacityQ
        {
            get => capacityQ;
            set
            {
                if (capacityQ != value)
                {
                    capacityQ = value;
                    OnPropertyChanged("GCapacityQ");
                }
            }
        }

        public bool GCapacityT
        {
            get => capacityT;
            set
            {
                if (capacityT != value)
                {
                    capacityT = value;
                    OnPropertyChanged("GCapacityT");
                }
            }
        }

        public bool GCompSoil
        {
            get => compSoil;
            set
            {
                if (compSoil != value)
                {
                    compSoil = value;
                    OnPropertyChanged("GCompSoil");
                }
            }
        }

        public bool GCu
        {
            get => cu;
            set
            {
                if (cu != value)
                {
                    cu = value;
                    OnPropertyChanged("GCu");
                }
            }
        }

        public bool GMi
        {
            get => mi;
            set
            {
                if (mi != value)
                {
                    mi = value;
                    OnPropertyChanged("GMi");
                }
            }
        }

        public bool GNi
        {
            get => ni;
            set
            {
                if (ni != value)
                {
                    ni = value;
                    OnPropertyChanged("GNi");
                }
            }
        }

        public bool GBeta
        {
            get => beta;
            set
            {
                if (beta != value)
                {
                    beta = value;
                    OnPropertyChanged("GBeta");
                }
            }
        }


        /// <summary>
        /// Raised by the flag setters; any view whose DataContext is this object subscribes through
        /// its bindings.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks the event first so a raise with no subscribers does nothing. A null name is also
        /// dropped, so this method can never send the null name that INotifyPropertyChanged treats
        /// as "all properties changed".
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && propertyName != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// Set by InitializePopUpWindow and cleared by ExitPopup, so it is non-null only while a
        /// database window is open.
        /// </summary>
        protected GeoSoilDataBaseView window;
        /// <summary>
        /// Set by ShowColumnsFilter and cleared by ExitColumnsFilter, following the same lifetime
        /// as the database window field.
        /// </summary>
        protected DataGridColumnsFilter columnsFilter;
        /// <summary>
        /// Builds a fresh window on every call, so nothing from a previously closed window carries
        /// over. Setting DataContext to this lets the window bind to the flags and to
        /// ExitPopupCommand on this same view model.
        /// </summary>
        protected void InitializePopUpWindow()
        {
            window = new GeoSoilDataBaseView();
            window.DataContext = this;
        }

        /// <summary>
        /// Backing fields for the command properties, left null until a property getter first
        /// creates them.
        /// </summary>
        protected GetCommand<Object> c_ExitPopup;
        protected GetCommand<Object> c_ExitFilter;
        protected GetCommand<Object> c_ShowDataBase;
        protected GetCommand<Object> c_ShowFilter;
        /// <summary>
        /// Created once in the constructor and kept for derived classes; nothing in this class
        /// opens it.
        /// </summary>
        protected System.Windows.Forms.ColorDialog colorPicker;


        /// <summary>
        /// Lazily creates the command on the first read and returns that same cached instance
        /// afterwards, so every binding shares one command object. The other three command
        /// properties work the same way, each wrapping its own handler.
        /// </summary>
        public ICommand ShowDataBaseCommand
        {
            get
            {
                if (c_ShowDataBase == null)
                {
                    c_ShowDataBase = new GetCommand<Object>(ShowDataGrid);
                }
                return c_ShowDataBase;
            }
        }
        public ICommand ShowFilterCommand
        {
            get
            {
                if (c_ShowFilter == null)
                {
                    c_ShowFilter = new GetCommand<Object>(ShowColumnsFilter);
                }
                return c_ShowFilter;
            }
        }
        public ICommand ExitFilterCommand
        {
            get
            {
                if (c_ExitFilter == null)
                {
                    c_ExitFilter = new GetCommand<Object>(ExitColumnsFilter);
                }
                return c_ExitFilter;
            }
        }
        public ICommand ExitPopupCommand
        {
            get
            {
                if (c_ExitPopup == null)
                {
                    c_ExitPopup = new GetCommand<Object>(ExitPopup);
                }
                return c_ExitPopup;
            }

        }


        /// <summary>
        /// The parameter is ignored; it exists only to match the signature the command wrapper
        /// calls.
        /// </summary>
        protected void ShowDataGrid(Object test)
        {
            InitializePopUpWindow();
            // ShowDialog is modal and returns only after the window closes, typically when
            // ExitPopupCommand runs from inside it.
            window.ShowDialog();

        }

        /// <summary>
        /// Like ShowDataGrid, but for the filter window: a new instance each time, bound to this
        /// object and shown modally until ExitColumnsFilter closes it.
        /// </summary>
        protected void ShowColumnsFilter(Object test)
        {
            columnsFilter = new DataGridColumnsFilter();
            columnsFilter.DataContext = this;
            columnsFilter.ShowDialog();
        }

        /// <summary>
        /// Expects ShowDataGrid to have opened a window first, because it uses the field without
        /// checking it.
        /// </summary>
        protected void ExitPopup(Object test)
        {
            window.Close();
            // Clearing the reference after Close lets the closed window be collected. The next
            // ShowDataGrid call then starts from a new instance.
            window = null;
        }
        /// <summary>
        /// Counterpart of ShowColumnsFilter, and it relies on that method having set the field
        /// before it runs.
        /// </summary>
        protected void ExitColumnsFilter(Object test)
        {
            columnsFilter.Close();
            // Same reason as in ExitPopup: a closed filter window is not reused, so the reference
            // is dropped.
            columnsFilter = null;
        }

      

        /// <summary>
        /// Every flag starts as true, so a newly built view model reports all flags set until a
        /// setter changes one.
        /// </summary>
        private bool nameV = true;
        private bool colorV = true;
        private bool symbolV = true;

        private bool isCohesiveV = true;
        private bool isDistributedIncompletelyV = true;
        private bool consolidV = true;

        private bool moistureTypeV = true;
        private bool naturalMoistureV = true;

        private bool gammaSV = true;
        private bool gammaDV = true;

        private bool fiU = true;
        private bool mV = true;
        private bool mo = true;

        private bool eV= true;
        private bool eo = true;

        private bool zcV = true;

        private bool capacityQ = true;
        private bool capacityT = true;
        private bool compSoil = true;

        private bool cu = true;
        private bool mi = true;
        private bool ni = true;
        private bool beta = true;

        /// <summary>
        /// Protected because the class is abstract and only derived view models construct it. The
        /// commands and windows are created later, on demand.
        /// </summary>
        protected GeoSoilViewModelBase()
        {
            // The dialog is made here once, so derived classes reuse one instance instead of
            // building one each time they need it.
            colorPicker = new System.Windows.Forms.ColorDialog();
            
        }

        

    }
}

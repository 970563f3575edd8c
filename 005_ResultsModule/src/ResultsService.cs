/*
 * Holds the state behind the results view: the calculated results, the pile parameters, the chart
 * and two parallel sets of K and k result collections. The _SelectedKResults index picks which set
 * of collections and which tooltip texts the bound properties return, and changing it raises
 * change notifications so bindings read them again. Pile data always comes from
 * PileDataModel.GetPileModel(). Assigning a non-empty CalculatedResults copies the base soil and
 * the interpolation settings from geoDataService into that pile model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Collections.ObjectModel;

using System.ComponentModel;

using System.Runtime.Serialization;

using ResultsModule.Component;

using ResultsModule.Resource;


using GeoSoilProfile;

using GeoSoilDatabase;

using GeoCommonUtils;



using System.Windows;

using System.Windows.Media.Imaging;

// for events

using GeoSoilDatabase.DB;

using GeoSoilProfile.SoilViewer;

namespace ResultsModule
{
  [Serializable]
  public partial class ResultsService : IResultsValidation, IResultsService, ISerializable, INotifyPropertyChanged
  {

    private const double RHO_W = 10000;

    public string ResultsModule_SoilParameters { get; set; }

    bool isNodesPosChanged = false;

    private double globalHeightAboveSoil;

    private double globalPileStep;

    private int globalMinNumberOfNodes;

    /// <summary>
    /// Selection index: 0 picks the _v collections and the Kxx/Kxy/kxx/kxy tooltips, and any other
    /// value picks the _m collections and the Ks/Kw/ks/kw tooltips.
    /// </summary>
    private int _SelectedKResults;

    #region  --- values taken from GeoDataService 

    /// <summary>
    /// Read by the CalculatedResults setter, so it must be assigned before a non-empty collection
    /// is set there.
    /// </summary>
    protected IGeoDataService geoDataService;

    /// <summary>
    /// Written only by the HbDw getter, so it keeps the value from the last read of HbDw.
    /// </summary>
    private double HbCalc;

    private double _ReferenceDepth;

    #endregion

    private ObservableCollection<GeoSoilDataModel> _SoilData;

    private ObservableCollection<KResults> kResults_vm;

    /// <summary>
    /// The _v and _m fields form two parallel sets, one K and one k collection each, and the
    /// selection index chooses between them.
    /// </summary>
    private ObservableCollection<KResults> kResults_v = new ObservableCollection<KResults>();

    private ObservableCollection<kResults> kxResults_v = new ObservableCollection<kResults>();

    private ObservableCollection<KResults> kResults_m = new ObservableCollection<KResults>();

    private ObservableCollection<kResults> kxResults_m = new ObservableCollection<kResults>();

    private ObservableCollection<KResults> kResults_filtered;

    private ObservableCollection<string> _ResultNames = new ObservableCollection<string>();

    private int _SelectedKMethod;

    private int _SelectedGammaCMethod;

    private bool isResultsChanged;

    /// <summary>
    /// Reading this property also writes HbCalc. Example: length 10, outer diameter 1, inner diameter
    /// 0.5 gives (10 - 1) / 0.5 = 18. Without a pile model it returns 0 and HbCalc is left unchanged.
    /// </summary>
    public double HbDw { get {
      if (pileDataModel != null)
        return HbCalc = (pileDataModel.Length - pileDataModel.Pipe_Dz) / pileDataModel.Pipe_Dw;

      return 0;
    } }

    public PileDataModel pileDataModel
    {
      // Each read calls GetPileModel() again, so no reference is cached here.
      get { return PileDataModel.GetPileModel(); }
    }
    public List<DefaultValues> DefaultValuesCollection { get; set; } = new List<DefaultValues>();
    /// <summary>
    /// Chart of Results
    /// </summary>
    // A WriteableBitmap, held as its base type, so the service loads where the WPF assemblies are
    // absent.
    private DependencyObject chart;
    public DependencyObject Chart
    {
      get { return chart; }
      set
      {
        chart = value;
        this.OnPropertyChanged("Chart");
      }
    }

    /// <summary>
    /// The empty setter discards any assigned value, because the text depends only on
    /// _SelectedKResults; the three tooltip properties below follow the same pattern.
    /// </summary>
    public string KxxLeftToolTip { get {
      if(_SelectedKResults == 0)
        return ResultsModuleStrings.ResultsModule_Kxx_Left_ToolTip;

      return ResultsModuleStrings.ResultsModule_Ks_Left_ToolTip;

    } set {} }
    public string KxyLeftToolTip
    {
      get
      {
        if (_SelectedKResults == 0)
          return ResultsModuleStrings.ResultsModule_Kxy_Left_ToolTip;

        return ResultsModuleStrings.ResultsModule_Kw_Left_ToolTip;

      }
      set { }
    }

    public string kxxRightToolTip
    {
      get
      {
        if (_SelectedKResults == 0)
          return ResultsModuleStrings.ResultsModule_kxx_Right_ToolTip;

        return ResultsModuleStrings.ResultsModule_ks_Right_ToolTip;

      }
      set { }
    }

    public string kxyRightToolTip
    {
      get
      {
        if (_SelectedKResults == 0)
          return ResultsModuleStrings.ResultsModule_kxy_Right_ToolTip;

        return ResultsModuleStrings.ResultsModule_kw_Right_ToolTip;

      }
      set { }
    }

    // The results screen's chart (an SViewer), held as its base type as the chart above.
    public DependencyObject ViewFromGUI { get; set; }

    public ObservableCollectionExtended<CalculationDataModel> CalculatedResults
    {
      get { return _CalculatedResults; }
      set
      {
        // The check compares references, so assigning the same instance again neither updates the
        // pile model nor raises a notification.
        if (value != _CalculatedResults)
        {
          _CalculatedResults = value;

          // Count is read directly, so the assigned value must not be null. An empty collection is
          // stored, but the pile model is left as it was.
          if (_CalculatedResults.Count > 0)
          {
            // The base soil and the interpolation flag and level are written into the shared pile
            // model that the pileDataModel property also returns.
            PileDataModel.GetPileModel().BaseSoil = FindBaseSoil();
            PileDataModel.GetPileModel().IfInterpolDefiniedByUser = geoDataService.IsInterpolationDefinedByUser;
            PileDataModel.GetPileModel().InterpolationLevel = geoDataService.InterpolationLevel;
          }
          OnPropertyChanged("CalculatedResults");
        }
      }
    }

    private ObservableCollectionExtended<CalculationDataModel> _CalculatedResults = new ObservableCollectionExtended<CalculationDataModel>();

    /// <summary>
    /// Pile Parameters
    /// </summary>
    public ObservableCollection<PileDataModel> PileParameters
    {
      get { return _PileParameters; }
      set
      {
        _PileParameters = value;
        OnPropertyChanged("PileParameters");
      }
    }
    private ObservableCollection<PileDataModel> _PileParameters;
    
    public int SelectedKResults {
      get { return _SelectedKResults; }
      set {

        // Assigning the current value returns early, so no notifications are raised for it.
        if (_SelectedKResults == value)
          return;

        _SelectedKResults = value;
        // One notification is raised for each property name that depends on the selection, so
        // every binding reads its collection, header or axis again.
        OnPropertyChanged("kxKzResults");
        OnPropertyChanged("kxResults");
        OnPropertyChanged("kResults");
        OnPropertyChanged("KResults");
        OnPropertyChanged("KResultsFiltered");
        OnPropertyChanged("KxResults");
        OnPropertyChanged("ktResults");
        OnPropertyChanged("KxKsColumnHeader");
        OnPropertyChanged("KyKwColumnHeader");
        OnPropertyChanged("kxksColumnHeader");
        OnPropertyChanged("kykwColumnHeader");
        OnPropertyChanged("kAxis");

      } 
    }

    // return the proper collection to UI
    public ObservableCollection<KResults> KResults
    {
        get
        {
            ObservableCollection<KResults> col;
            // The collection instance itself is returned, so changes a caller makes to it are
            // changes to kResults_v or kResults_m.
            if (_SelectedKResults == 0)
                col = kResults_v;
            else
                col = kResults_m;

            return col;
        }
        set { }
    }

    public ObservableCollection<KResults> KResultsFiltered
    {
        get
        {
            // A new, deduplicated collection is built on every read. If the source holds a, b and
            // then an entry structurally equal to a, the result is a and b, so edits to it don't
            // reach the source.
            if (_SelectedKResults == 0)
            {
                return FilterCollection<ObservableCollection<KResults>, KResults>(kResults_v);
            }
            else
            {
                return FilterCollection<ObservableCollection<KResults>, KResults>(kResults_m);
            }
        }
        set { }
    }

    #region   ---------------------  filter date 
    /// <summary>
    /// Distinct keeps the first item of each group that the comparer finds equal, in source order,
    /// and adds it to a new T. Structural equality is why K must implement IStructuralEquatable.
    /// </summary>
    public T FilterCollection<T, K>(T collection) where T : IList<K>, new() where K : IStructuralEquatable
    {
      T res = new T();
      foreach (K res_elem in collection.Distinct<K>(StructuralEqualityComparer<K>.Default))
        res.Add(res_elem);
      
      return res;
    } 

    #endregion

    public ObservableCollection<KResults> KxResults
    {
      get
      {
          // Unlike KResults, this property returns the _v collection whatever the selection is.
          return kResults_v;
      }
      set
      {
        // The setter raises a notification only for KxResults, not for KResults or
        // KResultsFiltered, even though both read the same field when the selection is 0.
        kResults_v = value;
        OnPropertyChanged("KxResults");
      }
    }

    public ObservableCollection<KResults> KtResults
    {
      get { return kResults_m; }
      // This setter and the one in ktResults replace the _m collection without raising any
      // notification.
      set { kResults_m = value; }
    }
    public ObservableCollection<kResults> kxResults
    {
      get
      {
          return kxResults_v;
      }
      set
      {
        kxResults_v = value;

        OnPropertyChanged("kxResults");
      }
    }

    public ObservableCollection<kResults> ktResults
    {
      get { return kxResults_m; }
      set { kxResults_m = value; }
    }


    public bool kResultsFilterEnabled{get;set;}
    public ObservableCollection<kResults> kResults
    {
        get
        {
            // Same choice as in KResults, but for the lowercase kResults collections.
            if (_SelectedKResults == 0)
                return kxResults_v;
            else
                return kxResults_m;

        }
        set { }
    }
  }
}

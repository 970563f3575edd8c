/*
 * Models one soil layer in a stacked profile, where each layer links to the layer above it and
 * takes its top depth from that layer's bottom Z. Z (a negative depth) and thickness H are kept in
 * step, so setting either one recomputes the other against Ztop. Each layer listens to
 * PropertyChanged on the layer above, so when that layer's Z moves, this layer shifts down with
 * it. Relinking goes through SetNewPreviousModel, and Dispose unhooks the listener.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace GeoSoilDatabase.DB
{
  [Serializable]
  public class GeoSoilDataModel : GeoSoilEntity, IDisposable
  {
    private double _H;
    private double _Z;
    private int _G_Id;
    private long _GUID;
    private bool _IsLastLayer;
    private GeoSoilDataModel previousModel;
    /// <summary>
    /// Shared by every instance; it sets the thickness of the last layer when the layer above
    /// moves.
    /// </summary>
    public static double ProfileScale = 1.0;

    public GeoSoilDataModel(GeoSoilDataModel previous)
    {
      this.SetNewPreviousModel(previous);
    }

    public bool IsLastLayer
    {
      get
      {
        return this._IsLastLayer;
      }
      set
      {
        this._IsLastLayer = value;
        this.NotifyPropertyChanged("IsLastLayer");
      }
    }

    public long GUID
    {
      get
      {
        return this._GUID;
      }
      set
      {
        this._GUID = value;
      }
    }

    public bool IsInitialized
    {
      get
      {
        return this.G_Name != null;
      }
      set
      {
      }
    }

    public double Z
    {
      get
      {
        return this._Z;
      }
      set
      {
        // A new Z is accepted only if it differs, is below zero and lies deeper than the previous
        // layer's bottom; any other value is ignored silently.
        if (this._Z != value && value < 0.0 && (this.previousModel == null || this.previousModel.Z > value))
        {
          this._Z = value;
          // Setting H calls back into this setter, but the Z it computes equals _Z, so the
          // recursion stops there.
          if (this.H != Math.Abs(this.Ztop - this._Z))
          {
            this.H = Math.Abs(this.Ztop - this._Z);
          }
          this.NotifyPropertyChanged("Z");
          this.NotifyPropertyChanged("Ztop");
        }
      }
    }

    private double GetZtop()
    {
      if (this.previousModel != null)
      {
        return this.previousModel.Z;
      }
      return 0.0;
    }

    public double Ztop
    {
      get
      {
        return this.GetZtop();
      }
      set
      {
        // On the first layer there is no previous layer, so the top stays fixed at 0 and this does
        // nothing.
        if (this.previousModel != null)
        {
          this.previousModel.Z = value;
        }
      }
    }

    public double H
    {
      get
      {
        return this._H;
      }
      set
      {
        // Zero or negative thickness is ignored. For example, with Ztop -2 and H 3, Z becomes -5.
        if (value > 0.0)
        {
          this._H = value;
          if (this.Z != this.Ztop - Math.Abs(this._H))
          {
            this.Z = this.Ztop - Math.Abs(this._H);
          }
          this.NotifyPropertyChanged("H");
        }
      }
    }

    public string G_IdString
    {
      get
      {
        // An id of zero is shown as an empty string.
        if (this._G_Id == 0)
        {
          return "";
        }
        return this._G_Id.ToString();
      }
    }

    public int G_Id
    {
      get
      {
        return this._G_Id;
      }
      set
      {
        this._G_Id = value;
        this.NotifyPropertyChanged("G_Id");
        this.NotifyPropertyChanged("G_IdString");
      }
    }

    public long G_Color_Long
    {
      get
      {
        if (this.G_Name != null)
        {
          return base.G_Color;
        }
        // A layer with no name reports this fixed value instead of the stored color.
        return 4278190080L;
      }
      set
      {
        base.G_Color = value;
      }
    }

    public double G_IDILValidated
    {
      get
      {
        return this.g_IDIL;
      }
      set
      {
        // The value is written only when it changes and passes Validate.
        if (this.g_IDIL != value && this.Validate(value))
        {
          base.G_IDIL = value;
        }
      }
    }

    private void PreviousASMatchedModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName != "Z")
      {
        return;
      }
      if (this.IsLastLayer)
      {
        // For the last layer, H becomes ProfileScale plus the previous Z, with no lower bound
        // below 10% of ProfileScale. For example, with ProfileScale 10, a previous Z of -4 gives H
        // 6, while -9.5 gives 0.5, which is raised to 1.
        double num = ((-ProfileScale < this.previousModel.Z) ? (ProfileScale + this.previousModel.Z) : 1.0);
        this.H = ((num < ProfileScale * 0.1) ? (ProfileScale * 0.1) : num);
        this.NotifyPropertyChanged("H");
      }
      // Other layers keep their thickness and move with the new top. For example, if the previous
      // Z goes from -3 to -4 and H is 2, Z becomes -6.
      this.Z = this.Ztop - (this.H);
    }

    public void SetPropertyValue(string propertyName, object value)
    {
      switch (propertyName)
      {
        case "G_Soil_Name":
          // Each new soil name gives the layer a fresh GUID taken from the current clock ticks.
          DateTime now = DateTime.Now;
          this.GUID = now.Ticks;
          this.G_Name = (string)value;
          break;
        case "Consolidation":
          this.G_Consolid = (string)value;
          break;
        case "G_Calc_Met":
          this.G_MoistureType = (string)value;
          break;
        case "IsCohesive":
          this.NotifyPropertyChanged("IsCohesive");
          break;
      }
    }

    public void SetNewPreviousModel(GeoSoilDataModel newModel)
    {
      if (this.previousModel != null)
      {
        // The listener on the old layer is removed first, so its Z changes stop moving this layer.
        this.previousModel.PropertyChanged -= this.PreviousASMatchedModel_PropertyChanged;
      }
      this.previousModel = newModel;
      if (newModel != null)
      {
        newModel.PropertyChanged += this.PreviousASMatchedModel_PropertyChanged;
      }
    }

    public GeoSoilDataModel GetPreviousModel()
    {
      return this.previousModel;
    }

    public string GetStringValue(string propertyName)
    {
      switch (propertyName)
      {
        case "G_Soil_Name":
          return this.G_Name;
        case "Consolidation":
          return this.G_Consolid;
        case "G_Calc_Met":
          return this.G_MoistureType;
        default:
          return null;
      }
    }

    public void RefreshValuesFromNorm()
    {
      if (this.G_Name != null)
      {
        // A special property name is raised so listeners can reload the default values; this
        // happens only for layers that have a name.
        this.NotifyPropertyChanged("SetDefaultValues");
      }
    }

    private bool Validate(double p)
    {
      string message = null;
      // Ranges are checked only under this calculation method: cohesive soils accept 0 to 0.75 and
      // other soils 0.2 to 1.0. A failing value shows a modal message and is rejected.
      if (this.IsInitialized && this.G_CalcMet == Resource.Strings.C_NEN_5140_2001)
      {
        if (this.G_IsCohesive)
        {
          if (p < 0.0 || p > 0.75)
          {
            message = Resource.Strings.V_ILMessage;
          }
        }
        else if (p < 0.2 || p > 1.0)
        {
          message = Resource.Strings.V_IDMessage;
        }
      }
      if (message != null)
      {
        MessageBox.Show(message, Resource.Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        return false;
      }
      return true;
    }

    public void Dispose()
    {
      if (this.previousModel != null)
      {
        this.previousModel.PropertyChanged -= this.PreviousASMatchedModel_PropertyChanged;
        this.previousModel = null;
      }
    }
  }
}

/*
 * Gives the ResultsService class a flat set of static helpers that each take loosely typed object
 * arguments, cast them to one concrete type and perform a single member access: a property read or
 * write, a method call, an event subscription or a library call. Callers can reach results
 * records, pile and calculation-layer models, soil layers, the geo data service, serialization
 * data and resource strings without holding typed references. No helper keeps state; each acts
 * only on the objects passed in, so any order rules come from the members being called. A wrong
 * argument type throws InvalidCastException at the cast, and a null target object throws
 * NullReferenceException when its member is touched. Every helper is marked NoInlining, so the JIT
 * keeps it as its own call instead of folding its body into the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Input;
using GeoRobot;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using GeoSoilProfile.SoilViewer;
using ResultsModule.Component;
using GeoCommonUtils;

namespace ResultsModule
{
	public partial class ResultsService : IResultsValidation, IResultsService, ISerializable, INotifyPropertyChanged
	{
		#region Results
		/// <summary>
		/// Reads the depth Z of one results record; the argument must be a KResults instance.
		/// SetResultZ below writes the same property.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetResultZ(object e) {
			return ((GeoSoilProfile.SoilViewer.KResults)e).Z;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetResultZ(object e, double n) {
			((GeoSoilProfile.SoilViewer.KResults)e).Z = n;
		}

		/// <summary>
		/// Kxx and Kxy each have only a setter in this file, so these proxies can store those two
		/// results but never read them back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetResultKxx(object e, double n) {
			((GeoSoilProfile.SoilViewer.KResults)e).Kxx = n;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetResultKxy(object e, double n) {
			((GeoSoilProfile.SoilViewer.KResults)e).Kxy = n;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearLowerResults(object e) {
			((Collection<GeoSoilProfile.SoilViewer.kResults>)e).Clear();
		}

		/// <summary>
		/// Empties a collection of KResults records in place, so every caller holding the same
		/// collection sees it empty afterwards; a read-only collection throws
		/// NotSupportedException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearUpperResults(object e) {
			((Collection<GeoSoilProfile.SoilViewer.KResults>)e).Clear();
		}
		#endregion

		#region Runtime
		/// <summary>
		/// Takes no arguments and returns nothing, so whatever it does happens inside the external
		/// static method it forwards to.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime() {
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
		}

		/// <summary>
		/// Turns an integer token into a RuntimeTypeHandle through an external static method;
		/// GetTypeFromHandle below can then turn that handle into a Type object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token) {
			return CGDPJFGPFALNEKJNPJPKNMCKLDHNCOCHCFNK.IGNBMHIPGKGPLIBHBLEBKMMFFPDNGOCGGEBM.e53w34m968awCm9P85taUZe(token);
		}

		/// <summary>
		/// Thin pass-through to Type.GetTypeFromHandle, returning the Type for a handle such as the
		/// one ResolveTypeHandle produces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle e) {
			return Type.GetTypeFromHandle(e);
		}

		/// <summary>
		/// Uses Delegate.Combine, so a null on either side returns the other delegate unchanged and
		/// two nulls give null; two non-null delegates of different types throw ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineDelegates(object e, object n) {
			return Delegate.Combine((Delegate)e, (Delegate)n);
		}
		#endregion

		#region Events
		/// <summary>
		/// Subscribes a handler to the soil-layer collection's CollectionChanged event; the handler
		/// arrives as object and is cast, and a null handler leaves the subscription list as it
		/// was.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSoilLayersCollectionChanged(object e, object n) {
			((ObservableCollection<GeoSoilDatabase.DB.GeoSoilDataModel>)e).CollectionChanged += (NotifyCollectionChangedEventHandler)n;
		}

		/// <summary>
		/// Works with any object that implements INotifyPropertyChanged, not just one model type,
		/// so the same proxy can attach handlers to pile, layer or service objects.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPropertyChanged(object e, object n) {
			((INotifyPropertyChanged)e).PropertyChanged += (PropertyChangedEventHandler)n;
		}

		/// <summary>
		/// Attaches to ItemPropertyChanged of the extended calculation collection, a different
		/// event from the collection's own CollectionChanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddItemPropertyChanged(object e, object n) {
			((ObservableCollectionExtended<CalculationDataModel>)e).ItemPropertyChanged += (PropertyChangedEventHandler)n;
		}

		/// <summary>
		/// Returns the name from PropertyChangedEventArgs as object; by the usual
		/// INotifyPropertyChanged convention a null or empty name means all properties may have
		/// changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPropertyName(object e) {
			return ((PropertyChangedEventArgs)e).PropertyName;
		}

		/// <summary>
		/// Callers can branch on the returned action (Add, Remove, Replace, Move or Reset) before
		/// reading index data that depends on it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static NotifyCollectionChangedAction GetCollectionAction(object e) {
			return ((NotifyCollectionChangedEventArgs)e).Action;
		}

		/// <summary>
		/// For events with no old items, such as Add or Reset, NotifyCollectionChangedEventArgs
		/// reports -1 here, so the value is only a real position for actions like Remove, Replace
		/// or Move.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetOldStartingIndex(object e) {
			return ((NotifyCollectionChangedEventArgs)e).OldStartingIndex;
		}
		#endregion

		#region Collections
		/// <summary>
		/// Counts calculation layers; GetSoilLayerCount below does the same for soil layers, and
		/// the two collections hold different element types.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCalculationCount(object e) {
			return ((Collection<CalculationDataModel>)e).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSoilLayerCount(object e) {
			return ((Collection<GeoSoilDatabase.DB.GeoSoilDataModel>)e).Count;
		}

		/// <summary>
		/// Removes one calculation layer by position; an index below 0 or at or above Count throws
		/// ArgumentOutOfRangeException, so with 3 layers only 0, 1 and 2 are valid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveCalculationAt(object e, int n) {
			((Collection<CalculationDataModel>)e).RemoveAt(n);
		}

		/// <summary>
		/// Empties the whole calculation collection in one call rather than removing items one by
		/// one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearCalculations(object e) {
			((Collection<CalculationDataModel>)e).Clear();
		}

		/// <summary>
		/// Counts the entries of a List of ResultsService.DefaultValues records, whose fields are
		/// read through the Default values helpers further down.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetDefaultValuesCount(object e) {
			return ((List<ResultsService.DefaultValues>)e).Count;
		}

		/// <summary>
		/// Together with DisposeObject, this covers the two steps of a foreach loop written out by
		/// hand: advance until MoveNext returns false, then dispose the enumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextItem(object e) {
			return ((IEnumerator)e).MoveNext();
		}

		/// <summary>
		/// The cast to IDisposable throws InvalidCastException if the enumerator or other object
		/// passed in does not implement it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object e) {
			((IDisposable)e).Dispose();
		}
		#endregion

		#region Math
		/// <summary>
		/// Follows Math.Min, so a NaN on either side gives NaN; for example Min(2.5, 1.0) returns
		/// 1.0, while Min(2.5, NaN) returns NaN.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double Min(double e, double n) {
			return Math.Min(e, n);
		}

		/// <summary>
		/// For doubles Math.Abs cannot overflow; for example Abs(-3.2) gives 3.2, and NaN stays
		/// NaN.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double Abs(double e) {
			return Math.Abs(e);
		}

		/// <summary>
		/// Takes a plain number rather than an object, so nothing is cast; the value goes unchanged
		/// to M1FactorUtility.GetM1Value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetM1Value(double relationValue) {
			return M1FactorUtility.GetM1Value(relationValue);
		}
		#endregion

		#region Geo data service
		/// <summary>
		/// This and the following service helpers read or set single members of an IGeoDataService;
		/// the instance can come from GetServiceGeoData at the end of this region.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedProfile(object e) {
			return ((IGeoDataService)e).SelectedProfile;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetObCollMoveWorkaround(object e) {
			return ((IGeoDataService)e).ObColl_Move_SLWorkaround;
		}

		/// <summary>
		/// Sets WPF's global Mouse.OverrideCursor, which affects the whole application rather than
		/// one control; passing null removes the override, and the call must run on the UI thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOverrideCursor(object e) {
			Mouse.OverrideCursor = (Cursor)e;
		}

		/// <summary>
		/// Writes the IsDrawingDisabled flag on the geo data service, the only setter in this
		/// region; every other member here is read-only through these proxies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDrawingDisabled(object e, bool n) {
			((IGeoDataService)e).IsDrawingDisabled = n;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetIsWaterPresent(object e) {
			return ((IGeoDataService)e).IsWaterPresent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetWaterLevel(object e) {
			return ((IGeoDataService)e).WaterLevel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSettlingCount(object e) {
			return ((IGeoDataService)e).IloscOsiadajacych;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetInterpolationLevel(object e) {
			return ((IGeoDataService)e).InterpolationLevel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetIsInterpolationDefinedByUser(object e) {
			return ((IGeoDataService)e).IsInterpolationDefinedByUser;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetSettlingCountChecked(object e) {
			return ((IGeoDataService)e).IloscOsiadajacychChecked;
		}

		/// <summary>
		/// Casts to IResultsService rather than IGeoDataService and returns the service as object,
		/// so the result can be handed straight to the IGeoDataService proxies above, whose casts
		/// succeed only if the instance implements that interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetServiceGeoData(object e) {
			return ((IResultsService)e).GetGeoDataService;
		}
		#endregion

		#region Pile
		/// <summary>
		/// Links a pile to a calculation layer by storing that layer in BaseSoil; both arguments
		/// are cast, so each must be of its exact model type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBaseSoil(object e, object n) {
			((PileDataModel)e).BaseSoil = (CalculationDataModel)n;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHz(object e, double value) {
			((PileDataModel)e).Hz = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetQ(object e) {
			return ((PileDataModel)e).Q;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetTsk(object e) {
			return ((PileDataModel)e).Tsk;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKp(object e, double value) {
			((PileDataModel)e).Kp = value;
		}

		/// <summary>
		/// Returns whatever PileDataModel.CalculateKb computes; writing a value into Kb is done
		/// separately by SetKb.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double CalculateKb(object e) {
			return ((PileDataModel)e).CalculateKb();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKb(object e, double value) {
			((PileDataModel)e).Kb = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKrx(object e, double value) {
			((PileDataModel)e).Krx = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double CalculateKry(object e) {
			return ((PileDataModel)e).CalculateKry();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKry(object e, double value) {
			((PileDataModel)e).Kry = value;
		}

		/// <summary>
		/// The function, type and technology getters return enum values of nested PileDataModel
		/// types, not objects, so callers can switch on them directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static PileDataModel.AllFunctions GetCurrentFunction(object e) {
			return ((PileDataModel)e).CurrentFunction;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static PileDataModel.AllTypes GetCurrentType(object e) {
			return ((PileDataModel)e).CurrentType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static PileDataModel.AllTechnologies GetCurrentTechnology(object e) {
			return ((PileDataModel)e).CurrentTechnologie;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetN0(object e) {
			return ((PileDataModel)e).N0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetN1x(object e) {
			return ((PileDataModel)e).N1x;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetN1y(object e) {
			return ((PileDataModel)e).N1y;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetN2x(object e) {
			return ((PileDataModel)e).N2x;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetN2y(object e) {
			return ((PileDataModel)e).N2y;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetKappa(object e) {
			return ((PileDataModel)e).Kappa;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetD(object e) {
			return ((PileDataModel)e).D;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetPileInterpolationLevel(object e) {
			return ((PileDataModel)e).InterpolationLevel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetNumberOfPilesSelected(object e) {
			return ((PileDataModel)e).NumberOfPilesSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetM1sCalculated(object e, double value) {
			((PileDataModel)e).M1s_calculated = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetM1wCalculated(object e, double value) {
			((PileDataModel)e).M1w_calculated = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetRMin(object e) {
			return ((PileDataModel)e).R_min;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetM2Calculated(object e, double value) {
			((PileDataModel)e).M2_calculated = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRs(object e, double value) {
			((PileDataModel)e).Rs = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRw(object e, double value) {
			((PileDataModel)e).Rw = value;
		}

		/// <summary>
		/// Each of M1s, M1w and M2 is reached here through several separate members: the plain
		/// property, calculated or user getter methods, and IsUserModified flag setters. Each proxy
		/// touches only its own member.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetM1s(object e) {
			return ((PileDataModel)e).M1s;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetM2(object e) {
			return ((PileDataModel)e).M2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetM1w(object e) {
			return ((PileDataModel)e).M1w;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetM1sCalculated(object e) {
			return ((PileDataModel)e).GetM1s_calculated();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetM1sUser(object e) {
			return ((PileDataModel)e).GetM1s_user();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetM1sUserModified(object e, bool value) {
			((PileDataModel)e).IsM1sUserModified = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetM1wCalculated(object e) {
			return ((PileDataModel)e).GetM1w_calculated();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetM1wUser(object e) {
			return ((PileDataModel)e).GetM1w_user();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetM1wUserModified(object e, bool value) {
			((PileDataModel)e).IsM1wUserModified = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetM2User(object e) {
			return ((PileDataModel)e).GetM2_user();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetM2UserModified(object e, bool value) {
			((PileDataModel)e).IsM2UserModified = value;
		}

		/// <summary>
		/// Runs the pile model's ControlUpdate method and returns nothing, so any effect shows only
		/// in the pile's own state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ControlUpdate(object e) {
			((PileDataModel)e).ControlUpdate();
		}
		#endregion

		#region Calculation layer
		/// <summary>
		/// Ident is a long, so it is returned without narrowing to int.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetIdent(object e) {
			return ((CalculationDataModel)e).Ident;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetIsBaseLayer(object e) {
			return ((CalculationDataModel)e).IsBaseLayer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerZ(object e) {
			return ((CalculationDataModel)e).Z;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerH(object e) {
			return ((CalculationDataModel)e).H;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerHzi(object e) {
			return ((CalculationDataModel)e).Hzi;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerT0(object e) {
			return ((CalculationDataModel)e).T0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetIsCohesive(object e) {
			return ((CalculationDataModel)e).IsCohesive;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetIdIl(object e) {
			return ((CalculationDataModel)e).IdIl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerFi(object e) {
			return ((CalculationDataModel)e).Fi;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerSn(object e) {
			return ((CalculationDataModel)e).Sn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerE0(object e) {
			return ((CalculationDataModel)e).E0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerNi(object e) {
			return ((CalculationDataModel)e).Ni;
		}

		/// <summary>
		/// G0 is the only layer value here with both a setter and a getter proxy; the other layer
		/// values are read-only through these helpers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLayerG0(object e, double value) {
			((CalculationDataModel)e).G0 = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerA2(object e) {
			return ((CalculationDataModel)e).A2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerSs(object e) {
			return ((CalculationDataModel)e).Ss;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerG0(object e) {
			return ((CalculationDataModel)e).G0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerSw(object e) {
			return ((CalculationDataModel)e).Sw;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetIsSaturated(object e) {
			return ((CalculationDataModel)e).IsSaturated;
		}

		/// <summary>
		/// Returns the layer's moisture type as object, which lets callers compare it against the
		/// resource texts using StringEquals or StringNotEquals at the end of the file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMoistureType(object e) {
			return ((CalculationDataModel)e).MoistureType;
		}

		/// <summary>
		/// Each flag setter below writes one IsUserModified flag on a calculation layer and leaves
		/// the value itself unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGammaPrimUserModified(object e, bool value) {
			((CalculationDataModel)e).IsGammaPrimUserModified = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLayerZc(object e) {
			return ((CalculationDataModel)e).Zc;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetZcUserModified(object e, bool value) {
			((CalculationDataModel)e).IsZcUserModified = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSnUserModified(object e, bool value) {
			((CalculationDataModel)e).IsSnUserModified = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSsUserModified(object e, bool value) {
			((CalculationDataModel)e).IsSsUserModified = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSwUserModified(object e, bool value) {
			((CalculationDataModel)e).IsSwUserModified = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetA2UserModified(object e, bool value) {
			((CalculationDataModel)e).IsA2UserModified = value;
		}
		#endregion

		#region Default values
		/// <summary>
		/// Each of the five defaults read here (Zc, Sn, Ss, Sw, A2) matches a calculation-layer
		/// member that also has a user-modified flag setter above.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetDefaultZc(object e) {
			return ((ResultsService.DefaultValues)e).Zc;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetDefaultSn(object e) {
			return ((ResultsService.DefaultValues)e).Sn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetDefaultSs(object e) {
			return ((ResultsService.DefaultValues)e).Ss;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetDefaultSw(object e) {
			return ((ResultsService.DefaultValues)e).Sw;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetDefaultA2(object e) {
			return ((ResultsService.DefaultValues)e).A2;
		}
		#endregion

		#region Soil layers
		/// <summary>
		/// The reads in this region cast to two different types: Z and H need a GeoSoilDataModel,
		/// while the G_ members need a GeoSoilEntity, so passing the wrong one throws
		/// InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetSoilZ(object e) {
			return ((GeoSoilDatabase.DB.GeoSoilDataModel)e).Z;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetSoilIdIl(object e) {
			return ((GeoSoilDatabase.DB.GeoSoilEntity)e).G_IDIL;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetSoilIsCohesive(object e) {
			return ((GeoSoilDatabase.DB.GeoSoilEntity)e).G_IsCohesive;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetSoilH(object e) {
			return ((GeoSoilDatabase.DB.GeoSoilDataModel)e).H;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetCapacityT(object e) {
			return ((GeoSoilDatabase.DB.GeoSoilEntity)e).G_CapacityT;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetCapacityQ(object e) {
			return ((GeoSoilDatabase.DB.GeoSoilEntity)e).G_CapacityQ;
		}
		#endregion

		#region Serializajca
		/// <summary>
		/// Returns a SerializationInfoEnumerator as object; it starts before the first entry, so
		/// MoveNextEntry must return true before GetEntryName is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSerializationEnumerator(object e) {
			return ((SerializationInfo)e).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEntryName(object e) {
			return ((SerializationInfoEnumerator)e).Name;
		}

		/// <summary>
		/// Returns false once every stored entry has been visited, which ends a loop over the saved
		/// names.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextEntry(object e) {
			return ((SerializationInfoEnumerator)e).MoveNext();
		}

		/// <summary>
		/// The name is cast to string and the value is read as the given Type; a missing name
		/// throws SerializationException, and a stored value that cannot be converted to that type
		/// throws as well.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSerializationValue(object e, object n, Type o) {
			return ((SerializationInfo)e).GetValue((string)n, o);
		}

		/// <summary>
		/// SerializationInfo.AddValue throws SerializationException if the same name is added
		/// twice, so each key can be written only once per save.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSerializationValue(object e, object n, object o) {
			((SerializationInfo)e).AddValue((string)n, o);
		}
		#endregion

		#region Strings & project
		/// <summary>
		/// Both moisture texts are read from a resource class at call time rather than cached, so
		/// each call returns the current resource value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMoistureType1Text() {
			return GeoSoilDatabase.Resource.Strings.Combo_DB_MoistureType1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMoistureType3Text() {
			return GeoSoilDatabase.Resource.Strings.Combo_DB_MoistureType3;
		}

		/// <summary>
		/// Both arguments are cast to string, so a non-string throws InvalidCastException while
		/// null is allowed. The == comparison is ordinal and case-sensitive, two nulls count as
		/// equal, and StringNotEquals returns the exact opposite.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object e, object n) {
			return (string)e == (string)n;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringNotEquals(object e, object n) {
			return (string)e != (string)n;
		}

		/// <summary>
		/// Reads RegionalSettings from a ProjectProperties instance, such as the one
		/// GetProjectProperties returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRegionalSettings(object e) {
			return ((GeoCommonUtils.ProjectProperties)e).RegionalSettings;
		}

		/// <summary>
		/// Returns the static GetThis instance of ProjectProperties without needing any argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProjectProperties() {
			return GeoCommonUtils.ProjectProperties.GetThis;
		}

		/// <summary>
		/// The first argument is the instance whose CopySelected runs, and the second is passed to
		/// it as the parameter; swapping them changes which object is acted on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopySelectedProject(object e, object n) {
			((GeoCommonUtils.ProjectProperties)e).CopySelected((GeoCommonUtils.ProjectProperties)n);
		}

		/// <summary>
		/// Returns the module's error message text from its resource class as object, for display
		/// by the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetErrorMessage() {
			return ResultsModule.Resource.ResultsModuleStrings.ResultsModule_ErrorMessage;
		}
		#endregion
	}
}

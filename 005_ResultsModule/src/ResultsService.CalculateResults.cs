/*
 * Builds the results table for a pile foundation from a soil profile and runs the full results
 * calculation. CalculateResults first refreshes the geological data. When the profile has at least
 * two entries, it builds a new row collection, runs the model calculation on it, and installs it
 * as the current results. It then sets the pile's base soil, depths and coefficients from those
 * results. SoilCollectionPreparation turns profile layers into rows, splitting a layer that
 * straddles the water level into a dry row and a saturated row, and rebuilds the shared
 * DefaultValuesCollection alongside them. Values and user-edit flags from an earlier result set
 * carry over to new rows with the same symbol and moisture type.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using Microsoft.Practices.Unity;
using System.Windows.Input;
using System.Collections.ObjectModel;
using GeoSoilProfile;
using GeoSoilDatabase.DB;

using ResultsModule.Component;
using GeoSoilProfile.SoilViewer;
using ResultsModule.Resource;

using GeoCommonUtils;

namespace ResultsModule
{
    public partial class ResultsService : IResultsValidation, IResultsService, ISerializable, INotifyPropertyChanged
    {
        //Метод подготоавливает временную коллекцию пластов, чтобы далее добавлять проверенные слои в таблице результатов

        protected ObservableCollectionExtended<CalculationDataModel> SoilCollectionPreparation(
            ObservableCollection<GeoSoilDataModel> soilCollection, ObservableCollectionExtended<CalculationDataModel> oldSoilCollection)
        {

            // New rows are gathered in a separate collection that the method returns. Neither
            // argument collection is modified.
            ObservableCollectionExtended<CalculationDataModel> tempCalculatedResults = new ObservableCollectionExtended<CalculationDataModel>();

            // DefaultValuesCollection is rebuilt on every call. Each row added below gets exactly
            // one DefaultValues entry, appended right after the row, so both collections keep the
            // same order and length.
            if (DefaultValuesCollection.Count > 0)
            {
                DefaultValuesCollection.Clear();
            }
            bool isFound = false; //находится ли ПГВ в каком-либо слое

            // The water level is stored as a positive depth so it can be compared with the
            // positive distances computed below. The field itself is overwritten, so later calls
            // also see the positive value; for example, -4.0 becomes 4.0.
            if (waterLevel < 0)
            {
                waterLevel = waterLevel * (-1.0);
            }
            double distanceToG, distanceToD;

            int index;

            DefaultValues defaultValue;

            DefaultValues defaultValues;




            foreach (var item in soilCollection)
            {

                if (item.IsInitialized)
                {
                    CalculationDataModel calculationDataModel = null;

                    // Negating Z gives the layer's bottom depth, and subtracting H from that gives
                    // its top depth. For example, Z = -5 and H = 2 give a top of 3 and a bottom of
                    // 5.
                    distanceToG = item.Z * (-1.0) - item.H;
                    // Растояние сверху слоя до подошвы фундамента
                    distanceToD = item.Z * (-1.0);
                    // Расстояние низа слоя до подошвы фундамента

                    if (isWaterPresent)
                    {

                        #region    Обработка условий: h выше; ; frist условие - оба растояния выше; второе условие - -hb < -н.в.

                        // A layer whose bottom is exactly at the water level still counts as dry.
                        // With water at 4, a layer from 3 to 4 lands here.
                        if (distanceToG <= waterLevel && distanceToD <= waterLevel)
                        {

                            calculationDataModel = new CalculationDataModel(false);
                            tempCalculatedResults.Add(calculationDataModel);
                        }
                        else
                        {
                            // A layer is split only when its top is strictly above the water level
                            // and its bottom is strictly below it. A layer whose top is exactly at
                            // the water level falls through to the saturated case.
                            if (distanceToG < waterLevel && distanceToD > waterLevel)
                            {
                                //Обработка условий: 1 - первое условие - растояние до воды меньше чем до низа фундамента; второе условие -  -hs > -н.в.
                                if (calculationDataModel == null)
                                {
                                    calculationDataModel = new CalculationDataModel();
                                }

                                double d, s;
                                // The two thicknesses add up to the layer's thickness. With a top
                                // of 3, a bottom of 5 and water at 4, d = 1 goes to the dry row
                                // and s = 1 to the saturated row.
                                d = waterLevel - distanceToG;
                                s = distanceToD - waterLevel;

                                // This row copies every soil property from the profile item and
                                // differs from the saturated part only in thickness and position.
                                // The false flag is the one this method uses for rows above the
                                // water; true is used for rows below it.
                                CalculationDataModel calculateDataModelDry = new CalculationDataModel(false)
                                {
                                    Color = item.G_Color,
                                    H = d,
                                    GammaD = item.G_GammaD,
                                    GammaS = item.G_GammaS,
                                    IsCohesive = item.G_IsCohesive,
                                    IdIl = item.G_IDIL,
                                    Symbol = item.G_Symbol,
                                    Zc = item.G_Zc,
                                    T0 = item.G_CapacityT,
                                    Ident = item.GUID,
                                    Ni = item.G_Ni,
                                    MoistureType = item.G_MoistureType,
                                    LayerName = item.G_Name,
                                    M0 = item.G_Mo,
                                    Q0 = item.G_CapacityQ,
                                    Consolidation = item.G_Consolid
                                };

                                // These calculations run before Z and E0 are assigned further
                                // down, so they see the row only as initialised so far.
                                // CalculateSSS is called once for Sw and once for Ss.
                                calculateDataModelDry.A2 = CalculateA2(calculateDataModelDry);
                                calculateDataModelDry.Sw = pileDataModel.CalculateSSS(calculateDataModelDry).Sw;
                                calculateDataModelDry.Ss = pileDataModel.CalculateSSS(calculateDataModelDry).Ss;
                                calculateDataModelDry.Sn = CalculateSn(calculateDataModelDry, pileDataModel);
                                tempCalculatedResults.Add(calculateDataModelDry);

                                // The dry part ends at the water level, so its bottom elevation is
                                // the negated water depth, for example -4 for water at 4.
                                calculateDataModelDry.Z = waterLevel * (-1.0);
                                calculateDataModelDry.E0 = item.G_Eo;

                                // Row numbers follow the row's position in the new collection,
                                // counting from 1.
                                var layerNumber = tempCalculatedResults.IndexOf(calculateDataModelDry) + 1;
                                calculateDataModelDry.LayerNumber = layerNumber;
                                calculateDataModelDry.LayerNumberDesignation = string.Format(ResultsModuleStrings.LayerNumberDesignation1Format, layerNumber);

                                // This entry holds the calculated Sn and GammaPrim and the profile
                                // Zc. Unlike entries for unsplit rows, it leaves A2, Sw and Ss
                                // unset.
                                defaultValue = new DefaultValues() { Symbol = item.G_Symbol, Sn = CalculateSn(calculateDataModelDry, pileDataModel), Zc = item.G_Zc, GammaPrim = CalculateGammaPrim(calculateDataModelDry) };
                                DefaultValuesCollection.Add(defaultValue);

                                CalculationDataModel calculateDataModelSaturated = new CalculationDataModel(true)
                                {
                                    Color = item.G_Color,
                                    H = s,
                                    GammaD = item.G_GammaD,
                                    GammaS = item.G_GammaS,
                                    IsCohesive = item.G_IsCohesive,
                                    IdIl = item.G_IDIL,
                                    Symbol = item.G_Symbol,
                                    Zc = item.G_Zc,
                                    T0 = item.G_CapacityT,
                                    Ident = item.GUID,
                                    Ni = item.G_Ni,
                                    MoistureType = item.G_MoistureType,
                                    LayerName = item.G_Name,
                                    M0 = item.G_Mo,
                                    Q0 = item.G_CapacityQ,
                                    Consolidation = item.G_Consolid
                                };
                                calculateDataModelSaturated.A2 = CalculateA2(calculateDataModelSaturated);
                                calculateDataModelSaturated.Sw = pileDataModel.CalculateSSS(calculateDataModelSaturated).Sw;
                                calculateDataModelSaturated.Ss = pileDataModel.CalculateSSS(calculateDataModelSaturated).Ss;
                                calculateDataModelSaturated.Sn = CalculateSn(calculateDataModelSaturated, pileDataModel);
                                tempCalculatedResults.Add(calculateDataModelSaturated);

                                // The saturated part keeps the original layer bottom, so the two
                                // rows together span from the layer's top to Z.
                                calculateDataModelSaturated.Z = item.Z;
                                calculateDataModelSaturated.E0 = item.G_Eo;

                                // The saturated row directly follows the dry row, so decrementing
                                // gives it the dry row's designation. For example, a dry row at
                                // position 2 gets LayerNumber 3, the saturated row at position 3
                                // gets LayerNumber 4, and both show designation 3.
                                index = tempCalculatedResults.IndexOf(calculateDataModelSaturated) + 1;
                                calculateDataModelSaturated.LayerNumber = index;
                                calculateDataModelSaturated.LayerNumberDesignation = string.Format(ResultsModuleStrings.LayerNumberDesignation1Format, --index);


                                // From here on, every later unsplit row's designation is one less
                                // than its LayerNumber, so numbering continues after the pair as
                                // if it were a single layer.
                                isFound = true;

                                defaultValues = new DefaultValues() { Symbol = item.G_Symbol, Sn = CalculateSn(calculateDataModelSaturated, pileDataModel), Zc = item.G_Zc, GammaPrim = CalculateGammaPrim(calculateDataModelSaturated) };
                                DefaultValuesCollection.Add(defaultValues);

                                // Earlier rows are matched only by symbol and moisture type, not
                                // by depth or position.
                                if (oldSoilCollection.Count > 0)
                                {
                                    //Копируем пластовые значения
                                    var collection = oldSoilCollection.Where(o => o.Symbol == item.G_Symbol && o.MoistureType == item.G_MoistureType);
                                    // With a single match, both halves take its values and
                                    // user-edit flags, so a value edited on one earlier row
                                    // applies to both parts. With no match, both halves keep their
                                    // calculated values.
                                    if (collection.Count() == 1)
                                    {
                                        var oldItem = collection.ToList()[0];
                                        calculateDataModelDry.Zc = oldItem.Zc;
                                        calculateDataModelDry.Sn = oldItem.Sn;
                                        calculateDataModelDry.IsZcUserModified = oldItem.IsZcUserModified;
                                        calculateDataModelDry.IsSnUserModified = oldItem.IsSnUserModified;

                                        calculateDataModelDry.GammaPrim = oldItem.GammaPrim;
                                        calculateDataModelDry.IsGammaPrimUserModified = oldItem.IsGammaPrimUserModified;

                                        calculateDataModelDry.Ss = oldItem.Ss;
                                        calculateDataModelDry.IsSsUserModified = oldItem.IsSsUserModified;

                                        calculateDataModelDry.Sw = oldItem.Sw;
                                        calculateDataModelDry.IsSwUserModified = oldItem.IsSwUserModified;

                                        calculateDataModelDry.A2 = oldItem.A2;
                                        calculateDataModelDry.IsA2UserModified = oldItem.IsA2UserModified;

                                        calculateDataModelSaturated.Zc = oldItem.Zc;
                                        calculateDataModelSaturated.Sn = oldItem.Sn;
                                        calculateDataModelSaturated.IsZcUserModified = oldItem.IsZcUserModified;
                                        calculateDataModelSaturated.IsSnUserModified = oldItem.IsSnUserModified;
                                        calculateDataModelSaturated.Ss = oldItem.Ss;
                                        calculateDataModelSaturated.IsSsUserModified = oldItem.IsSsUserModified;
                                        calculateDataModelSaturated.Sw = oldItem.Sw;
                                        calculateDataModelSaturated.IsSwUserModified = oldItem.IsSwUserModified;
                                        calculateDataModelSaturated.A2 = oldItem.A2;
                                        calculateDataModelSaturated.IsA2UserModified = oldItem.IsA2UserModified;

                                        calculateDataModelSaturated.GammaPrim = oldItem.GammaPrim;
                                        calculateDataModelSaturated.IsGammaPrimUserModified = oldItem.IsGammaPrimUserModified;
                                    }
                                    else
                                        if (collection.Count() > 1)
                                    {
                                        // With two or more matches, the first goes to the dry part
                                        // and the second to the saturated part, in the order of
                                        // the earlier collection. Any further matches are ignored.
                                        var oldItemDry = collection.ToList()[0];
                                        var oldItemSaturated = collection.ToList()[1];

                                        calculateDataModelDry.Zc = oldItemDry.Zc;
                                        calculateDataModelDry.Sn = oldItemDry.Sn;
                                        calculateDataModelDry.GammaPrim = oldItemDry.GammaPrim;
                                        calculateDataModelDry.Sw = oldItemDry.Sw;
                                        calculateDataModelDry.Ss = oldItemDry.Ss;
                                        calculateDataModelDry.A2 = oldItemDry.A2;

                                        calculateDataModelDry.IsZcUserModified = oldItemDry.IsZcUserModified;
                                        calculateDataModelDry.IsSnUserModified = oldItemDry.IsSnUserModified;
                                        calculateDataModelDry.IsGammaPrimUserModified = oldItemDry.IsGammaPrimUserModified;
                                        calculateDataModelDry.IsSwUserModified = oldItemDry.IsSwUserModified;
                                        calculateDataModelDry.IsSsUserModified = oldItemDry.IsSsUserModified;
                                        calculateDataModelDry.IsA2UserModified = oldItemDry.IsA2UserModified;

                                        calculateDataModelSaturated.Zc = oldItemSaturated.Zc;
                                        calculateDataModelSaturated.Sn = oldItemSaturated.Sn;
                                        calculateDataModelSaturated.GammaPrim = oldItemSaturated.GammaPrim;
                                        calculateDataModelSaturated.Ss = oldItemSaturated.Ss;
                                        calculateDataModelSaturated.Sw = oldItemSaturated.Sw;
                                        calculateDataModelSaturated.A2 = oldItemSaturated.A2;

                                        calculateDataModelSaturated.IsZcUserModified = oldItemSaturated.IsZcUserModified;
                                        calculateDataModelSaturated.IsSnUserModified = oldItemSaturated.IsSnUserModified;
                                        calculateDataModelSaturated.IsGammaPrimUserModified = oldItemSaturated.IsGammaPrimUserModified;
                                        calculateDataModelSaturated.IsSsUserModified = oldItemSaturated.IsSsUserModified;
                                        calculateDataModelSaturated.IsSwUserModified = oldItemSaturated.IsSwUserModified;
                                        calculateDataModelSaturated.IsA2UserModified = oldItemSaturated.IsA2UserModified;
                                    }
                                }

                                // The split rows are complete at this point, so the shared fill
                                // and numbering code below is skipped for them.
                                continue;

                            }
                            else
                            {
                                // This branch is reached only when the layer's top depth is at or
                                // below the water level, for example a layer from 4 to 6 with
                                // water at 4.
                                if (distanceToG >= waterLevel)
                                //обработка условия если слой ниже воды
                                {
                                    calculationDataModel = new CalculationDataModel(true);
                                    tempCalculatedResults.Add(calculationDataModel);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without groundwater, every layer is treated as dry regardless of its
                        // depth.
                        calculationDataModel = new CalculationDataModel(false);
                        tempCalculatedResults.Add(calculationDataModel);
                    }
                    #endregion

                    // For unsplit rows, this fills the single row created above with the item's
                    // full thickness and its own bottom Z, then calculates and numbers it.
                    if (calculationDataModel != null)
                    {
                        calculationDataModel.Color = item.G_Color;
                        calculationDataModel.H = item.H;
                        calculationDataModel.Z = item.Z;
                        calculationDataModel.GammaD = item.G_GammaD;
                        calculationDataModel.GammaS = item.G_GammaS;
                        calculationDataModel.IsCohesive = item.G_IsCohesive;
                        calculationDataModel.IdIl = item.G_IDIL;
                        calculationDataModel.Symbol = item.G_Symbol;
                        calculationDataModel.Zc = item.G_Zc;
                        calculationDataModel.E0 = item.G_Eo;
                        calculationDataModel.T0 = item.G_CapacityT;
                        calculationDataModel.Ident = item.GUID;
                        calculationDataModel.Ni = item.G_Ni;
                        calculationDataModel.MoistureType = item.G_MoistureType;
                        calculationDataModel.LayerName = item.G_Name;
                        calculationDataModel.M0 = item.G_Mo;
                        calculationDataModel.Q0 = item.G_CapacityQ;
                        calculationDataModel.Consolidation = item.G_Consolid;

                        // These values are calculated only after all inputs above have been set.
                        // CalculateSSS is called separately for Sw and for Ss.
                        calculationDataModel.A2 = CalculateA2(calculationDataModel);
                        calculationDataModel.Sw = pileDataModel.CalculateSSS(calculationDataModel).Sw;
                        calculationDataModel.Ss = pileDataModel.CalculateSSS(calculationDataModel).Ss;
                        calculationDataModel.Sn = CalculateSn(calculationDataModel, pileDataModel);

                        DefaultValues defValues;
                        // Unlike entries for split rows, this one also records A2, Sw and Ss. They
                        // are computed again here rather than read from the row.
                        defValues = new DefaultValues() { Symbol = item.G_Symbol, Sn = CalculateSn(calculationDataModel, pileDataModel), Zc = item.G_Zc, GammaPrim = CalculateGammaPrim(calculationDataModel), A2 = CalculateA2(calculationDataModel), Sw = pileDataModel.CalculateSSS(calculationDataModel).Sw, Ss = pileDataModel.CalculateSSS(calculationDataModel).Ss };
                        DefaultValuesCollection.Add(defValues);

                        // Only the first earlier row with the same symbol and moisture type is
                        // used, even when there are several.
                        if (oldSoilCollection.Count > 0)
                        {
                            //Копируем пластовые значения
                            var currentLayer = oldSoilCollection.Where(o => o.Symbol == item.G_Symbol && o.MoistureType == item.G_MoistureType);
                            if (currentLayer.Count() > 0)
                            {
                                var oldCalculationDataModel = currentLayer.ToList()[0];
                                // If the earlier row's Zc is zero, the profile Zc set above is
                                // kept and its user-edit flag is not copied. Any other Zc is
                                // carried over together with its flag.
                                if (oldCalculationDataModel.Zc == 0)
                                {
                                    calculationDataModel.Zc = item.G_Zc;
                                }
                                else
                                {
                                    calculationDataModel.Zc = oldCalculationDataModel.Zc;
                                    calculationDataModel.IsZcUserModified = oldCalculationDataModel.IsZcUserModified;
                                }

                                // The remaining values and their flags are carried over
                                // unconditionally, replacing the ones just calculated, so earlier
                                // values take precedence over recalculation.
                                calculationDataModel.Sn = oldCalculationDataModel.Sn;
                                calculationDataModel.IsSnUserModified = oldCalculationDataModel.IsSnUserModified;

                                calculationDataModel.GammaPrim = oldCalculationDataModel.GammaPrim;
                                calculationDataModel.IsGammaPrimUserModified = oldCalculationDataModel.IsGammaPrimUserModified;

                                calculationDataModel.Ss = oldCalculationDataModel.Ss;
                                calculationDataModel.IsSsUserModified = oldCalculationDataModel.IsSsUserModified;

                                calculationDataModel.Sw = oldCalculationDataModel.Sw;
                                calculationDataModel.IsSwUserModified = oldCalculationDataModel.IsSwUserModified;

                                calculationDataModel.A2 = oldCalculationDataModel.A2;
                                calculationDataModel.IsA2UserModified = oldCalculationDataModel.IsA2UserModified;
                            }
                        }


                        // Example: a first row at position 0 gets number 1 and designation 1. A
                        // split pair at positions 1 and 2 gets LayerNumbers 2 and 3, both with
                        // designation 2. A later row at position 3 gets LayerNumber 4 and
                        // designation 3.
                        int number = tempCalculatedResults.IndexOf(calculationDataModel) + 1;
                        calculationDataModel.LayerNumber = number;
                        // isFound becomes true only after a split pair, and the shift it causes is
                        // always exactly one.
                        if (!isFound)
                        {
                            calculationDataModel.LayerNumberDesignation = number.ToString();
                        }
                        else
                        {
                            calculationDataModel.LayerNumberDesignation = (number - 1).ToString();
                        }
                    }
                }

            }

            return tempCalculatedResults;
        }

        //метод предоставляет пласт из колекции слоев, который залегает ниже свода грунтовых напоров
        protected CalculationDataModel FindBaseSoil()
        {
            // Returns the row the pile toe stands in (the last one, in collection order), or null
            // when the toe is in none.
            CalculationDataModel res = null;
            foreach (var item in _CalculatedResults)
            {
                if (item.IsBaseLayer)
                {
                    res = item;
                }
            }
            return res;
        }

        /// <summary>
        /// Performs linear interpolation. It returns the value at pieceLength along entireLength,
        /// running from the GetDifferenceBetweenNumbers result at zero up to the larger of y1 and
        /// y2 at entireLength. For example, an offset of 2, a larger value of 6, entireLength 10
        /// and pieceLength 5 give 5·(6−2)/10 + 2 = 4.
        /// </summary>
        public double TalesAssertion(double entireLength, double pieceLength, double y1, double y2)
        {
            double differenceBetweenNumbers, maxNumber, result;

            differenceBetweenNumbers = GetDifferenceBetweenNumbers(y1, y2);
            // по правилу Фалеса: AC/A1C1=ВС/В1С1, то есть нам нужено 3 параметра, чтобы найти четвертый
            maxNumber = Math.Max(y1, y2);//ищем макс. глубину, соотвестствующую расстоянию от низа конуса сваи до дна слоя, или расстоянию от низа конуса до нв
            // When entireLength is zero, this double division yields infinity or NaN rather than
            // throwing an exception.
            result = (pieceLength * (maxNumber - differenceBetweenNumbers)) / entireLength; //искомое расстояние 
            return result + differenceBetweenNumbers;

        }

        public void CalculateResults()
        {
            ObservableCollectionExtended<CalculationDataModel> tempData = null;
            // The wait cursor is cleared only at the end of the method. An exception thrown in
            // between leaves it set. Without the results screen there is no cursor to set.
            if (ViewFromGUI != null) SetWaitCursor(true);

            // The geo data and parameters are refreshed first, so the count check and soil
            // initialisation below see the current profile.
            UpdateGeoData(geoDataService, true);
            SetParameters();

            // At least two profile entries are needed. With fewer, the previous results are
            // cleared instead of recalculated.
            if (geoDataService.GetCollection().Count >= 2)
            {
                // Water presence, water level, IloscOsiadajacych and the interpolation settings
                // are all read from the geo data service at this point.
                InitializeSoilsCollection(geoDataService.GetCollection(), geoDataService.IsWaterPresent, geoDataService.WaterLevel, geoDataService.IloscOsiadajacych, geoDataService.InterpolationLevel, geoDataService.IsInterpolationDefinedByUser);
                tempData = SetModel();

                // The calculation runs on tempData before it replaces _CalculatedResults, so the
                // current collection is swapped only after calculation is finished.
                CalculateModel(tempData);

                // The handler is attached before the collection is published, so edits to any of
                // its rows reach solisDataModel_ItemPropertyChanged.
                tempData.ItemPropertyChanged += new PropertyChangedEventHandler(solisDataModel_ItemPropertyChanged);
                _CalculatedResults = tempData;

                // The order matters: the base soil, Hz and Hn must be set before the dependent
                // pile calculations run. Those calculations run in sequence because each step may
                // depend on the one before it.
                pileDataModel.BaseSoil = FindBaseSoil();
                // Hz comes from the parameterless overload of LungthOfOnePileFoundation, the same
                // one CalculateInValidateRowData uses for index 0.
                pileDataModel.Hz = LungthOfOnePileFoundation();
                pileDataModel.Hn = _ReferenceDepth;
                pileDataModel.Kp = pileDataModel.CalculateKp();
                pileDataModel.Kb = pileDataModel.CalculateKb();
                pileDataModel.Krx = pileDataModel.CalculateKrx();
                pileDataModel.Kry = pileDataModel.CalculateKry();
            }
            else
            {
                // Both coefficient result lists and the results table are emptied, so nothing from
                // an earlier run remains when the profile has fewer than two entries.
                kxResults.Clear();
                kResults_v.Clear();
                CalculatedResults.Clear();
            }

            // Drawing is re-enabled on both paths, whether or not results were calculated.
            geoDataService.IsDrawingDisabled = false;
            if (ViewFromGUI != null) SetWaitCursor(false);
        }

        /// <summary>
        /// Returns the negated difference between the pile depth at the reference depth and the
        /// one-pile foundation length. Index 0 uses the parameterless length, and positive indexes
        /// use the indexed overload.
        /// </summary>
        private double CalculateInValidateRowData(bool aboveupperlinewater, int i)
        {
            double h = 0;
            // Rows flagged as above the upper water line, and negative indexes, leave h at 0, so
            // the result is -0.0, which compares equal to 0.
            if (!aboveupperlinewater)
            {
                if (i == 0)
                {
                    h = CalculatePileDepth(_ReferenceDepth) - LungthOfOnePileFoundation();
                }
                else if (i > 0)
                {
                    h = CalculatePileDepth(_ReferenceDepth) - LungthOfOnePileFoundation(i);
                }
            }
            // The sign is flipped on return. For example, a pile depth of 12 and a length of 9
            // give h = 3 and a result of -3.
            return -(h);
        }
    }
}

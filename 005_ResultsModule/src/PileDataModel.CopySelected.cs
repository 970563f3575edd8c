/*
 * Copies a fixed set of pile settings from another PileDataModel into this one while the current
 * PropertyChanged subscribers are detached. The handler list is read once from
 * propertyChangedHandler, and each handler is removed through the PropertyChanged event. Then the
 * values are assigned in groups: type and technology, M, R11 to R22 and N, the section geometry
 * and layout, and last the user values with their flags. The same handlers are added back at the
 * end, so any notification raised by the assignments reaches none of them.
 */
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
            // The invocation list is taken as an array before anything changes, so the loop below
            // and the re-adding loop work from the same snapshot. With no subscribers the delegate
            // is null and an empty array makes both loops do nothing.
            Delegate[] handlers = propertyChangedHandler != null ? propertyChangedHandler.GetInvocationList() : new Delegate[0];
            foreach (PropertyChangedEventHandler handler in handlers)
                PropertyChanged -= handler;

            // The type and technology are copied as is. The members of the other product's
            // copy (method, bell, pile kind, job and the twenty parameters) have no place here:
            // those lines stand in PileDataModel.CopyOtherProduct.cs, out of the build.
            this.CurrentType = model.CurrentType;
            // Each selection is copied together with its name, so the two stay in step with the
            // source instead of mixing this model's name with the source's value.
            this.TypeName = model.TypeName;
            this.CurrentTechnologie = model.CurrentTechnologie;
            this.CurrentTechnologyOfRealizationName = model.CurrentTechnologyOfRealizationName;

            // These six values are copied straight across with no conversion.
            this.M = model.M;
            this.R11 = model.R11;
            this.R12 = model.R12;
            this.R21 = model.R21;
            this.R22 = model.R22;
            this.N = model.N;

            // What the Piles tab sets: the section and its dimensions, the length, the cap level,
            // the function and the support layout with its spacings.
            this.CurrentSection = model.CurrentSection;
            this.CurrentSectionName = model.CurrentSectionName;
            this.Circle_D = model.Circle_D;
            this.Circle_Dp = model.Circle_Dp;
            this.Square_A = model.Square_A;
            this.Rectangle_A = model.Rectangle_A;
            this.Rectangle_B = model.Rectangle_B;
            this.Circuit_O = model.Circuit_O;
            this.Surface_A = model.Surface_A;
            this.Wall_D = model.Wall_D;
            this.Pipe_Dw = model.Pipe_Dw;
            this.Pipe_Dz = model.Pipe_Dz;
            this.Length = model.Length;
            this.LevelOfCap = model.LevelOfCap;
            this.CurrentFunction = model.CurrentFunction;
            this.CurrentFunctionName = model.CurrentFunctionName;
            this.CurrentSupportsDistribution = model.CurrentSupportsDistribution;
            this.CurrentSupportsDistributionName = model.CurrentSupportsDistributionName;
            this.SupportsDist_A = model.SupportsDist_A;
            this.HI = model.HI;
            this.AI = model.AI;
            this.AII = model.AII;

            // What the results screen's pile grid sets: the user values, copied through their
            // fields (their setters raise KChanged, which recalculates, or read the base soil),
            // then their flags.
            this.CKPBGCENKGOJLEMMLHKANOIPLMAMBHJCOBEF = model.CKPBGCENKGOJLEMMLHKANOIPLMAMBHJCOBEF;
            // The assignments alternate between a value and its IsXxxUserModified flag. Because
            // each flag is set after its value, the flag ends up equal to the source's flag even
            // if setting the value changed it.
            this.IsS0UserModified = model.IsS0UserModified;
            this.LFJNGHKFLPNBKBJANHDAOJGDDFNJBIBEJEKI = model.LFJNGHKFLPNBKBJANHDAOJGDDFNJBIBEJEKI;
            this.IsApUserModified = model.IsApUserModified;
            this.AIHLANKOKIONKKDIBHENCCFMOEDKFHJCKBJI = model.AIHLANKOKIONKKDIBHENCCFMOEDKFHJCKBJI;
            this.IsSpUserModified = model.IsSpUserModified;
            this.BFLFNGBCIADJKOPNJGMOJBCEPKHEGEFFFHLO = model.BFLFNGBCIADJKOPNJGMOJBCEPKHEGEFFFHLO;
            this.IsIpxUserModified = model.IsIpxUserModified;
            this.HELPKAMMIHLNOMBONELAFMGBCEPMLODFCCLN = model.HELPKAMMIHLNOMBONELAFMGBCEPMLODFCCLN;
            this.IsIpyUserModified = model.IsIpyUserModified;
            this.MAFLLFOJDMBPOPKCAKMAAFHEAALHIIJAAGAK = model.MAFLLFOJDMBPOPKCAKMAAFHEAALHIIJAAGAK;
            this.IsN1xUserModified = model.IsN1xUserModified;
            this.BLLLCGFHNOBNEGGMJDDBJMKLJJDDNJPHNKJB = model.BLLLCGFHNOBNEGGMJDDBJMKLJJDDNJPHNKJB;
            this.IsN2xUserModified = model.IsN2xUserModified;
            this.CFGEHOABGFCDHJELNNLIKGGDEOADGNAPDHDJ = model.CFGEHOABGFCDHJELNNLIKGGDEOADGNAPDHDJ;
            this.IsN1yUserModified = model.IsN1yUserModified;
            this.KIEELMMNGLPLDCBLCJKAAAHOGHLDGACIOLKC = model.KIEELMMNGLPLDCBLCJKAAAHOGHLDGACIOLKC;
            this.IsN2yUserModified = model.IsN2yUserModified;
            this.GNLNDKKGGHAPPFGMDKKKHBBBMBNJIBEIGMHA = model.GNLNDKKGGHAPPFGMDKKKHBBBMBNJIBEIGMHA;
            this.IsM1sUserModified = model.IsM1sUserModified;
            this.LJJCHBMHBKAAFEIEEFOBJPFENFGFMMNOLIHN = model.LJJCHBMHBKAAFEIEEFOBJPFENFGFMMNOLIHN;
            this.IsM1wUserModified = model.IsM1wUserModified;
            this.CJCEAKOPMNEFOMPKPENNJLEMJANKFFEFPAGF = model.CJCEAKOPMNEFOMPKPENNJLEMJANKFFEFPAGF;
            this.IsM2UserModified = model.IsM2UserModified;
            // Each K value has a user entry and a checked flag. Krx_user and Kry_user share the
            // single Kr_checked flag, which is copied after both of them.
            this.Kp_user = model.Kp_user;
            this.Kp_checked = model.Kp_checked;
            this.Kb_user = model.Kb_user;
            this.Kb_checked = model.Kb_checked;
            this.Krx_user = model.Krx_user;
            this.Kry_user = model.Kry_user;
            this.Kr_checked = model.Kr_checked;

            // The same snapshot is subscribed again in its original order, so the listeners are
            // the ones that were attached before the call. This method raises no notification of
            // its own for the copied values once the handlers are back.
            foreach (PropertyChangedEventHandler handler in handlers)
                PropertyChanged += handler;
        }
    }
}

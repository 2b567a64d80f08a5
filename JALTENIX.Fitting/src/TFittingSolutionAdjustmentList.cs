/*
 * Builds an ordered list of suggested fitting adjustments for one complaint category and issue
 * index. Because the list is an ObservableCollection, a UI can bind to it directly. The
 * constructor stores the product specification and the current instrument style, then dispatches
 * once on the category to one loader. That loader clears the list and appends entries for the
 * issue index. Each entry pairs a localized description with a step count and, for device changes,
 * a list of named parameters with a value, a byte type and an operation; reminder entries carry
 * only text. Product capabilities, channel count and supported styles decide which optional
 * entries appear.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Fitting.Prescriptions;
using JALTENIX.Fitting.Autofit;
using JALTENIX.Products.Specifications;
using Localization = JALTENIX.App.Localization;

namespace JALTENIX.Fitting
{
    /// <summary>
    /// The order of the Add calls inside each loader is the order consumers see, so moving a block
    /// changes what is listed first. The list is filled only from the constructor. Assigning
    /// ProductSpecs or ProductStyle later does not rebuild it, so a different product, style,
    /// category or issue needs a new instance.
    /// </summary>
    public class TFittingSolutionAdjustmentList : ObservableCollection<TFittingSolutionAdjustment>
    {
        /// <summary>
        /// Loader branches read NoiseReduction, AdaptiveFeedbackCanceller, Channels and Styles from
        /// this specification while the list is being built. Any branch that reads it throws
        /// NullReferenceException if it is null. Several branches read nothing from it, for example
        /// Feedback issues 1 and 2, every Sound Quality issue from 4 up, Loudness issues 0 and 3,
        /// and Own Voice issues 1 and 2.
        /// </summary>
        private TProductSpecification _ProductSpecs;
        /// <summary>
        /// Plain pass-through property. Assigning it after construction replaces only the stored
        /// reference; entries already chosen from the old specification stay in the list unchanged.
        /// </summary>
        public TProductSpecification ProductSpecs
        {
            get { return _ProductSpecs; }
            set { _ProductSpecs = value; }
        }

        /// <summary>
        /// This is the style in use, which is distinct from the Styles collection on the
        /// specification. Only the feedback-canceller suggestion consults it, and only to exclude
        /// MiniCIC. Undefined is the initialiser value, but both constructors overwrite it before
        /// any loader runs.
        /// </summary>
        private TInstrumentStyle _ProductStyle = TInstrumentStyle.Undefined;
        /// <summary>
        /// The setter only stores the value. The feedback-canceller decision made during
        /// construction is not re-evaluated when the style changes afterwards.
        /// </summary>
        public TInstrumentStyle ProductStyle
        {
            get { return _ProductStyle; }
            set { _ProductStyle = value; }
        }

        /// <summary>
        /// aSolutionIssueIndex is a zero-based index into the cases of the chosen category's
        /// loader. An index with no matching case leaves the list empty, and no exception is
        /// raised. Example: (Speech, 1, any specification, any style) yields exactly one entry, the
        /// 1.0–1.5 kHz gain increase on BEQ03 and BEQ04, because that case reads neither field.
        /// </summary>
        public TFittingSolutionAdjustmentList(TFittingSolutionCategoryType aSolutionType, int aSolutionIssueIndex, TProductSpecification aProductSpecs, 
                                              TInstrumentStyle aStyle)
            : base()
        {
            // Both fields must be assigned before population, because the loaders read them while
            // building entries. Moving either assignment after the populate call would make the
            // loaders see a null specification or the Undefined style.
            _ProductSpecs = aProductSpecs;
            // The assignment happens once; no later code changes the style this instance was built
            // for. That matters because the canceller entry was chosen using this value.
            _ProductStyle = aStyle;
            // Population happens here and nowhere else. base() has already produced an empty
            // collection, so the loader's own Clear has nothing to remove on this path and raises
            // only an empty reset.
            PopulateListFromSelectedIssue(aSolutionType, aSolutionIssueIndex);
        }

        /// <summary>
        /// Chains to the main constructor with Feedback, issue 0, a newly constructed
        /// TProductSpecification and BTE. A default instance therefore already holds the feedback
        /// issue 0 list. BTE is not MiniCIC, so the canceller entry depends only on whatever
        /// AdaptiveFeedbackCanceller default the TProductSpecification constructor leaves, and the
        /// style reminders depend on its default Styles.
        /// </summary>
        public TFittingSolutionAdjustmentList()
            : this(TFittingSolutionCategoryType.Feedback, 0, new TProductSpecification(), TInstrumentStyle.BTE)
        { }

        /// <summary>
        /// Routes to exactly one loader by category. A category value outside the five handled
        /// cases matches nothing and adds nothing. Each loader clears the list itself, so this
        /// dispatcher does not. In every loader, all parameters use TParamType.Byte. Equalizer,
        /// compression-ratio and overall-gain moves use ParamValue 2, while TK, MPO,
        /// noise-reduction and canceller parameters use 1.
        /// </summary>
        private void PopulateListFromSelectedIssue(TFittingSolutionCategoryType aSolutionCategory, int aSolutionIssueIndex)
        {
            switch (aSolutionCategory)
            {
                // Each case below passes the same issue index straight through. Index meanings are
                // per category, so index 0 under Feedback and index 0 under Speech are unrelated
                // lists.
                case TFittingSolutionCategoryType.Feedback:
                    LoadAdjForFeedback(aSolutionIssueIndex);
                    break;
                case TFittingSolutionCategoryType.SoundQuality:
                    LoadAdjForSoundQuality(aSolutionIssueIndex);
                    break;
                case TFittingSolutionCategoryType.Loudness:
                    LoadAdjForLoudness(aSolutionIssueIndex);
                    break;
                case TFittingSolutionCategoryType.OwnVoice:
                    LoadAdjForOwnVoice(aSolutionIssueIndex);
                    break;
                // Speech is the last handled category. A new category value needs both a case here
                // and a loader; otherwise instances built with it stay empty.
                case TFittingSolutionCategoryType.Speech:
                    LoadAdjForSpeech(aSolutionIssueIndex);
                    break;
            }
        }

        /// <summary>
        /// This function returns whether the current style in round transducer (Mini-CIC)
        /// </summary>
        /// <param name="aStyle">Style in fitting software</param>
        /// <returns>True if round transducer, false in any other cases</returns>
        private static bool FindStyleMiniCIC(TInstrumentStyle aStyle)
        {
            // Returns true for MiniCIC alone. Undefined, the field's initial value, returns false
            // like every other style. Being static, it reads no instance state, so its result does
            // not depend on whether _ProductStyle has been assigned yet.
            if (aStyle == TInstrumentStyle.MiniCIC)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Feedback solutions
        private void LoadAdjForFeedback(int aSelectedIssueIndex)
        {
            // Clearing first means a repeated call replaces the list rather than appending to it.
            // On an ObservableCollection, Clear raises one Reset notification and each following
            // Add raises its own Add notification, so bound views empty once and then grow entry
            // by entry.
            this.Clear();
            // Index 0 builds the long whistling list. Index 1 gives two physical-review reminders.
            // Index 2 gives an overall-gain cut and a phone-position reminder. Any other index
            // leaves the list empty. In index 0 the equalizer entries overlap: BEQ07 and BEQ08
            // appear in both the 2.5–3.5 kHz cut and the 3.0–7.2 kHz cut, and BEQ09 to BEQ12
            // appear in both the 4.2–7.2 kHz cut and the 3.0–7.2 kHz cut. Each entry's parameter
            // list is therefore not exclusive of the others.
            switch (aSelectedIssueIndex)
            {
                // Entries run from device actions to physical checks: the optional canceller
                // enable, three equalizer gain cuts of 2, 2 and 3 steps, an overall-gain cut, then
                // text reminders, some of which depend on supported styles. Example: a
                // specification with the canceller, Styles containing RIC but not ITE, and current
                // style BTE gives nine entries. Without the canceller it gives eight, and adding
                // ITE to Styles adds two more.
                case 0: //"High-frequency whistling (sensation of easy feedback)."
                    // Both conditions must hold. The specification must report the canceller, and
                    // the current style, not the supported-styles list, must not be MiniCIC. When
                    // either fails, the list starts with the 2.5–3.5 kHz equalizer cut, and every
                    // other entry of this case is unaffected.
                    if (_ProductSpecs.AdaptiveFeedbackCanceller == true && _ProductStyle != TInstrumentStyle.MiniCIC)
                    {
                        // This is the only entry in the class that uses the Set operation.
                        // FBC_Enable is set to 1 rather than stepped up or down, and TotalSteps is
                        // 1 here, where the gain entries that follow use 2 or 3.
                        this.Add(new TFittingSolutionAdjustment()
                                     {
                                         Description = String.Format("{0}: {1}", Localization.Resources.rsAdaptive, String.Format(Localization.Resources.rsEnableX, Localization.Resources.rsAdaptiveFeedbackCanceller)),
                                         TotalSteps = 1,
                                         ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                         {
                                                             new TSolutionParamToAdjust() {ParamName = "FBC_Enable", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Set }
                                                         }
                                     });
                    }

                    //BEQ 06 - 2500Hz
                    this.Add(new TFittingSolutionAdjustment()
                                 {
                                     Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "2.5 - 3.5 kHz")),
                                     TotalSteps = 2,
                                     ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                     {
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ06_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ07_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ08_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                     }
                                 });

                    //BEQ 09 - 4500Hz
                    this.Add(new TFittingSolutionAdjustment()
                                 {
                                     Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "4.2 - 7.2 kHz")),
                                     TotalSteps = 2,
                                     ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                     {
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ09_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ10_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ11_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ12_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                     }
                                 });

                    //BEQ 07, 08, 09, 10, 11, & 12 - 3000Hz and above
                    this.Add(new TFittingSolutionAdjustment()
                                 {
                                     Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "3.0 - 7.2 kHz")),
                                     TotalSteps = 3,
                                     ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                     {
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ07_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ08_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ09_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ10_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ11_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                         new TSolutionParamToAdjust() {ParamName = "BEQ12_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                     }
                                 });

                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                                 {
                                     Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsOverallGain)),
                                     TotalSteps = 3,
                                     ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                     {
                                                         new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                     }
                                 });

                    //Check ear canal for wax debris
                    this.Add(new TFittingSolutionAdjustment()
                                 {
                                     Description = Localization.Resources.rsCheckEarCanalForWaxDebris,
                                     TotalSteps = 0
                                 });
                    //Check receiver direction and canal length
                    if (_ProductSpecs.Styles.Contains(TInstrumentStyle.RIC) || _ProductSpecs.Styles.Contains(TInstrumentStyle.RIE) || _ProductSpecs.Styles.Contains(TInstrumentStyle.MiniRIC))
                    {
                        // The receiver-direction reminder appears when the product's Styles list
                        // contains any of RIC, RIE or MiniRIC. _ProductStyle plays no part, so a
                        // fitting in another style of such a product still shows it.
                        this.Add(new TFittingSolutionAdjustment()
                                     {
                                         Description = Localization.Resources.rsCheckReceiverDirectionAndCanalLength,
                                         TotalSteps = 0
                                     });
                    }

                    //Reduce vent size
                    this.Add(new TFittingSolutionAdjustment()
                                 {
                                     Description = Localization.Resources.rsReduceVent,
                                     TotalSteps = 0
                                 });

                    //Domed External Receivers: move the domes tighter
                    if (_ProductSpecs.Styles.Contains(TInstrumentStyle.RIC) || _ProductSpecs.Styles.Contains(TInstrumentStyle.RIE) || _ProductSpecs.Styles.Contains(TInstrumentStyle.MiniRIC))
                    {
                        // This repeats the same three-style test as the receiver reminder so that
                        // the vent reminder stays between the two. Merging both blocks into one
                        // test would move the dome suggestion ahead of the vent reminder.
                        this.Add(new TFittingSolutionAdjustment()
                                     {
                                         Description = Localization.Resources.rsIncreaseDomeSizeToBeMoreClosed,
                                         TotalSteps = 0
                                     });
                    }

                    // ITE support appends two reminders after all other entries of this case. A
                    // product whose Styles list holds both ITE and a receiver style gets both the
                    // receiver reminders and these two.
                    if (_ProductSpecs.Styles.Contains(TInstrumentStyle.ITE))
                    {
                        //new mold reminder
                        this.Add(new TFittingSolutionAdjustment()
                                     {
                                         Description = Localization.Resources.rsUseNewAndAccurateEarMoldForTightFit,
                                         TotalSteps = 0
                                     });

                        //heavy tubing reminder
                        this.Add(new TFittingSolutionAdjustment()
                                     {
                                         Description = Localization.Resources.rsUseSuperHeavyThickWall13TubingForMoreAttenuation,
                                         TotalSteps = 0
                                     });
                    }


                    break;

                // Index 1 yields two text-only reminders and no device parameters. It reads
                // nothing from the specification or the style, so the result is the same for every
                // product.
                case 1:
                    // Entries built with only Description and TotalSteps 0 set no ParamToAdjust.
                    // The property keeps whatever TFittingSolutionAdjustment initialises it to, so
                    // code that walks parameters must cope with these text-only entries.
                    this.Add(new TFittingSolutionAdjustment()
                                 {
                                     Description = Localization.Resources.rsReviewPhysicalFittingOfInstrumentInTheEar,
                                     TotalSteps = 0
                                 });
                    this.Add(new TFittingSolutionAdjustment()
                                 {
                                     Description = Localization.Resources.rsReviewPhysicalFactorsSuchAsChewingObjectsCloseToHeadEtc,
                                     TotalSteps = 0
                                 });
                    break;

                // Index 2 reuses the overall-gain cut from index 0 with the same value 2, Decrease
                // and 3 steps, then adds a phone-position reminder. The two copies are built
                // separately, so editing one does not change the other.
                case 2:
                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                                 {
                                     Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsOverallGain)),
                                     TotalSteps = 3,
                                     ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                     {
                                                         new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                     }
                                 });
                    //Reposition phone
                    this.Add(new TFittingSolutionAdjustment()
                                 {
                                     Description = Localization.Resources.rsRepositionPhoneByEarDifferentAngle,
                                     TotalSteps = 0
                                 });
                    break;
            }
        }

        //Sound Quality solutions
        private void LoadAdjForSoundQuality(int aSelectedIssueIndex)
        {
            // Clears first, like every loader. Sound-quality issues 0 to 5 mix equalizer moves,
            // compression-ratio and TK changes scaled to _ProductSpecs.Channels, and MPO changes.
            // Channel-dependent entries appear only when Channels is exactly 2, 4, 6 or 8; any
            // other count skips them silently.
            this.Clear();
            // Only index 2 reads this. There it becomes the channel-range text inside the TK
            // description. Other indices leave it empty and never read it.
            string tmpChannelOrder = "";

            // An index outside 0 to 5 matches nothing and leaves the list empty after the Clear
            // above.
            switch (aSelectedIssueIndex)
            {
                // Example with 4 channels and noise reduction available: noise-reduction increase,
                // BEQ01–02 cut, channel-1 ratio increase, BEQ04–08 increase, overall-gain cut,
                // then the call-support text, six entries in all. With 8 channels the ratio entry
                // covers C1 and C2 instead. With 3 channels the ratio entry is skipped and five
                // remain. Without noise reduction, one fewer in each case.
                case 0: //"The speech is muffled or dull, Specs indicate steeply sloping hearing loss, no acoustic feedback."
                    //Adaptive Noise Reduction
                    if (_ProductSpecs.NoiseReduction == true)
                    {
                        // Here the noise-reduction increase takes 1 step. The same parameter takes
                        // 2 steps in index 1 and is decreased in the loudness loader, so these
                        // blocks are not interchangeable copies.
                        this.Add(new TFittingSolutionAdjustment()
                        {
                            Description = String.Format("{0}: {1}", Localization.Resources.rsAdaptive, String.Format(Localization.Resources.rsIncreaseX, Localization.Resources.rsAdaptiveNoiseReduction)),
                            TotalSteps = 1,
                            ParamToAdjust = new List<TSolutionParamToAdjust>()
                                {
                                    new TSolutionParamToAdjust() {ParamName = "Noise_Reduction", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                }
                        });
                    }

                    //BEQ 01-02 - 200Hz & 500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "200, 500 Hz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ01_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ02_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //Compression Ratio
                    switch (_ProductSpecs.Channels)
                    {
                        // Cases 2, 4 and 6 share one block through stacked case labels. Each
                        // raises only C1_Ratio by 2 over 2 steps. Eight channels raise C1 and C2.
                        // Any other count, including 0, adds no ratio entry.
                        case 2:
                        case 4:
                        case 6:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                             }
                                         });
                            break;
                        // Eight channels widen the ratio change to the first two channels. The
                        // description's channel text changes with it, so the listed channels match
                        // the parameters.
                        case 8:
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1, 2")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                {
                                    new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                    new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                }
                            });

                            break;
                    }

                    //BEQ 04-08
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsGain, "1.5 - 3.5 kHz")),
                        TotalSteps = 1,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ04_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ05_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ06_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ07_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ08_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsOverallGain)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //Directional Mics
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = Localization.Resources.rsCallSupportToAskAboutDirectionalMics,
                        TotalSteps = 0
                    });

                    break;

                // Index 1 cuts low and high bands, lowers TK per channel group and ends with a
                // vent reminder. Example with 6 channels and no noise reduction: BEQ01–03 cut,
                // BEQ09–12 cut, TK for channels 1–3, TK for channels 4–6, enlarge vent, five
                // entries in all.
                case 1: //"Listening environment is noisy and speech is not easily understood or noise is annoying."
                    //Adaptive Noise Reduction
                    if (_ProductSpecs.NoiseReduction == true)
                    {
                        // Noise reduction is raised by 1 over 2 steps only when the specification
                        // reports it. Otherwise the list starts with the BEQ01–03 cut.
                        this.Add(new TFittingSolutionAdjustment()
                        {
                            Description = String.Format("{0}: {1}", Localization.Resources.rsAdaptive, String.Format(Localization.Resources.rsIncreaseX, Localization.Resources.rsAdaptiveNoiseReduction)),
                            TotalSteps = 2,
                            ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                {
                                                    new TSolutionParamToAdjust() {ParamName = "Noise_Reduction", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                                }
                        });
                    }

                    //BEQ 01-03 - 200Hz, 500Hz, & 1000Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "200 - 1000 Hz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ01_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ02_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ03_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //BEQ 09 - 4500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "4.2 - 7.2 kHz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ09_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ10_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ11_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ12_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //Amplitude Compression Thresholds (Compression)
                    switch (_ProductSpecs.Channels)
                    {
                        // With 2 channels a single entry lowers the global TK and C1_TK by 1. Its
                        // description uses the plain decrease text with no channel range, unlike
                        // the 4, 6 and 8 channel entries.
                        case 2:
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsTK)),
                                TotalSteps = 3,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                {
                                                    new TSolutionParamToAdjust() {ParamName = "TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                    new TSolutionParamToAdjust() {ParamName = "C1_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                }
                            });
                            break;
                        // From 4 channels up, the thresholds are split into a lower and an upper
                        // group, each its own entry. The global TK always travels with the lower
                        // group: 4 channels give TK, C1_TK, C2_TK, then C3_TK, C4_TK.
                        case 4:
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsTK, Localization.Resources.rsChannelAbbrev + " 1 - 2")),
                                TotalSteps = 3,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C1_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C2_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsTK, Localization.Resources.rsChannelAbbrev + " 3 - 4")),
                                TotalSteps = 3,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "C3_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C4_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });
                            break;
                        // Six channels split 3 and 3: TK with C1 to C3, then C4 to C6. The
                        // description ranges are literal strings, so they must be kept in step
                        // with the parameter lists by hand.
                        case 6:
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsTK, Localization.Resources.rsChannelAbbrev + " 1 - 3")),
                                TotalSteps = 3,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C1_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C2_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C3_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsTK, Localization.Resources.rsChannelAbbrev + " 4 - 6")),
                                TotalSteps = 3,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "C4_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C5_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C6_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });
                            break;
                        // Eight channels split 4 and 4: TK with C1 to C4, then C5 to C8. A count
                        // such as 3 or 10 falls outside every case and adds no TK entry, so the
                        // list goes straight to the vent reminder.
                        case 8:
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsTK, Localization.Resources.rsChannelAbbrev + " 1 - 4")),
                                TotalSteps = 3,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C1_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C2_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C3_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C4_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsTK, Localization.Resources.rsChannelAbbrev + " 5 - 8")),
                                TotalSteps = 3,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "C5_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C6_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C7_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C8_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });

                            break;
                    }

                    //Enlarge vent
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = Localization.Resources.rsEnlargeVent,
                        TotalSteps = 0
                    });
                    break;

                // Index 2 raises TK and MPO on the global parameter and on C1 to C8, whatever
                // Channels is. Only the description's channel text depends on the count. The TK
                // entry takes 3 steps and the MPO entry takes 1.
                case 2: //"Loud sounds are annoying or not easily tolerated during fitting or in the listening environment."
                    //Determining tmpChannelOrder Based on Channels
                    tmpChannelOrder = "1 - 8";
                    // Example: Channels 6 gives "1 - 6", and the description joins rsChannelAbbrev
                    // and that text with a space. A count outside 2, 4, 6 and 8 keeps the "1 - 8"
                    // preset assigned just before this switch, so the description never shows an
                    // empty range.
                    switch (_ProductSpecs.Channels)
                    {
                        // Two channels are labelled with a single "1" rather than a range. The
                        // parameter list below still names C1_TK through C8_TK.
                        case 2:
                            tmpChannelOrder = "1";
                            break;
                        case 4:
                            tmpChannelOrder = "1 - 4";
                            break;
                        case 6:
                            tmpChannelOrder = "1 - 6";
                            break;
                        case 8:
                            tmpChannelOrder = "1 - 8";
                            break;
                    }

                    //Amplitude Compression Thresholds (Compression)
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsTK, String.Format("{0} {1}", Localization.Resources.rsChannelAbbrev, tmpChannelOrder))),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C1_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C2_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C3_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C4_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C5_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C6_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C7_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C8_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    //Amplitude Compression Thresholds (MPO)
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseX, Localization.Resources.rsMPO)),
                        TotalSteps = 1,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C1_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C2_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C3_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C4_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C5_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C6_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C7_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C8_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });
                    break;

                // Index 3 first raises compression ratio on the upper channels, then lowers MPO on
                // all nine MPO parameters and cuts BEQ06–12. Example with 8 channels: ratio on
                // C5–C8, MPO decrease, 2.5–7.2 kHz cut, three entries. With 5 channels the ratio
                // entry is missing and two remain.
                case 3: //"Too noisy or too soft."
                    //Compression Ratio
                    switch (_ProductSpecs.Channels)
                    {
                        // The groups here are the upper part of the channel bank: 2 channels
                        // adjust C2, 4 adjust C3–C4, 6 adjust C4–C6 and 8 adjust C5–C8. Each
                        // description is formatted from rsChannelAbbrev and a literal group text,
                        // so the text and the parameter list must change together.
                        case 2:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, String.Format("{0} {1}", Localization.Resources.rsChannelAbbrev, "2"))),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                             }
                                         });
                            break;
                        // Four channels raise C3 and C4 together in one entry, each by 2 over 2
                        // steps.
                        case 4:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, String.Format("{0} {1}", Localization.Resources.rsChannelAbbrev, "3 - 4"))),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C3_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                 new TSolutionParamToAdjust() {ParamName = "C4_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                             }
                                         });
                            break;
                        // Six channels take the upper three, C4 to C6. The range starts at 4, not
                        // at half of six plus one, so it cannot be derived by a simple formula.
                        case 6:
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, String.Format("{0} {1}", Localization.Resources.rsChannelAbbrev, "4 - 6"))),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "C4_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C5_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C6_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                            });
                            break;
                        // Eight channels take C5 to C8, the upper half. This is the same grouping
                        // the speech loader lowers for its softness issue.
                        case 8:
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, String.Format("{0} {1}", Localization.Resources.rsChannelAbbrev, "5 - 8"))),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "C5_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C6_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C7_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C8_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                            });

                            break;
                    }

                    //Amplitude Compression Thresholds (MPO)
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsMPO)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C1_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C2_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C3_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C4_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C5_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C6_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C7_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C8_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //BEQ 06-12 - 2500Hz and above
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "2.5 - 7.2 kHz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ06_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ07_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ08_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ09_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ10_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ11_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ12_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });
                    break;

                // Index 4 has no capability checks, so its three entries are the same for every
                // product: BEQ06–12 cut, BEQ09–12 cut, then BEQ01–03 raised, over 2, 2 and 1
                // steps. BEQ09 to BEQ12 appear in both cuts.
                case 4: //"The program on the phone for meetings is too loud."
                    //BEQ 06-12 - 2500Hz and above
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "2.5 - 7.2 kHz")),
                        TotalSteps = 2,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ06_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ07_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ08_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ09_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ10_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ11_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ12_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //BEQ 09 - 4500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "4.2 - 7.2 kHz")),
                        TotalSteps = 2,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ09_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ10_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ11_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ12_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //BEQ 01-03 - 200Hz, 500Hz, & 1000Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsGain, "200 - 1000 Hz")),
                        TotalSteps = 1,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ01_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ02_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ03_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    break;

                // Index 5 only raises gain: overall gain over 3 steps, BEQ03–08 over 2, and
                // BEQ01–02 over 1. Like index 4, it reads nothing from the specification or the
                // style.
                case 5: //"The music is too soft."
                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseX, Localization.Resources.rsOverallGain)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    //BEQ 03-08 - 1000Hz - 3500Hz 
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsGain, "1.0 - 3.5 kHz")),
                        TotalSteps = 2,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ03_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ04_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ05_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ06_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ07_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ08_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    //BEQ 01-02 - 200Hz & 500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsGain, "200, 500 Hz")),
                        TotalSteps = 1,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ01_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ02_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });
                    break;
            }
        }

        //Loudness solutions
        private void LoadAdjForLoudness(int aSelectedIssueIndex)
        {
            // Clears first. Loudness issues 0 to 4 combine overall gain, low-band equalizer, MPO
            // and compression changes. Indices 1 and 4 add ratio entries grouped by Channels, and
            // index 4 also builds a channel-range label for its TK description.
            this.Clear();
            // This is local to this loader and separate from the sound-quality variable of the
            // same name. It stays empty for every index except 4.
            string tmpChannelOrder = "";

            // Indices outside 0 to 4 leave the list empty.
            switch (aSelectedIssueIndex)
            {
                // Index 0 always yields three decrease entries in this order: overall gain,
                // BEQ01–02, then MPO on the global parameter and all eight channel parameters.
                // Each takes 3 steps, and nothing depends on the product.
                case 0: //"Loud sounds are annoying or not easily tolerated, even when another device is working fine."
                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsOverallGain)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                        {
                                            new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                        }
                    });

                    //BEQ 01, 02  - 200Hz and 500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "200, 500 Hz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                        {
                                            new TSolutionParamToAdjust() {ParamName = "BEQ01_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "BEQ02_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                        }
                    });

                    //Amplitude Compression Thresholds (MPO)
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsMPO)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                        {
                                            new TSolutionParamToAdjust() {ParamName = "MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C1_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C2_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C3_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C4_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C5_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C6_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C7_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C8_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    break;

                // Index 1 lowers MPO, then raises compression ratio in two entries per channel
                // count. 2 channels give separate C1 and C2 entries, 4 give C1–C2 and C3–C4, 6
                // give C1–C3 and C4–C6, and 8 give C1–C4 and C5–C8. Example with 4 channels: three
                // entries in total.
                case 1: //"Low sounds are loud and annoying"
                    //Amplitude Compression Thresholds (MPO)
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsMPO)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                        {
                                            new TSolutionParamToAdjust() {ParamName = "MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C1_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C2_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C3_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C4_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C5_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C6_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C7_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                            new TSolutionParamToAdjust() {ParamName = "C8_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    // Unlike the sound-quality ratio switches, which touch only one group, this
                    // covers every channel in the count across two entries. A count outside 2, 4,
                    // 6 and 8 leaves only the MPO entry.
                    switch (_ProductSpecs.Channels)
                    {
                        // With 2 channels each channel gets its own entry, while larger counts
                        // group channels. Each entry still raises its parameters by 2 over 2
                        // steps.
                        case 2:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                 {
                                                     new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                                 }
                                         });

                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 2")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                {
                                                    new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                                }
                            });
                            break;

                        // Four channels split into C1–C2 and C3–C4, the lower pair listed first.
                        case 4:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1 - 2")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                 new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                             }
                                         });
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 3 - 4")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "C3_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C4_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                            });
                            break;

                        // Six channels split 3 and 3, and the description strings name each half.
                        case 6:
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1 - 3")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C3_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                            });
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 4 - 6")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "C4_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C5_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C6_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                            });

                            break;

                        // Eight channels split 4 and 4. The same grouping is used, with Decrease,
                        // by index 4 below.
                        case 8:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1 - 4")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                 new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                 new TSolutionParamToAdjust() {ParamName = "C3_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                 new TSolutionParamToAdjust() {ParamName = "C4_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                             }
                                         });
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 5 - 8")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C5_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                 new TSolutionParamToAdjust() {ParamName = "C6_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                 new TSolutionParamToAdjust() {ParamName = "C7_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                 new TSolutionParamToAdjust() {ParamName = "C8_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                             }
                                         });

                            break;
                    }

                    // This outer break ends index 1. The breaks inside the channel switch only
                    // leave that inner switch, so removing this one would not compile.
                    break;

                // Index 2 lowers noise reduction by 1 over 2 steps when the specification supports
                // it, then raises overall gain. Without noise reduction the list has a single
                // entry.
                case 2: //"They are noisy - environmental noise is amplified.
                    //Adaptive Noise Reduction
                    if (_ProductSpecs.NoiseReduction == true)
                    {
                        this.Add(new TFittingSolutionAdjustment()
                        {
                            Description = String.Format("{0}: {1}", Localization.Resources.rsAdaptive, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsAdaptiveNoiseReduction)),
                            TotalSteps = 2,
                            ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "Noise_Reduction", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                        });
                    }

                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseX, Localization.Resources.rsOverallGain)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });
                    break;

                // Index 3 raises overall gain, MPO and BEQ01–02, over 3, 3 and 1 steps, with no
                // capability checks. Every product therefore gets these three entries in this
                // order.
                case 3: //"They are noisy - sounds are too loud in quiet situations."
                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseX, Localization.Resources.rsOverallGain)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    //Amplitude Compression Thresholds (MPO)
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseX, Localization.Resources.rsMPO)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C1_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C2_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C3_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C4_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C5_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C6_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C7_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C8_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    //BEQ 01-02 - 200Hz and 500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsGain, "200, 500 Hz")),
                        TotalSteps = 1,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                        {
                                            new TSolutionParamToAdjust() {ParamName = "BEQ01_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                            new TSolutionParamToAdjust() {ParamName = "BEQ02_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                        }
                    });
                    break;

                // Index 4 raises TK on all channel parameters, then lowers compression ratio per
                // channel group. This mirrors index 1's grouping but uses Decrease. Example with 2
                // channels: a TK entry labelled channel "1", then separate C1 and C2 ratio
                // entries, three in all.
                case 4: //"Sounds are loud, especially for headphone and/or over-the-air streaming programs."
                    // Preset used when Channels is not 2, 4, 6 or 8, so the description still
                    // names the full range.
                    tmpChannelOrder = "1 - 8";
                    // This first switch only chooses the label. The TK entry's parameter list is
                    // fixed at the global TK plus C1_TK through C8_TK for every count.
                    switch (_ProductSpecs.Channels)
                    {
                        case 2:
                            tmpChannelOrder = "1";
                            break;
                        case 4:
                            tmpChannelOrder = "1 - 4";
                            break;
                        case 6:
                            tmpChannelOrder = "1 - 6";
                            break;
                        case 8:
                            tmpChannelOrder = "1 - 8";
                            break;
                    }

                    //Amplitude Compression Thresholds (Compression)
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsTK, String.Format("{0} {1}", Localization.Resources.rsChannelAbbrev, tmpChannelOrder))),
                        TotalSteps = 2,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                         {
                                             new TSolutionParamToAdjust() {ParamName = "TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                             new TSolutionParamToAdjust() {ParamName = "C1_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                             new TSolutionParamToAdjust() {ParamName = "C2_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                             new TSolutionParamToAdjust() {ParamName = "C3_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                             new TSolutionParamToAdjust() {ParamName = "C4_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                             new TSolutionParamToAdjust() {ParamName = "C5_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                             new TSolutionParamToAdjust() {ParamName = "C6_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                             new TSolutionParamToAdjust() {ParamName = "C7_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                             new TSolutionParamToAdjust() {ParamName = "C8_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                         }
                    });

                    // A second switch on the same Channels value builds the ratio entries. A count
                    // outside the four handled values yields only the TK entry.
                    switch (_ProductSpecs.Channels)
                    {
                        // Two channels give one entry per channel, C1 then C2, each lowered by 2
                        // over 2 steps.
                        case 2:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                 {
                                                     new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                 }
                                         });

                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 2")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                {
                                                    new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                }
                            });
                            break;

                        // Four channels split into C1–C2 and C3–C4.
                        case 4:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1 - 2")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                 new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                             }
                                         });
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 3 - 4")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C3_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                 new TSolutionParamToAdjust() {ParamName = "C4_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                             }
                                         });
                            break;

                        // Six channels split into C1–C3 and C4–C6, each parameter lowered by 2.
                        case 6:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1 - 3")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                 {
                                                     new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                     new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                     new TSolutionParamToAdjust() {ParamName = "C3_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                 }
                                         });
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 4 - 6")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "C4_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C5_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C6_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });

                            break;

                        // Eight channels split 4 and 4, and each description names its group, so
                        // the two entries can be told apart in the list.
                        case 8:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1 - 4")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                 new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                 new TSolutionParamToAdjust() {ParamName = "C3_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                 new TSolutionParamToAdjust() {ParamName = "C4_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                             }
                                         });
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 5 - 8")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "C5_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C6_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C7_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C8_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });

                            break;
                    }

                    break;
            }
        }

        //Own Voice Solutions
        private void LoadAdjForOwnVoice(int aSelectedIssueIndex)
        {
            // Clears first. Own-voice issue 0 is the fullest list, with channel-grouped ratio and
            // TK cuts and style-dependent canal reminders. Issues 1 and 2 are fixed lists that
            // read nothing from the specification.
            this.Clear();
            // Any index outside 0 to 3 leaves the list empty after the Clear above.
            switch (aSelectedIssueIndex)
            {
                // Example with 6 channels and Styles containing CIC: BEQ01–02 cut, C1 ratio cut,
                // TK cut for C1–C2, overall-gain cut, MPO raise, vent reminder, taper and remake
                // reminders, then counsel text, nine entries. Without any of the seven listed
                // styles, the two canal reminders drop out and seven remain.
                case 0: //"Own voice is too loud or boomy."
                    //BEQ 01-02 - 200Hz and 500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "200, 500 Hz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ01_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ02_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });


                    //Compression Ratio
                    switch (_ProductSpecs.Channels)
                    {
                        // Every channel count lowers only C1_Ratio except 8, which also lowers C2.
                        // The TK entry that follows grows with the count: TK and C1 for 2
                        // channels, up to C2 for 4 and 6, and up to C4 for 8.
                        case 2:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                             }
                                         });
                            // For 2 channels the TK description uses the plain decrease text with
                            // no channel range, matching the 2-channel TK entry in the
                            // sound-quality loader.
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsTK)),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C1_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });
                            break;
                        // Four channels lower the C1 ratio alone, while the TK entry covers the
                        // global TK and C1–C2.
                        case 4:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                             }
                                         });
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsTK, Localization.Resources.rsChannelAbbrev + " 1 - 2")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C1_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C2_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });
                            break;
                        // Six channels produce the same two entries as four channels, with
                        // identical descriptions and parameters. Only the case label differs.
                        case 6:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                             }
                                         });
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsTK, Localization.Resources.rsChannelAbbrev + " 1 - 2")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C1_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C2_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });
                            break;
                        // Eight channels lower ratio on C1 and C2 and TK on the global parameter
                        // plus C1 to C4.
                        case 8:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, Localization.Resources.rsChannelAbbrev + " 1, 2")),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C1_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                 new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                             }
                                         });
                            this.Add(new TFittingSolutionAdjustment()
                            {
                                Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsTK, Localization.Resources.rsChannelAbbrev + " 1 - 4")),
                                TotalSteps = 2,
                                ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C1_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C2_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C3_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C4_TK", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                            });
                            break;
                    }

                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsOverallGain)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //MPO
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsIncreaseX, Localization.Resources.rsMPO)),
                        TotalSteps = 1,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C1_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C2_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C3_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C4_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C5_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C6_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C7_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "C8_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    //Enlarge and/or reduce vent
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = Localization.Resources.rsEnlargeAndOrReduceVent,
                        TotalSteps = 0,
                    });

                    // The canal reminders depend on the product's Styles list containing at least
                    // one of seven styles. RIC, RIE, MiniRIC and ITE are not among them, so
                    // products supporting only those get no canal reminders. The || chain is
                    // evaluated left to right and stops at the first match.
                    if (_ProductSpecs.Styles.Contains(TInstrumentStyle.MiniCIC) || _ProductSpecs.Styles.Contains(TInstrumentStyle.BTE) ||
                        _ProductSpecs.Styles.Contains(TInstrumentStyle.CIC) || _ProductSpecs.Styles.Contains(TInstrumentStyle.MiniBTE) ||
                        _ProductSpecs.Styles.Contains(TInstrumentStyle.ITC) || _ProductSpecs.Styles.Contains(TInstrumentStyle.Ultra) || 
                        _ProductSpecs.Styles.Contains(TInstrumentStyle.Pocket))
                    {
                        // The taper and remake reminders are added together, in this order, inside
                        // the same test, so they always appear as a pair between the vent reminder
                        // and the counsel text.
                        this.Add(new TFittingSolutionAdjustment()
                        {
                            Description = Localization.Resources.rsTaperCanal,
                            TotalSteps = 0
                        });

                        this.Add(new TFittingSolutionAdjustment()
                        {
                            Description = Localization.Resources.rsRemakeToShortenLengthenCanalAccordingly,
                            TotalSteps = 0
                        });
                    }


                    //Counsel
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = Localization.Resources.rsCounsel,
                        TotalSteps = 0
                    });

                    break;

                // Index 1 adds four fixed entries with no capability checks: two high-band cuts
                // that share BEQ09, an overall-gain cut and a BEQ01–03 raise, each over 3 steps.
                case 1: //"Own voice isn't loud enough or lacks fullness."
                    //BEQ 04-09 - 1500Hz - 4200Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "1.5 - 4.2 kHz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ04_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ05_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ06_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ07_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ08_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ09_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //BEQ 09 - 4500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "4.2 - 7.2 kHz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ09_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ10_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ11_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ12_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsOverallGain)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //BEQ 01-03 - 200Hz & 500Hz, & 1000Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsGain, "200 - 1000 Hz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ01_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ02_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ03_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    break;

                // Index 2 has two fixed entries. Overall gain is lowered by 2 over 3 steps, then
                // the global MPO and all eight channel MPO parameters are lowered by 1 in a single
                // step.
                case 2: //"Own voice is too soft."
                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsOverallGain)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //MPO
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsMPO)),
                        TotalSteps = 1,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C1_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C2_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C3_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C4_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C5_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C6_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C7_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C8_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });
                    break;

                case 3: // "Own voice is too soft and boomy."
                    break;
            }
        }

        //Speech Solutions
        private void LoadAdjForSpeech(int aSelectedIssueIndex)
        {

            // Clears first. Speech issue 0 builds an equalizer, channel-grouped ratio, MPO and
            // overall-gain list. Issue 1 gives a single mid-band raise.
            this.Clear();
            // Any index outside 0 to 3 leaves the list empty after the Clear above.
            switch (aSelectedIssueIndex)
            {
                // Example with 4 channels: BEQ04–08 raised, BEQ01–02 cut, ratio lowered on C3–C4,
                // MPO lowered, overall gain raised, five entries. A channel count outside 2, 4, 6
                // and 8 drops the ratio entry and gives four.
                case 0: //"Speech is too soft, especially soft sounds like /s/, /sh/, and /f/."
                    //BEQ 04, 05, 06, 07, & 08 - 1500Hz - 3500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsGain, "1.5 - 3.5 kHz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ04_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ05_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ06_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ07_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ08_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    //BEQ 01-02 - 200Hz and 500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsGain, "200, 500 Hz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ01_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ02_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //Compression Ratio
                    switch (_ProductSpecs.Channels)
                    {
                        // The ratio cuts target the upper channel group, the same groups that
                        // sound-quality index 3 raises: C2 for 2 channels, C3–C4 for 4, C4–C6 for
                        // 6 and C5–C8 for 8. Each takes 2 steps.
                        case 2:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, String.Format("{0} {1}", Localization.Resources.rsChannelAbbrev, "2"))),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                 {
                                                     new TSolutionParamToAdjust() {ParamName = "C2_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                 }
                                         });
                            break;
                        // Four channels lower C3 and C4 together. The description's group text is
                        // a literal and must match these two names.
                        case 4:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, String.Format("{0} {1}", Localization.Resources.rsChannelAbbrev, "3 - 4"))),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                             {
                                                 new TSolutionParamToAdjust() {ParamName = "C3_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                 new TSolutionParamToAdjust() {ParamName = "C4_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                             }
                                         });
                            break;
                        // Six channels lower C4 to C6 in one entry.
                        case 6:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, String.Format("{0} {1}", Localization.Resources.rsChannelAbbrev, "4 - 6"))),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                 {
                                                     new TSolutionParamToAdjust() {ParamName = "C4_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                     new TSolutionParamToAdjust() {ParamName = "C5_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                     new TSolutionParamToAdjust() {ParamName = "C6_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                 }
                                         });
                            break;
                        // Eight channels lower C5 to C8 in one entry, the upper half of the bank.
                        case 8:
                            this.Add(new TFittingSolutionAdjustment()
                                         {
                                             Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseXinX, Localization.Resources.rsCompressionRatio, String.Format("{0} {1}", Localization.Resources.rsChannelAbbrev, "5 - 8"))),
                                             TotalSteps = 2,
                                             ParamToAdjust = new List<TSolutionParamToAdjust>()
                                                 {
                                                     new TSolutionParamToAdjust() {ParamName = "C5_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                     new TSolutionParamToAdjust() {ParamName = "C6_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                     new TSolutionParamToAdjust() {ParamName = "C7_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                     new TSolutionParamToAdjust() {ParamName = "C8_Ratio", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                                 }
                                         });
                            break;
                    }

                    // MPO is lowered on the global parameter and all eight channel parameters in
                    // one step, whatever Channels is. This entry sits between the ratio cut and
                    // the overall-gain raise in the list.
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}: {1}", Localization.Resources.rsCompression, String.Format(Localization.Resources.rsDecreaseX, Localization.Resources.rsMPO)),
                        TotalSteps = 1,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C1_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C2_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C3_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C4_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C5_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C6_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C7_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease },
                                                new TSolutionParamToAdjust() {ParamName = "C8_MPO", ParamValue = 1, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Decrease }
                                            }
                    });

                    //Matrix - Global gain
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseX, Localization.Resources.rsOverallGain)),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "Matrix_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });

                    break;
                // Index 1 yields a single entry raising BEQ03 and BEQ04 by 2 over 3 steps. It
                // reads nothing from the specification or the style.
                case 1: //"Speech is dull or muffled."
                    //BEQ 03-04 - 1000Hz - 1500Hz
                    this.Add(new TFittingSolutionAdjustment()
                    {
                        Description = String.Format("{0}/{1}: {2}", Localization.Resources.rsEqualizers, Localization.Resources.rsGain, String.Format(Localization.Resources.rsIncreaseXinX, Localization.Resources.rsGain, "1.0 - 1.5 kHz")),
                        TotalSteps = 3,
                        ParamToAdjust = new List<TSolutionParamToAdjust>()
                                            {
                                                new TSolutionParamToAdjust() {ParamName = "BEQ03_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase },
                                                new TSolutionParamToAdjust() {ParamName = "BEQ04_gain", ParamValue = 2, ParamType = TParamType.Byte, ParamOperation = TSolutionParamOperation.Increase }
                                            }
                    });
                    break;

                case 2: //"Speech is loud and annoying, especially for harsher speech sounds."
                    break;
                case 3: //"Speech is too loud."
                    break;
            }
        }
    }
}

namespace JALTENIX.Fitting
{
    #region using directives

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using JALTENIX.App.Types;
    using JALTENIX.Products.Specifications;
    using Localization = JALTENIX.App.Localization;

    #endregion

    /// <summary>
    /// The solutions guide of one fitting: the complaints of every category with their suggested
    /// adjustments, the selected category and complaint, and the memory each ear is on, in which
    /// the adjustments count their applied steps.
    /// </summary>
    public class TFittingSolution
    {
        private TProductSpecification _ProductSpecs;
        /// <summary>
        /// Index 0 is the left ear's memory and index 1 the right ear's. Every adjustment shares
        /// this collection.
        /// </summary>
        private ObservableCollection<int> _CurrentMem = new ObservableCollection<int>() { 0, 0 };
        private TFittingSolutionIssueList _IssueList = new TFittingSolutionIssueList();
        private TFittingSolutionCategoryType _SelectedCategory = TFittingSolutionCategoryType.Feedback;
        private int _SelectedIssueIndex = -1;

        /// <summary>
        /// Builds the complaints for the product and the fitted style (see Reset).
        /// </summary>
        public TFittingSolution(TProductSpecification aProductSpecs, TInstrumentStyle aStyle)
        {
            _ProductSpecs = aProductSpecs;
            Reset(aStyle);
        }

        public ObservableCollection<int> CurrentMem
        {
            get { return _CurrentMem; }
        }

        public TFittingSolutionIssueList IssueList
        {
            get { return _IssueList; }
        }

        public TFittingSolutionCategoryType SelectedCategory
        {
            get { return _SelectedCategory; }
            set { _SelectedCategory = value; }
        }

        /// <summary>
        /// The position of the selected complaint in IssueList.FilteredList; -1 for none.
        /// </summary>
        public int SelectedIssueIndex
        {
            get { return _SelectedIssueIndex; }
            set { _SelectedIssueIndex = value; }
        }

        /// <summary>
        /// Returns null if no selection exists
        /// </summary>
        public TFittingSolutionIssue SelectedIssue
        {
            get
            {
                List<TFittingSolutionIssue> vIssues = _IssueList.FilteredList;
                return (_SelectedIssueIndex > -1 && _SelectedIssueIndex < vIssues.Count) ? vIssues[_SelectedIssueIndex] : null;
            }
        }

        /// <summary>
        /// Makes every adjustment count its steps in the memories of CurMems (left, right).
        /// </summary>
        public void SetCurrentMem(ObservableCollection<int> CurMems)
        {
            _CurrentMem = CurMems;
            foreach (TFittingSolutionIssue vIssue in _IssueList)
            {
                vIssue.SetCurrentMem(CurMems);
            }
        }

        /// <summary>
        /// Builds the complaints anew for aStyle, the style being fitted: no step is applied in any
        /// ear or memory afterwards.
        /// </summary>
        public void Reset(TInstrumentStyle aStyle)
        {
            _IssueList.Clear();
            foreach (KeyValuePair<TFittingSolutionCategoryType, string[]> vCategory in GetIssueDescriptions())
            {
                // The position within the category picks the issue's adjustments.
                for (int vIssueIndex = 0; vIssueIndex < vCategory.Value.Length; vIssueIndex++)
                {
                    _IssueList.Add(new TFittingSolutionIssue(vCategory.Key, vCategory.Value[vIssueIndex], vIssueIndex, _ProductSpecs, aStyle));
                }
            }
            SetCurrentMem(_CurrentMem);
        }

        /// <summary>
        /// Clears the applied steps of every adjustment in one ear's memory.
        /// </summary>
        public void Reset(TSide aSide, int aCurrentMem)
        {
            foreach (TFittingSolutionIssue vIssue in _IssueList)
            {
                vIssue.ResetAdjustments(aSide, aCurrentMem);
            }
        }

        /// <summary>
        /// The complaints of each category, in the order of TFittingSolutionAdjustmentList's cases.
        /// </summary>
        private static Dictionary<TFittingSolutionCategoryType, string[]> GetIssueDescriptions()
        {
            return new Dictionary<TFittingSolutionCategoryType, string[]>()
            {
                { TFittingSolutionCategoryType.Feedback, new string[] { Localization.Resources.rsHighFrequencyWhistlingSensationOfEasyFeedback, Localization.Resources.rsWhistlingWhenChewingOrWithObjectsCloseToTheHead,
                                                                        Localization.Resources.rsWhistlingWhenUsingThePhone } },
                { TFittingSolutionCategoryType.SoundQuality, new string[] { Localization.Resources.rsSpeechIsMuffledOrDullWithSteeplySlopingHearingLoss, Localization.Resources.rsSpeechIsNotEasilyUnderstoodInNoiseOrNoiseIsAnnoying,
                                                                            Localization.Resources.rsLoudSoundsAreAnnoyingOrNotEasilyTolerated, Localization.Resources.rsTooNoisyOrTooSoft,
                                                                            Localization.Resources.rsPhoneProgramForMeetingsIsTooLoud, Localization.Resources.rsMusicIsTooSoft } },
                { TFittingSolutionCategoryType.Loudness, new string[] { Localization.Resources.rsLoudSoundsAreAnnoyingEvenWhenAnotherDeviceWorksFine, Localization.Resources.rsLowSoundsAreLoudAndAnnoying,
                                                                        Localization.Resources.rsEnvironmentalNoiseIsAmplified, Localization.Resources.rsSoundsAreTooLoudInQuietSituations,
                                                                        Localization.Resources.rsSoundsAreLoudForHeadphoneAndStreamingPrograms } },
                { TFittingSolutionCategoryType.OwnVoice, new string[] { Localization.Resources.rsOwnVoiceIsTooLoudOrBoomy, Localization.Resources.rsOwnVoiceIsNotLoudEnoughOrLacksFullness,
                                                                        Localization.Resources.rsOwnVoiceIsTooSoft, Localization.Resources.rsOwnVoiceIsTooSoftAndBoomy } },
                { TFittingSolutionCategoryType.Speech, new string[] { Localization.Resources.rsSpeechIsTooSoftEspeciallySoftSounds, Localization.Resources.rsSpeechIsDullOrMuffled,
                                                                      Localization.Resources.rsSpeechIsLoudAndAnnoying, Localization.Resources.rsSpeechIsTooLoud } }
            };
        }
    }
}

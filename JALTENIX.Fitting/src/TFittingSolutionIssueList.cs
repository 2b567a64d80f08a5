namespace JALTENIX.Fitting
{
    #region using directives

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    #endregion

    /// <summary>
    /// The complaints of every solution category, each category's in the order the guide offers
    /// them.
    /// </summary>
    public class TFittingSolutionIssueList : ObservableCollection<TFittingSolutionIssue>
    {
        private TFittingSolutionCategoryType _SolutionCategory = TFittingSolutionCategoryType.Feedback;

        /// <summary>
        /// The category FilteredList shows.
        /// </summary>
        public TFittingSolutionCategoryType SolutionCategory
        {
            get { return _SolutionCategory; }
            set { _SolutionCategory = value; }
        }

        /// <summary>
        /// The issues of SolutionCategory, in list order: an issue's position here is its index
        /// within the category.
        /// </summary>
        public List<TFittingSolutionIssue> FilteredList
        {
            get { return this.Where(vIssue => vIssue.Category == _SolutionCategory).ToList(); }
        }
    }
}

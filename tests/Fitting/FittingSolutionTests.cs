/*
 * One test drives a TFittingSolution through one adjustment row of the Feedback category's first
 * issue. It applies and undoes that row's steps per ear and memory, then checks the counts kept in
 * TotalStepsApplied, indexed by side and then memory, with the left ear at index 0 as the checks
 * below read it.
 */
using System.Linq;
using JALTENIX.App.Types;
using JALTENIX.Fitting;
using JALTENIX.Products.Specifications;
using NUnit.Framework;

namespace Tests.Fitting
{
    /// <summary>
    /// The solutions guide (007): the steps an adjustment counts per ear and memory.
    /// </summary>
    [TestFixture]
    public class FittingSolutionTests
    {
        [Test]
        public void AdjustmentsCountStepsPerEarAndMemory()
        {
            TFittingSolution l_Solution = new TFittingSolution(new TProductSpecification(), TInstrumentStyle.BTE);
            l_Solution.SelectedCategory = TFittingSolutionCategoryType.Feedback;
            l_Solution.IssueList.SolutionCategory = TFittingSolutionCategoryType.Feedback;
            l_Solution.SelectedIssueIndex = 0;
            // The category is set on both the solution and its issue list before issue 0 is
            // picked; the Feedback filter leaves three issues.
            Assert.AreEqual(3, l_Solution.IssueList.FilteredList.Count);

            // High-frequency whistling: the 2.5 - 3.5 kHz gain row takes two steps.
            TFittingSolutionAdjustment l_Row = l_Solution.SelectedIssue.Adjustments.First(a_Row => a_Row.ParamToAdjust.Any(a_Param => a_Param.ParamName == "BEQ06_gain"));
            // Apply() with no side counts a step on both ears, so the left reaches its second and
            // last step on the next call and the third is refused.
            Assert.IsTrue(l_Row.Apply());
            Assert.IsTrue(l_Row.Apply(TSide.Left, 0));
            Assert.IsFalse(l_Row.Apply(TSide.Left, 0));
            // The right ear holds only the one step from Apply(), so a second Undo finds nothing
            // to take back.
            Assert.IsTrue(l_Row.Undo(TSide.Right, 0));
            Assert.IsFalse(l_Row.Undo(TSide.Right, 0));
            // Left 2 of 2 steps, right 0 of 2.
            Assert.AreEqual(new[] { true, false }, l_Row.IsAllStepsApplied);

            // The left ear on memory 1 counts there; memory 0 keeps its steps until it is reset.
            l_Solution.CurrentMem[(int)TSide.Left] = 1;
            // With the left ear moved to memory 1, Apply() counts on left memory 1 and right
            // memory 0, which was emptied above.
            l_Solution.SetCurrentMem(l_Solution.CurrentMem);
            Assert.IsTrue(l_Row.Apply());
            Assert.AreEqual(new[] { 1, 1 }, new[] { l_Row.TotalStepsApplied[0][1], l_Row.TotalStepsApplied[1][0] });
            // Clears only left memory 0 (2 steps to 0); memory 1 keeps its 1.
            l_Solution.Reset(TSide.Left, 0);
            Assert.AreEqual(new[] { 0, 1 }, l_Row.TotalStepsApplied[0].Take(2));

            // Resetting by style zeroes every row of every issue but leaves the rows' selected
            // memory, still 1 for the left ear.
            l_Solution.Reset(TInstrumentStyle.BTE);
            Assert.That(l_Solution.IssueList.SelectMany(a_Issue => a_Issue.Adjustments).SelectMany(a_Row => a_Row.TotalStepsApplied.SelectMany(a_Side => a_Side)), Is.All.EqualTo(0));
            Assert.AreEqual(1, l_Solution.SelectedIssue.Adjustments[0].CurrentMem[(int)TSide.Left]);
        }
    }
}

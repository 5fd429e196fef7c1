/*
 * Drives the main window end to end: a helper builds and shows the form, fills in the inputs and
 * clicks Sort, then returns the form so tests can check the sorted list, the result label and the
 * number of panel paints during the sort. Further tests cover an empty box, sorts built with a
 * null panel and no handlers, and input that is already sorted.
 */
using Xunit;


namespace GraphicsSort
{
    /// <summary>
    /// Drives the main window as a user does: types a list, chooses a sort and clicks Sort.
    /// </summary>
    public class MainFormTests
    {
        private static MainForm RunSort(string sortName, string text, out int paints)
        {
            MainForm form = new MainForm();
            form.Show();
            // Flushing the first paint before attaching the counter means only repaints caused by
            // the sort are counted.
            form.drawPanel.Update();
            int count = 0;
            form.drawPanel.Paint += (sender, e) => count++;
            form.listText.Text = text;
            form.sortBox.SelectedItem = sortName;
            // The click runs the whole sort synchronously, so the list, label and count are final
            // when it returns.
            form.sortButton.PerformClick();
            paints = count;
            return form;
        }

        [Theory]
        [InlineData("InsertSort", 9)]
        [InlineData("Bubble2Sort", 5)]
        [InlineData("ShellSHSort", 11)]
        [InlineData("MergeSort", 4)]
        public void SortOrdersTheListAndReportsSwaps(string sortName, int swaps)
        {
            int paints;
            // The input mixes commas and spaces, a negative, a zero and a duplicate 5, and the
            // expected swap count differs per algorithm.
            using (MainForm form = RunSort(sortName, "5, -2 3 5 0", out paints))
            {
                Assert.Equal(new[] { -2, 0, 3, 5, 5 }, form.list);
                Assert.Equal(sortName + ": " + swaps + " swaps", form.resultLabel.Text);
            }
        }

        [Fact]
        public void EmptyBoxEndsWithNoSwaps()
        {
            foreach (string sortName in new[] { "InsertSort", "Bubble2Sort", "ShellSHSort", "MergeSort" })
            {
                int paints;
                using (MainForm form = RunSort(sortName, "", out paints))
                    Assert.Equal(sortName + ": 0 swaps", form.resultLabel.Text);
            }
        }

        [Fact]
        public void SortRunsWithNoStepHandler()
        {
            // Each sort gets its own array, because the assertion checks that the array passed in
            // was sorted in place.
            int[][] lists = { new[] { 5, -2, 3, 5, 0 }, new[] { 5, -2, 3, 5, 0 }, new[] { 5, -2, 3, 5, 0 }, new[] { 5, -2, 3, 5, 0 } };
            // A null panel and no subscribers check that Sort completes without a display or any
            // handlers.
            ISortable[] sorts = { new InsertSort(lists[0], null), new Bubble2Sort(lists[1], null), new ShellSHSort(lists[2], null), new MergeSort(lists[3], null) };
            for (int i = 0; i < sorts.Length; i++)
            {
                sorts[i].Sort();
                Assert.Equal(new[] { -2, 0, 3, 5, 5 }, lists[i]);
            }
        }

        /// <summary>
        /// The display is redrawn once per step and once at the end.
        /// </summary>
        [Theory]
        [InlineData("InsertSort", 4, 5)]
        [InlineData("Bubble2Sort", 0, 1)]
        [InlineData("MergeSort", 0, 1)]
        public void SortedListEndsAfterItsPasses(string sortName, int swaps, int paints)
        {
            int painted;
            // The expected paint count is one per step plus the final redraw at completion.
            using (MainForm form = RunSort(sortName, "-3 1 1 4 8", out painted))
            {
                Assert.Equal(sortName + ": " + swaps + " swaps", form.resultLabel.Text);
                Assert.Equal(paints, painted);
            }
        }
    }
}

/*
 * Sorts an integer array in place with one of four algorithms (insertion, two-direction bubble,
 * Shell and an in-place merge) and reports progress through events. Each concrete sort inherits
 * the array, a control and a shared empty StepEventArgs from SortBase, and keeps its own handler
 * fields behind the abstract events. A caller subscribes to stepComplete and sortComplete, then
 * calls Sort(). Sort() resets SwapCount and IsComplete and raises stepComplete synchronously as it
 * moves elements. At the end it sets IsComplete and raises sortComplete with the swap count and
 * the sort's name. Both events pass the control, not the sort object, as sender.
 */
using System;
using System.Windows.Forms;


namespace GraphicsSort
{
    /// <summary>
    /// Raised while a sort runs; sender is the control given to the sort.
    /// </summary>
    public delegate void StepComplete(Object sender, StepEventArgs e);
    /// <summary>
    /// Raised once when Sort() finishes; sender is the control and e carries the totals.
    /// </summary>
    public delegate void SortComplete(Object sender, SortEventArgs e);

    /// <summary>
    /// Passed to each step handler; it carries no data.
    /// </summary>
    public class StepEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Passed to each completion handler with the sort's name and swap count.
    /// </summary>
    public class SortEventArgs : EventArgs
    {
        /// <summary>
        /// What counts as a swap differs per algorithm; see each Sort().
        /// </summary>
        public int SwapCount { get; set; }
        public string SortName { get; set; }
    }

    /// <summary>
    /// Holds the list a sort reorders in place, the control it draws on and its events.
    /// </summary>
    public abstract class SortBase
    {
        /// <summary>
        /// The caller's own array, so sorting changes what the caller passed in.
        /// </summary>
        protected int[] list;
        protected Control ctl;
        /// <summary>
        /// One instance reused for every step event of this sort.
        /// </summary>
        protected StepEventArgs e = new StepEventArgs();

        public int SwapCount { get; set; }
        /// <summary>
        /// Stays false if a handler throws mid-sort, because the exception leaves Sort() before it
        /// is set.
        /// </summary>
        public bool IsComplete { get; set; }
        public string SortName { get; set; }

        #region protected SortBase(string sortName, int[] initList, Control ctlToDraw)
        /// <summary>
        /// Stores the arguments as given; a null list surfaces as an exception when Sort() first
        /// reads list.Length.
        /// </summary>
        protected SortBase(string sortName, int[] initList, Control ctlToDraw)
        {
            SortName = sortName;
            list = initList;
            ctl = ctlToDraw;
        }
        #endregion

        /// <summary>
        /// Each subclass overrides these with add/remove over its own private delegate field, and
        /// its Sort() reads that field directly to raise the event.
        /// </summary>
        public abstract event StepComplete stepComplete;
        public abstract event SortComplete sortComplete;
    }

    /// <summary>
    /// Gives callers one Sort() entry point for every sort class.
    /// </summary>
    public interface ISortable
    {
        void Sort();
    }

    public class InsertSort : SortBase, ISortable
    {

        #region  public InsertSort(int[] initList, Control ctlToDraw)
        public InsertSort(int[] initList, Control ctlToDraw)
            : base("InsertSort", initList, ctlToDraw)
        {

        }
        #endregion

        /// <summary>
        /// SwapCount counts each shift plus the final placement, so an element already in place
        /// still adds 1. For [3,1,2], i=1 gives one shift and one placement and i=2 gives the same,
        /// 4 in all. stepComplete fires once per outer iteration, after the element is placed. An
        /// empty or one-element array skips the loop and only raises sortComplete.
        /// </summary>
        public void Sort()
        {

            SwapCount = 0;
            IsComplete = false;
            for (int i = 1; i < list.Length; i++)
            {
                int j = list[i];
                int k;
                // Stops at k = -1 or at the first element not greater than j, so equal values keep
                // their order.
                for (k = i - 1; (k >= 0) && (j < list[k]); k--)
                {
                    list[k + 1] = list[k];
                    SwapCount++;
                }
                // k+1 is the gap the shifts left, or i itself when nothing moved.
                list[k + 1] = j;
                SwapCount++;

                // Takes a fresh snapshot of subscribers each step; with none, the empty array
                // makes the loop do nothing, and a handler added inside a handler is first called
                // on the next step.
                Delegate[] stepHandlers = stepCompleteHandlers?.GetInvocationList() ?? new Delegate[0];
                foreach (StepComplete stepHandler in stepHandlers)
                    stepHandler.Invoke(ctl, e);
            }

            IsComplete = true;
            // IsComplete is set either way; the event is raised only when someone subscribed.
            if (sortCompleteHandlers != null)
            {
                SortEventArgs se = new SortEventArgs();
                se.SwapCount = SwapCount;
                se.SortName = SortName;

                Delegate[] completeHandlers = sortCompleteHandlers.GetInvocationList();

                foreach (SortComplete completeHandler in completeHandlers)
                    completeHandler.Invoke(ctl, se);
            }
        }

        /// <summary>
        /// Null until the first handler is added and again after the last is removed.
        /// </summary>
        private StepComplete stepCompleteHandlers;
        public override event StepComplete stepComplete
        {
            add
            {
                stepCompleteHandlers += value;
            }
            remove
            {
                stepCompleteHandlers -= value;
            }
        }

        private SortComplete sortCompleteHandlers;
        public override event SortComplete sortComplete
        {
            add
            {
                sortCompleteHandlers += value;
            }
            remove
            {
                sortCompleteHandlers -= value;
            }
        }
    }

    public class Bubble2Sort : SortBase, ISortable
    {

        #region  public Bubble2Sort(int[] initList, Control ctlToDraw)
        public Bubble2Sort(int[] initList, Control ctlToDraw)
            : base("Bubble2Sort", initList, ctlToDraw)
        {

        }
        #endregion

        /// <summary>
        /// A downward pass carries the smallest unsorted value down to ini-1, then an upward pass
        /// carries the largest up to fim. Each pass narrows the range to where its last swap
        /// happened. stepComplete fires after each swap, before SwapCount grows. Example [2,3,1]:
        /// downward swaps at i=2 and i=1 give [1,2,3] with lastInverse 1, so ini becomes 2. The
        /// upward pass finds nothing, fim becomes 0 and the loop ends with 2 swaps.
        /// </summary>
        public void Sort()
        {
            IsComplete = false;
            SwapCount = 0;
            // Comparisons look at i-1, hence 1; for empty or single-element arrays fim is below
            // ini and the loop never runs.
            int ini = 1;
            int fim = list.Length - 1;
            int aux;
            // Not reset per pass, so a pass without swaps keeps the other pass's value, which
            // still makes ini pass fim and ends the loop.
            int lastInverse = 0;
            while (ini <= fim)
            {
                for (int i = fim; i >= ini; i--)
                {
                    if (list[i] < list[i - 1])
                    {
                        aux = list[i];
                        list[i] = list[i - 1];
                        list[i - 1] = aux;
                        lastInverse = i;
                        Delegate[] stepHandlers = stepCompleteHandlers?.GetInvocationList() ?? new Delegate[0];
                        foreach (StepComplete stepHandler in stepHandlers)
                            stepHandler.Invoke(ctl, e);

                        SwapCount++;
                    }
                }
                // Values below lastInverse are final after the downward pass.
                ini = lastInverse + 1;
                for (int i = ini; i <= fim; i++)
                {
                    if (list[i] < list[i - 1])
                    {
                        aux = list[i];
                        list[i] = list[i - 1];
                        list[i - 1] = aux;
                        lastInverse = i;
                        Delegate[] stepHandlers = stepCompleteHandlers?.GetInvocationList() ?? new Delegate[0];
                        foreach (StepComplete stepHandler in stepHandlers)
                            stepHandler.Invoke(ctl, e);
                        SwapCount++;
                    }
                }
                // Values from lastInverse up are final, so the next downward pass starts just
                // below them.
                fim = lastInverse - 1;
            }
            IsComplete = true;
            if (sortCompleteHandlers != null)
            {
                SortEventArgs se = new SortEventArgs();
                se.SwapCount = SwapCount;
                se.SortName = SortName;
                Delegate[] completeHandlers = sortCompleteHandlers.GetInvocationList();

                foreach (SortComplete completeHandler in completeHandlers)
                    completeHandler.Invoke(ctl, se);
            }

        }

        private StepComplete stepCompleteHandlers;
        public override event StepComplete stepComplete
        {
            add
            {
                stepCompleteHandlers += value;
            }
            remove
            {
                stepCompleteHandlers -= value;
            }
        }

        private SortComplete sortCompleteHandlers;
        public override event SortComplete sortComplete
        {
            add
            {
                sortCompleteHandlers += value;
            }
            remove
            {
                sortCompleteHandlers -= value;
            }
        }
    }

    public class ShellSHSort : SortBase, ISortable
    {
        #region public ShellSHSort(int[] initList, Control ctlToDraw)
        public ShellSHSort(int[] initList, Control ctlToDraw)
            : base("ShellSHSort", initList, ctlToDraw)
        {

        }



        #endregion

        /// <summary>
        /// Gaps run n/2, n/4, ... down to 1, each doing an insertion sort over elements that far
        /// apart; gap 1 is a plain insertion sort that finishes the order. For length 5 the gaps
        /// are 2 then 1; for length 0 or 1 the first gap is 0 and nothing runs.
        /// </summary>
        public void Sort()
        {
            SwapCount = 0;
            IsComplete = false;

            int step;
            int count;
            int current_index = 0;
            int current_value = 0;

            for (step = list.Length / 2; step > 0; step /= 2)
            {
                for (count = step; count < list.Length; count++)
                {
                    current_value = list[count];
                    current_index = count - step;

                    // Ends below zero or at the first value not greater than current_value, so
                    // current_index + step is the free slot.
                    while ((current_index >= 0) && (list[current_index] > current_value))
                    {
                        list[current_index + step] = list[current_index];
                        Delegate[] stepHandlers = stepCompleteHandlers?.GetInvocationList() ?? new Delegate[0];
                        foreach (StepComplete stepHandler in stepHandlers)
                            stepHandler.Invoke(ctl, e);
                        SwapCount++;
                        current_index -= step;
                    }

                    // Written, reported and counted even when nothing shifted, so every element of
                    // every gap pass adds at least one to SwapCount.
                    list[current_index + step] = current_value;
                    Delegate[] stepHandlers2 = stepCompleteHandlers?.GetInvocationList() ?? new Delegate[0];
                    foreach (StepComplete stepHandler in stepHandlers2)
                        stepHandler.Invoke(ctl, e);
                    SwapCount++;
                }
            }

            IsComplete = true;
            if (sortCompleteHandlers != null)
            {
                SortEventArgs se = new SortEventArgs();
                se.SwapCount = SwapCount;
                se.SortName = SortName;

                Delegate[] completeHandlers = sortCompleteHandlers.GetInvocationList();

                foreach (SortComplete completeHandler in completeHandlers)
                    completeHandler.Invoke(ctl, se);
            }

        }

        private StepComplete stepCompleteHandlers;
        public override event StepComplete stepComplete
        {
            add
            {
                stepCompleteHandlers += value;
            }
            remove
            {
                stepCompleteHandlers -= value;
            }
        }

        private SortComplete sortCompleteHandlers;
        public override event SortComplete sortComplete
        {
            add
            {
                sortCompleteHandlers += value;
            }
            remove
            {
                sortCompleteHandlers -= value;
            }
        }
    }

    public class MergeSort : SortBase, ISortable
    {

        #region   public MergeSort(int[] initList, Control ctlToDraw)
        public MergeSort(int[] initList, Control ctlToDraw)
            : base("MergeSort", initList, ctlToDraw)
        {

        }
        #endregion

        /// <summary>
        /// An empty array gives the range (0, -1), which Merge_Sort ignores.
        /// </summary>
        public void Sort()
        {
            SwapCount = 0;
            IsComplete = false;
            Merge_Sort(0, list.Length - 1);
            IsComplete = true;
            if (sortCompleteHandlers != null)
            {
                SortEventArgs se = new SortEventArgs();
                se.SwapCount = SwapCount;
                se.SortName = SortName;

                Delegate[] completeHandlers = sortCompleteHandlers.GetInvocationList();

                foreach (SortComplete completeHandler in completeHandlers)
                    completeHandler.Invoke(ctl, se);
            }
        }

        /// <summary>
        /// Splits [i, j] at the midpoint, sorts both halves, then merges them in place; ranges of
        /// one element return at once.
        /// </summary>
        private void Merge_Sort(int i, int j)
        {
            if (i < j)
            {
                int m = (i + j) / 2;
                Merge_Sort(i, m);
                Merge_Sort(m + 1, j);
                Merge(i, m, j);
            }
        }

        /// <summary>
        /// Merges sorted runs [i, m] and [m+1, j] without a buffer by rotating list[x..y] right by
        /// one so list[y] lands at x. x is kept across values of y because the right run ascends. A
        /// rotation counts as one swap and one step whatever its length. Example [1,4,2,3], m=1:
        /// y=2 gives [1,2,4,3], y=3 gives [1,2,3,4], two swaps.
        /// </summary>
        private void Merge(int i, int m, int j)
        {
            int x = i; int y = m + 1;
            while (y <= j)
            {// percorro A2
                // Using <= keeps equal left values first, so the merge is stable.
                while (list[x] <= list[y] && x < y) //enquando A1[x] está em ordem
                    x++;
                // x reaching y means nothing before y is larger than list[y], and the ascending
                // right run is then already in place, so the merge ends early.
                if (x < y)
                {
                    int k = list[y];
                    for (int z = y; z > x; z--)
                        list[z] = list[z - 1];//movo A1 x > y para a direita 1 posição
                    list[x] = k; //atualizo A1 com A2[y], contendo x
                    Delegate[] stepHandlers = stepCompleteHandlers?.GetInvocationList() ?? new Delegate[0];
                    foreach (StepComplete stepHandler in stepHandlers)
                        stepHandler.Invoke(ctl, e);


                    SwapCount++;
                }
                else
                    return;
                // The rotation only touched x to y, so y+1 is still the next unmerged right value.
                y++;

            }
        }

        private StepComplete stepCompleteHandlers;
        public override event StepComplete stepComplete
        {
            add
            {
                stepCompleteHandlers += value;
            }
            remove
            {
                stepCompleteHandlers -= value;
            }
        }

        private SortComplete sortCompleteHandlers;
        public override event SortComplete sortComplete
        {
            add
            {
                sortCompleteHandlers += value;
            }
            remove
            {
                sortCompleteHandlers -= value;
            }
        }
    }
}

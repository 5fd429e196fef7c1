/*
 * Builds a window where a list of integers typed into a text box is parsed, handed to the sort
 * chosen in a drop-down, and drawn as bars on a panel. Clicking Sort replaces the list field,
 * creates the sort on that array and the panel, and subscribes to its step and completion events
 * before starting it. Each step event repaints the sender and pauses, so the bars animate as the
 * sort goes on. The completion event repaints once more and shows the swap count. Painting always
 * reads the current list field.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;


namespace GraphicsSort
{
    /// <summary>
    /// Reads a list of integers, runs the chosen sort on it and draws the list as bars.
    /// </summary>
    public class MainForm : Form
    {
        internal TextBox listText;
        internal ComboBox sortBox;
        internal Button sortButton;
        internal Panel drawPanel;
        internal Label resultLabel;
        /// <summary>
        /// Starts empty so the panel can paint before any sort has run, in which case the paint
        /// loop draws nothing.
        /// </summary>
        internal int[] list = new int[0];

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }

        #region public MainForm()
        public MainForm()
        {
            Text = "GraphicsSort";
            ClientSize = new Size(640, 400);
            listText = new TextBox { Location = new Point(8, 8), Width = 240 };
            sortBox = new ComboBox { Location = new Point(256, 8), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            sortBox.Items.AddRange(new object[] { "InsertSort", "Bubble2Sort", "ShellSHSort", "MergeSort" });
            sortBox.SelectedIndex = 0;
            sortButton = new Button { Location = new Point(384, 7), Text = "Sort" };
            sortButton.Click += sortButton_Click;
            resultLabel = new Label { Location = new Point(468, 11), AutoSize = true };
            drawPanel = new Panel { Location = new Point(8, 40), Size = new Size(624, 352), BackColor = Color.White };
            drawPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            drawPanel.Paint += drawPanel_Paint;
            Controls.AddRange(new Control[] { listText, sortBox, sortButton, resultLabel, drawPanel });
        }
        #endregion

        /// <summary>
        /// Reads the box into a new list, then creates the chosen sort on it and runs it.
        /// </summary>
        private void sortButton_Click(object sender, EventArgs e)
        {
            // Splitting on spaces and commas with empty entries removed turns "5, -2 3" into 5,
            // -2, 3, and an empty box into an empty array; int.Parse throws FormatException on any
            // other token.
            list = Array.ConvertAll(listText.Text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
            SortBase sort;
            // Any name not matched below, including InsertSort, falls to the default case.
            switch ((string)sortBox.SelectedItem)
            {
                case "Bubble2Sort": sort = new Bubble2Sort(list, drawPanel); break;
                case "ShellSHSort": sort = new ShellSHSort(list, drawPanel); break;
                case "MergeSort": sort = new MergeSort(list, drawPanel); break;
                default: sort = new InsertSort(list, drawPanel); break;
            }
            // Handlers are attached before Sort is called, since the sort runs to the end inside
            // this click.
            sort.stepComplete += sort_StepComplete;
            sort.sortComplete += sort_SortComplete;
            ((ISortable)sort).Sort();
        }

        private void sort_StepComplete(object sender, StepEventArgs e)
        {
            ((Control)sender).Refresh();
            // The pause runs on the UI thread after each synchronous repaint, setting the
            // animation speed and blocking input until the sort ends.
            Thread.Sleep(50);
        }

        private void sort_SortComplete(object sender, SortEventArgs e)
        {
            ((Control)sender).Refresh();
            resultLabel.Text = e.SortName + ": " + e.SwapCount + " swaps";
        }

        /// <summary>
        /// Draws each value as a bar up or down from the middle line, with the value written at it.
        /// </summary>
        private void drawPanel_Paint(object sender, PaintEventArgs e)
        {
            // Starting at 1 keeps the divisor nonzero for an all-zero or empty list, and the
            // largest magnitude scales to the full half-height.
            int max = 1;
            foreach (int value in list)
                max = Math.Max(max, Math.Abs(value));
            float width = (float)drawPanel.ClientSize.Width / list.Length;
            float middle = drawPanel.ClientSize.Height / 2f;
            for (int i = 0; i < list.Length; i++)
            {
                // Reserving one font height leaves room for the label: with max 5, a value of 5
                // reaches middle minus Font.Height, and -5 reaches the same distance below the
                // middle.
                float height = list[i] * (middle - Font.Height) / max;
                // Math.Min picks the bar's top edge: middle - height for positive values, the
                // middle line for negative ones; one pixel on each side separates neighbouring
                // bars.
                e.Graphics.FillRectangle(Brushes.SteelBlue, i * width + 1, Math.Min(middle, middle - height), width - 2, Math.Abs(height));
                // Labels sit just above positive bars and just below the end of negative ones.
                e.Graphics.DrawString(list[i].ToString(), Font, Brushes.Black, i * width, height >= 0 ? middle - height - Font.Height : middle - height);
            }
        }
    }
}

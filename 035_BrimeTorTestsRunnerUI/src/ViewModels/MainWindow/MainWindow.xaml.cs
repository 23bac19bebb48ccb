/*
 * Window code-behind that shows the console runner's output and drives the test tree. Output lines
 * arrive through the runner's event and are queued under a lock. A DispatcherTimer drains the
 * queue every 100 ms on the UI thread, appending each line and colouring result and interruption
 * lines. Double-clicking a tree item or choosing its Go To Result menu highlights that test's
 * section of output, found by scanning the document text with the runner's line parsers. Other
 * handlers pass selection and filter text to the view model, save options when the window is
 * closing and set the interruption handle once it has closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using BrimeTor.TestsRunnerUI.Base;
using BrimeTor.TestsRunnerUI.Base.Enums;
using BrimeTor.TestsRunnerUI.Base.EventArgs;
using BrimeTor.TestsRunnerUI.FileIO;
using BrimeTor.TestsRunnerUI.OptionsNs;
using BrimeTor.TestsRunnerUI.TreeOverview;
using BrimeTor.TestsRunnerUI.TreeOverview.Items;
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tools;

namespace BrimeTor.TestsRunnerUI.ViewModels.MainWindow
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        #region Constructor & variables

        private readonly MainWindowViewModel mainWindowViewModel;

        /// <summary>
        /// Foreground for ordinary text and for statuses that GetTestColour leaves uncoloured.
        /// </summary>
        private readonly Brush defaultBrush = Brushes.Black;

        private readonly TimeSpan outputQueueConsumerInterval = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Shared between the runner's line handler and the timer tick; every access locks on the
        /// list itself.
        /// </summary>
        private readonly List<string> outputQueue = new List<string>();

        /// <summary>
        /// Group 1 is the text before the stop banner and group 2 is the banner, which is drawn in
        /// bold red.
        /// </summary>
        private readonly Regex regexTestInterruption = new Regex(@"(.*)(!!! TESTS STOPPED .* !!!)",
                                                                 RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// For "Test A Finished: Passed", group 1 is "Test A Finished: " and group 2 is "Passed".
        /// Only a run of word characters is captured, and anything after it on the line is not
        /// appended.
        /// </summary>
        private readonly Regex regexTestResult = new Regex(@"(.* Finished: )(\w+)",
                                                           RegexOptions.Compiled | RegexOptions.IgnoreCase);


        public MainWindow()
        {
            // The view model is both the DataContext and a field, so handlers can reach the
            // runner, the tree and the display settings.
            DataContext = mainWindowViewModel = new MainWindowViewModel();

            mainWindowViewModel.ConsoleAppRunner.OutputFileLineAdded += ConsoleAppRunner_OutputFileLineAdded;
            mainWindowViewModel.ConsoleAppRunner.ConsoleAppEnded += ConsoleAppRunner_ConsoleAppEnded;
            mainWindowViewModel.OutputClearEvent += OutputClearEvent;
            mainWindowViewModel.ReapplyFilter += ReapplyFilter;
            mainWindowViewModel.ReapplyTraitsFilterVisibility += ReapplyTraitsFilterVisibility;

            // The timer starts with the window, so queued lines appear whether or not a run is in
            // progress.
            StartOutputQueueConsumerJob();
        }

        #endregion

        #region Output Queue

        private void StartOutputQueueConsumerJob()
        {
            DispatcherTimer timer = new DispatcherTimer();
            timer.Tick += (sender, args) =>
            {
                List<string> outputQueueCopy;
                lock (outputQueue)
                {
                    // The queue is copied and cleared under the lock, then formatted outside it,
                    // so the producer never waits on document updates.
                    outputQueueCopy = outputQueue.ToList();
                    outputQueue.Clear();
                }

                AddLinesToOutput(outputQueueCopy);
            };

            timer.Interval = outputQueueConsumerInterval;

            timer.Start();
        }

        private void ConsoleAppRunner_OutputFileLineAdded(object sender, LineAddedEventArgs e)
        {
            // Only queues the line; the document is changed only by the timer tick on the UI
            // thread.
            lock (outputQueue) { outputQueue.Add(e.LineAdded); }
        }

        #endregion

        #region Event Handling

        private void ConsoleAppRunner_ConsoleAppEnded(object sender, System.EventArgs e)
        {
            // Setting Topmost on and then off raises the window to the front without leaving it
            // always on top. Dispatcher.Invoke runs this on the UI thread and blocks the caller
            // until it finishes.
            Action action = () =>
            {
                Activate();
                Topmost = true;
                Topmost = false;
                Focus();

            };
            Dispatcher.Invoke(action);
        }

        private void GoToResultCm_Click(object sender, RoutedEventArgs e)
        {
            // The highlight is cleared before the type checks, so a click that fails them still
            // removes the old highlight.
            ClearHighlight();

            if (!(sender is MenuItem menuItem))
            {
                return;
            }

            if (!(menuItem.CommandParameter is ContextMenu contextMenu))
            {
                return;
            }

            if (!(contextMenu.PlacementTarget is TextBlock menuItemTarget))
            {
                return;
            }

            // The menu's PlacementTarget is the tree item's TextBlock, whose DataContext is cast
            // to the tree item view model.
            TestElementIdentifier selectedTestElement = ((TreeItemBaseViewModel)menuItemTarget.DataContext).Identifier;
            HighlightTest(selectedTestElement);
        }

        private void CopyTestToClipboardCm_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is MenuItem menuItem))
            {
                return;
            }

            var treeItemBaseViewModel = ((TreeItemBaseViewModel)menuItem.DataContext);
            TestElementIdentifier testElementIdentifier = treeItemBaseViewModel.Identifier;
            // Only Python test leaves are copied; any other element returns without touching the
            // clipboard.
            if (testElementIdentifier.TestElementType != TestElementType.Test || !testElementIdentifier.TestIsPython)
            {
                return;
            }

            // Builds a snippet that imports the class, calls setUpClass and setUp with the current
            // address, then calls the test method. For class Foo and method test_a, the last line
            // is tests.test_a().
            string clipboardText = $"from {treeItemBaseViewModel.GetPythonModulePath()} import {testElementIdentifier.TestClass}" +
                                   $"\n\n{testElementIdentifier.TestClass}.setUpClass(\"{Options.IpAddress}\")" +
                                   $"\ntests = {testElementIdentifier.TestClass}()" +
                                   $"\ntests.setUp(\"{Options.IpAddress}\")" +
                                   $"\ntests.{testElementIdentifier.TestMethod}()";
            Clipboard.SetText(clipboardText);
        }

        private void SelectAllCm_Click(object sender, RoutedEventArgs e)
        {
            mainWindowViewModel.TreeOverview.SelectAllTreeItems();
        }

        private void UnSelectAllCm_Click(object sender, RoutedEventArgs e)
        {
            mainWindowViewModel.TreeOverview.UnSelectAllTreeItems();
        }

        private void SelectAllBeforeCm_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem menuItem)
            {
                TreeItemBaseViewModel treeItemBaseViewModel = (TreeItemBaseViewModel)menuItem.DataContext;
                if (treeItemBaseViewModel != null)
                {
                    TestElementIdentifier testElementIdentifier = treeItemBaseViewModel.Identifier;
                    if (testElementIdentifier != null)
                    {
                        mainWindowViewModel.TreeOverview.SelectAllBeforeTest(testElementIdentifier);
                    }
                }
            }
        }

        private void SelectAllAfterCm_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem menuItem)
            {
                TreeItemBaseViewModel treeItemBaseViewModel = (TreeItemBaseViewModel)menuItem.DataContext;
                if (treeItemBaseViewModel != null)
                {
                    TestElementIdentifier testElementIdentifier = treeItemBaseViewModel.Identifier;
                    if (testElementIdentifier != null)
                    {
                        mainWindowViewModel.TreeOverview.SelectAllAfterTest(testElementIdentifier);
                    }
                }
            }
        }

        #endregion

        #region Output

        private void OutputClearEvent(object sender, System.EventArgs e)
        {
            outputBox.Document.Blocks.Clear();
        }

        private void AddLinesToOutput(List<string> lines)
        {
            foreach (string line in lines)
            {
                AddLineToOutput(line);
            }
            if (mainWindowViewModel.AutoScroll && lines.Any())
            {
                outputBox.ScrollToEnd();
            }
        }

        private void AddLineToOutput(string line)
        {
            // With SkipEmptyLines set, a line of exactly 25 characters is dropped before any
            // separator is written.
            if (mainWindowViewModel.SkipEmptyLines && line.Length == 25)
            {
                return;
            }

            // A separator is written before each line rather than after it, so the document never
            // ends with a trailing blank line.
            outputBox.AppendText(Environment.NewLine);

            // Result lines are tried before interruption lines, so a line matching both is
            // formatted as a result.
            if (AppendTestResultLine(line))
            {
                return;
            }

            if (AppendTestInterruptionLine(line))
            {
                return;
            }

            // Marker lines stay in the document but are drawn in white.
            if (mainWindowViewModel.HideTestMarkers && line.Contains("@"))
            {
                AppendFormattedText(line, Brushes.White, FontWeights.Normal);
                return;
            }

            AppendFormattedText(line, defaultBrush, FontWeights.Normal);
        }

        private bool AppendTestInterruptionLine(string line)
        {
            Match matchInterrupted = regexTestInterruption.Match(line);
            if (matchInterrupted.Success)
            {
                AppendFormattedText(matchInterrupted.Groups[1].Value, defaultBrush, FontWeights.Normal);
                AppendFormattedText(matchInterrupted.Groups[2].Value, Brushes.Red, FontWeights.Bold);
                return true;
            }

            return false;
        }

        private bool AppendTestResultLine(string line)
        {
            Match matchResult = regexTestResult.Match(line);
            if (matchResult.Success)
            {
                AppendFormattedText(matchResult.Groups[1].Value, defaultBrush, FontWeights.Normal);
                Brush testColour = defaultBrush;
                // Enum.TryParse here is case-sensitive and also accepts numbers. IsDefined rejects
                // a number such as 99 that names no member, so GetTestColour never receives it. A
                // word such as "passed" fails to parse and keeps the default brush.
                if (Enum.TryParse(matchResult.Groups[2].Value, out TestElementStatus testResult) &&
                    Enum.IsDefined(typeof(TestElementStatus), testResult))
                {
                    testColour = GetTestColour(testResult);
                }
                AppendFormattedText(matchResult.Groups[2].Value, testColour, FontWeights.Bold);
                return true;
            }

            return false;
        }

        private void AppendFormattedText(string text, Brush color, FontWeight fondWeights)
        {
            // The text goes into an empty range at the end of the document, so the colour and
            // weight that follow apply only to the inserted text.
            TextRange tr = new TextRange(outputBox.Document.ContentEnd, outputBox.Document.ContentEnd)
            {
                Text = text
            };
            tr.ApplyPropertyValue(TextElement.ForegroundProperty, color);
            tr.ApplyPropertyValue(TextElement.FontWeightProperty, fondWeights);
        }

        private void ClearHighlight()
        {
            TextRange allText = new TextRange(outputBox.Document.ContentStart, outputBox.Document.ContentEnd);
            // Resets the background of the whole document, which is how highlights from
            // HighlightTest are removed.
            allText.ApplyPropertyValue(TextElement.BackgroundProperty, Brushes.White);
        }

        private Brush GetTestColour(TestElementStatus elementStatus)
        {
            switch (elementStatus)
            {
                case TestElementStatus.Unknown: 
                case TestElementStatus.NotSelected:
                case TestElementStatus.Running:
                case TestElementStatus.Skipped:
                case TestElementStatus.NotEligible:
                    return defaultBrush;
                case TestElementStatus.Passed: return Brushes.Green;
                case TestElementStatus.Partial: return Brushes.Gold;
                case TestElementStatus.Failed: return Brushes.Red;
                // Reached for any status not listed above.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Walks the document forward one text run at a time. Nothing is shaded before the matching
        /// start line. From that line on, each run is shaded beige until the matching end line,
        /// which is shaded too, or until a summary-start or stop-by-user line, which is not. The
        /// start line is brought into view.
        /// </summary>
        private void HighlightTest(TestElementIdentifier testItemIdentifier)
        {
            TextPointer start = outputBox.Document.ContentStart;
            bool testFound = false;
            while (start != null && start.CompareTo(outputBox.Document.ContentEnd) < 0)
            {
                if (start.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
                {
                    string text = start.GetTextInRun(LogicalDirection.Forward);
                    if (testFound && (OutputFileParser.TryParseTextLineForSummaryStart(text) || OutputFileParser.TryParseTextLineForStopByUserStart(text)))
                    {
                        break;
                    }

                    if (!testFound && OutputFileParser.TryParseTextLineForTestElementStart(text, out TestElementIdentifier testItemIdentifierStart) && testItemIdentifierStart.Equals(testItemIdentifier))
                    {
                        testFound = true;
                        if (start.Parent is FrameworkContentElement fce)
                        {
                            fce.BringIntoView();
                        }
                    }

                    // Position at the end of the current run; the range from start to this
                    // position is what gets shaded.
                    TextPointer next = start.GetPositionAtOffset(start.GetTextRunLength(LogicalDirection.Forward), LogicalDirection.Backward);
                    if (testFound)
                    {
                        TextRange allText = new TextRange(start, next);
                        allText.ApplyPropertyValue(TextElement.BackgroundProperty, Brushes.Beige);
                    }

                    start = next;


                    if (testFound && OutputFileParser.TryParseTextLineForTestElementEnd(text, out TestElementIdentifier testItemIdentifierEnd) && testItemIdentifierEnd.Equals(testItemIdentifier))
                    {
                        break;
                    }
                }

                // Steps past the next element boundary so the loop reaches the following run.
                start = start?.GetNextContextPosition(LogicalDirection.Forward);
            }
        }

        #endregion

        #region Window Events

        private void ExitMenu_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // Options are saved on every close, including one started from the Exit menu.
            Options.Save();
        }

        private void MainWindow_OnClosed(object sender, System.EventArgs e)
        {
            // Setting the shared interruption handle on close releases anything waiting on it;
            // this handle object is then disposed.
            EventWaitHandle handle = InterruptionEventHelper.GetInterruptionEventHandle();
            handle.Set();
            handle.Dispose();
        }

        #endregion

        #region Context menu

        private void TvTests_OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Right-click focuses the tree item under the pointer, so context-menu commands act on
            // that item rather than the previously focused one. Marking the event handled stops it
            // from routing further.
            var treeViewItem = VisualUpwardSearch(e.OriginalSource as DependencyObject);

            if (treeViewItem != null)
            {
                treeViewItem.Focus();
                e.Handled = true;
            }
        }

        private static TreeViewItem VisualUpwardSearch(DependencyObject source)
        {
            // Climbs visual parents from the clicked element and returns null if no TreeViewItem
            // lies above it.
            while (source != null && !(source is TreeViewItem))
            {
                source = VisualTreeHelper.GetParent(source);
            }

            return source as TreeViewItem;
        }

        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only double clicks highlight; single clicks do nothing here.
            if (e.ClickCount == 2)
            {
                ClearHighlight();

                if (!(sender is TextBlock menuItemTarget))
                {
                    return;
                }

                TestElementIdentifier selectedTestElement = ((TreeItemBaseViewModel)menuItemTarget.DataContext).Identifier;
                HighlightTest(selectedTestElement);

            }
        }

        #endregion

        private void Window_Initialized(object sender, System.EventArgs e)
        {
            if (!Options.WordWrap)
            {
                // A wide page keeps long lines unwrapped when WordWrap is off.
                outputBox.Document.PageWidth = 4000;
            }
            // Filter text of one character or less is not restored. Assigning Text raises
            // TextChanged, which applies the filter.
            if (Options.ReaplyFilterOnStartUp && Options.LastFilterText.Length > 1)
            {
                filterTextBox.Text = Options.LastFilterText;
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The filter text is lowercased before it reaches the view model, and UpdateLayout
            // refreshes the tree at once.
            mainWindowViewModel.FilterTests(filterTextBox.Text.ToLower());
            mainTreeView.UpdateLayout();
        }

        private void ReapplyFilter(object sender, System.EventArgs e)
        {
            // The handler ignores its arguments, so passing nulls just re-runs the current filter.
            TextBox_TextChanged(null, null);
        }

        private void ReapplyTraitsFilterVisibility(object sender, System.EventArgs e)
        {
            filterTraitsTextBox.Visibility = Options.ShowTraitsFilter ? Visibility.Visible : Visibility.Collapsed;  
        }

        private void TraitTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Trait filter text is lowercased the same way as the test filter before the tree is
            // refreshed.
            mainWindowViewModel.FilterTraits(filterTraitsTextBox.Text.ToLower());
            mainTreeView.UpdateLayout();

        }
    }
}

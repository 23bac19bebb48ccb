/*
 * Carries event data for the runner as immutable objects: a single text line that was read, the
 * identifier of a test element that ended, or an identifier together with its new status. Each
 * value is set once in the constructor and has only a private setter.
 */
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.TestsRunnerUI.TreeOverview;

namespace BrimeTor.TestsRunnerUI.Base.EventArgs
{
    public class LineAddedEventArgs : System.EventArgs
    {
        public LineAddedEventArgs(string lineAdded)
        {
            this.LineAdded = lineAdded;
        }

        public string LineAdded { get; private set; }
    }

    public class TestElementEndedEventArgs : System.EventArgs
    {
        public TestElementEndedEventArgs(TestElementIdentifier testIdentifier)
        {
            this.TestIdentifier = testIdentifier;
        }

        public TestElementIdentifier TestIdentifier { get; private set; }
    }

    public class TestElementStateChangedEventArgs : System.EventArgs
    {
        public TestElementIdentifier TestIdentifier { get; private set; }

        public TestElementStatus NewTestState { get; private set; }

        public TestElementStateChangedEventArgs(TestElementIdentifier testIdentifier, TestElementStatus newTestState)
        {
            TestIdentifier = testIdentifier;
            NewTestState = newTestState;
        }
    }
}

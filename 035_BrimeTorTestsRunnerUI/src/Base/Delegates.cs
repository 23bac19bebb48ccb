/*
 * Handler signatures for clearing output, adding a line, ending a test element and changing its
 * state, each taking a sender and event arguments.
 */
using BrimeTor.TestsRunnerUI.Base.EventArgs;
using System;

namespace BrimeTor.TestsRunnerUI.Base
{
    public delegate void OutputClearEventHandler(object sender, System.EventArgs e);
    public delegate void LineAddedEventHandler(object sender, LineAddedEventArgs e);
    public delegate void TestElementEndedEventHandler(object sender, TestElementEndedEventArgs e);
    public delegate void TestElementStateChangedEventHandler(object sender, TestElementStateChangedEventArgs e);
}

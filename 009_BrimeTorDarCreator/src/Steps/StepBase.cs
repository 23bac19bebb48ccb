/*
 * Supplies the shared state and defaults for collection steps: each new step is enabled, may be
 * disabled and runs synchronously, while subclasses provide ProgressDescription, EstimateDuration
 * and Body.
 */
using System;

using JetBrains.Annotations;

using BrimeTor.DarCreator.Model;

namespace BrimeTor.DarCreator.Steps {
  public abstract class StepBase : IStep, IStep2 {

    protected StepBase() {
      IsEnabled = true;
      CanBeDisabled = true;
      RunAsync = false;
    }

    // Programming interface

    public string Description { get; protected set; }

    public bool IsEnabled { get; set; }

    public bool CanBeDisabled { get; protected set; }

    public bool RunAsync { get; set; }

    /// <summary>
    /// Progress is fixed at zero and cannot be overridden.
    /// </summary>
    public int Progress => 0;

    public abstract string ProgressDescription { get; }

    public abstract int EstimateDuration();

    #region IStep2 Members

    /// <summary>
    /// Load custom data for this step from XML formatted string.
    /// </summary>
    public virtual void LoadFrom(string xml) {
    }

    /// <summary>
    /// Unless a subclass overrides it, aborting throws, for example "CollectLogsTestsStep cannot be
    /// aborted."
    /// </summary>
    public virtual void Abort() {
      var msg = string.Format("{0} cannot be aborted.", GetType().Name);
      throw new InvalidOperationException(msg);
    }

    #endregion

    [NotNull]
    public abstract IStepResult Body([NotNull] IStepInput input);
  }
}

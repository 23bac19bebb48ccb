namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The status of an activity execution.
    /// </summary>
    public enum ActivityExecStatus
    {
        /// <summary>
        /// Type has not been identified.
        /// </summary>
        Unknown = 0,
        
        // Non-terminal states.
        /// <summary>
        /// Created
        /// </summary>
        Created = 1,
        /// <summary>
        /// Pending
        /// </summary>
        Pending = 2,
        /// <summary>
        /// Starting
        /// </summary>
        Starting = 3,
        /// <summary>
        /// Started
        /// </summary>
        Started = 4,
        /// <summary>
        /// StartedManuallyRecoverable
        /// </summary>
        StartedManuallyRecoverable = 15,
        /// <summary>
        /// Pausing
        /// </summary>
        Pausing = 5,
        /// <summary>
        /// Paused
        /// </summary>
        Paused = 6,
        /// <summary>
        /// Aborting
        /// </summary>
        Aborting = 7,
        /// <summary>
        /// Stopping
        /// </summary>
        Stopping = 9,

        // Terminal states.
        /// <summary>
        /// Aborted
        /// </summary>
        Aborted = 8,
        /// <summary>
        /// Skipped
        /// </summary>
        Skipped = 21,
        /// <summary>
        /// Stopped
        /// </summary>
        Stopped = 10,
        /// <summary>
        /// Cancelled
        /// </summary>
        Cancelled = 11,
        /// <summary>
        /// Completed With Warnings
        /// </summary>
        CompletedWithWarnings = 12,
        /// <summary>
        /// Completed With Errors
        /// </summary>
        CompletedWithErrors = 13,
        /// <summary>
        /// Completed
        /// </summary>
        Completed = 14,
        /// <summary>
        /// FailedManuallyRecoverable
        /// </summary>
        FailedManuallyRecoverable = 16,
        /// <summary>
        /// FailedAutomaticallyRecoverable
        /// </summary>
        FailedAutomaticallyRecoverable = 17,
        /// <summary>
        /// PendingSample
        /// </summary>
        PendingSample = 18,
        /// <summary>
        /// WaitingForStart
        /// </summary>
        WaitingForStart = 19,
        /// <summary>
        /// SampleLost
        /// </summary>
        SampleLost = 20,
    };

    /// <summary>
    /// The ExecutionType values reflect the correspoding PrimitiveActivity.ExecutableActionXXX constants.
    /// </summary>
    public enum ActivityExecutionType
    {
        /// <summary>
        /// Unknown execution type.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// StageMove execution type.
        /// </summary>
        StageMove = 3,
        /// <summary>
        /// Line execution type.
        /// </summary>
        Line = 4,
        /// <summary>
        /// DataOperation execution type.
        /// </summary>
        DataOperation = 5,
        /// <summary>
        /// GisInsertRetract execution type.
        /// </summary>
        GisInsertRetract = 6,
        /// <summary>
        /// Patterning execution type.
        /// </summary>
        Patterning = 7,
        /// <summary>
        /// GisOpenClose execution type.
        /// </summary>
        GisOpenClose = 8,
        /// <summary>
        /// GisHeat execution type.
        /// </summary>
        GisHeat = 9,
        /// <summary>
        /// MatchImage execution type.
        /// </summary>
        MatchImage = 10,
        /// <summary>
        /// Angle execution type.
        /// </summary>
        Angle = 11,
        /// <summary>
        /// EdgeFinder execution type.
        /// </summary>
        EdgeFinder = 12,
        /// <summary>
        /// LineFit execution type.
        /// </summary>
        LineFit = 13,
        /// <summary>
        /// AlignFeature execution type.
        /// </summary>
        AlignFeature = 14,
        /// <summary>
        /// The execution of a metrology activity containing related actions. 
        /// </summary>
        MetrologySession = 15,
        /// <summary>
        /// Annotation execution type.
        /// </summary>
        Annotation = 16,
        /// <summary>
        /// Rectangle execution type.
        /// </summary>
        Rectangle = 17,
        /// <summary>
        /// Polygon execution type.
        /// </summary>
        Polygon = 18,

    }

    /// <summary>
    /// The role of the agent that executed the activity.
    /// </summary>
    public enum ActivityExecutionAgentType
    {
        /// <summary>
        /// Type has not been identified.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Indicates user agent.
        /// </summary>
        User = (int)AgentType.User,
        /// <summary>
        /// Indicates system agent.
        /// </summary>
        System = (int)AgentType.System,
    }

    /// <summary>
    /// The ActivityReportingRole values reflect the corresponding ActivityType values.
    /// </summary>
    public enum ActivityReportingRole
    {
        /// <summary>
        /// The role is not known.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Identifies the Activity as a Recipe
        /// </summary>
        Recipe = 7,
        /// <summary>
        /// Identifies the Activity as a SiteProcess
        /// </summary>
        SiteProcess = 8,
        /// <summary>
        /// Identifies the Activity as a MetrologySession
        /// </summary>
        MetrologySession = 9,
        /// <summary>
        /// Identifies the Activity as a DataOperation
        /// </summary>
        DataOperation = 10,
        /// <summary>
        /// Identifies the Activity as a AutomatedJob
        /// </summary>
        AutomatedJob = 11,
        /// <summary>
        /// Identifies the Activity as a ManualJob
        /// </summary>
        ManualJob = 12,
        /// <summary>
        /// Identifies the Activity as a FactoryAutomationProcessJob
        /// </summary>
        FactoryAutomationProcessJob = 13,
        /// <summary>
        /// Identifies the Activity as a FactoryAutomationControlJob
        /// </summary>
        FactoryAutomationControlJob = 14,
        /// <summary>
        /// Identifies the Activity as a Offline Job
        /// </summary>
        OfflineJob = 15,
        /// <summary>
        /// Identifies the Activity as a FactoryAutomationSampleProcess
        /// </summary>
        FactoryAutomationSampleProcess = 16,
        /// <summary>
        /// Identifies the Activity as a Diagnostic Use Case
        /// </summary>
        DiagnosticUseCase = 17,
        /// <summary>
        /// Identifies the Activity as a Diagnostic Module.
        /// </summary>
        DiagnosticModule = 18,
        /// <summary>
        /// Identifies the Activity as an Annotation Template.
        /// </summary>
        AnnotationTemplate = 19,
        /// <summary>
        /// Identifies the Activity as an Annotation Type.
        /// </summary>
        AnnotationType = 20,
    }

    /// <summary>
    /// The type of an activity.
    /// </summary>
    public enum ActivityType
    {
        /// <summary>
        /// The type is not known.
        /// </summary>
        Unknown = 0,

        // PrimitiveActivity values
        /// <summary>
        /// A workflow container (sequence or loop)
        /// </summary>
        PrimitiveContainer = 1,
        /// <summary>
        /// An individual action performed in a workflow.
        /// </summary>
        PrimitiveAction = 2,
        /// <summary>
        /// A workflow action referencing a smaller workflow
        /// </summary>
        CompoundAction = 3,
        /// <summary>
        /// A virtual primitive action to jump to a task in an EZSTEM task list
        /// </summary>
        EZStemTaskList = 4,
        /// <summary>
        /// A virtual recipe wrapper for representing a biz process
        /// </summary>
        FactoryAutomationJob = 5,
        /// <summary>
        /// A workflow activity
        /// </summary>
        AutomationFrameworkWorkflow = 6,

        // ActivityVersion.ActivityVersionXXX values
        /// <summary>
        /// Recipe
        /// </summary>
        Recipe = 7,
        /// <summary>
        /// SiteProcess
        /// </summary>
        SiteProcess = 8,
        /// <summary>
        /// MetrologySession
        /// </summary>
        MetrologySession = 9,
        /// <summary>
        /// DataOperation
        /// </summary>
        DataOperation = 10,
        /// <summary>
        /// AutomatedJob
        /// </summary>
        AutomatedJob = 11,
        /// <summary>
        /// ManualJob
        /// </summary>
        ManualJob = 12,
        /// <summary>
        /// FactoryAutomationProcessJob
        /// </summary>
        FactoryAutomationProcessJob = 13,
        /// <summary>
        /// FactoryAutomationControlJob
        /// </summary>
        FactoryAutomationControlJob = 14,
        /// <summary>
        /// OfflineJob
        /// </summary>
        OfflineJob = 15,
        /// <summary>
        /// FactoryAutomationSampleProcess
        /// </summary>
        FactoryAutomationSampleProcess = 16,
        /// <summary>
        /// Diagnostic Use Case
        /// </summary>
        DiagnosticUseCase = 17,
        /// <summary>
        /// Diagnostic Module
        /// </summary>
        DiagnosticModule = 18,
        /// <summary>
        /// Annotation Template
        /// </summary>
        AnnotationTemplate = 19,
        /// <summary>
        /// Annotation Type
        /// </summary>
        AnnotationType = 20,


    }

    /// <summary>
    /// The role of an agent.
    /// </summary>
    public enum AgentType
    {
        /// <summary>
        /// Type has not been identified.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Indicates user agent.
        /// </summary>
        User = 1,
        /// <summary>
        /// Indicates role agent.
        /// </summary>
        Role = 2,
        /// <summary>
        /// Indicates an external agent.
        /// </summary>
        ExternalAgent = 3,
        /// <summary>
        /// Indicates system agent.
        /// </summary>
        System = 4,
    }
}
namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The EdgeType is Begin if this is the first point of the edge of the wedge region;
    /// the EdgeType is End if this is the second point of the edge of the wedge region.
    /// </summary>
    public enum AngleEdgeType
    {
        /// <summary>
        /// Zero is the value of an unset field, so an edge point whose type was never assigned
        /// reads as Unknown rather than as Begin.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The EdgeType is Begin if this is the first point of the edge of the wedge region.
        /// </summary>
        Begin = 1,

        /// <summary>
        /// The EdgeType is End if this is the second point of the edge of the wedge region.
        /// </summary>
        End = 2,
    }
}

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The WedgeType is Inner if this is the inner wedge region; the WedgeType is Outer if this is the outer wedge region.
    /// </summary>
    public enum AngleWedgeType
    {
        /// <summary>
        /// Zero is the value of an unset field, so a wedge whose type was never assigned reads as
        /// Unknown rather than as Inner.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The WedgeType is Inner if this is the inner wedge region.
        /// </summary>
        Inner = 1,

        /// <summary>
        /// The WedgeType is Outer if this is the outer wedge region
        /// </summary>
        Outer = 2,
    }
}

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The reporting roles available for data extraction; values reflect the corresponding ActivityType values.
    /// </summary>
    public enum DataExtractReportingRole
    {
        /// <summary>
        /// The role is not known.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Recipe
        /// </summary>
        Recipe = 7,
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
}

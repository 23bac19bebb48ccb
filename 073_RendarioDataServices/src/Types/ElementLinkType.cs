namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Serves to categorize and differentiate the relationships between elements. DataServices defines 
    /// the types enumerated here. You can use these link types to create your own subclasses of ElementLink.
    ///Link types can describe relationships between data elements or activity execution elements, such as:
    ///•	An overview image of a sample.
    ///•	A thumbnail image for an image file.
    ///•	Terminology that is custom for a customer (applications do not typically need to provide that 
    /// detail to DataServices).
    ///•	Whether the task execution element described results derived from another activity execution element.
    /// </summary>
    public enum ElementLinkType
    {
        /// <summary>
        /// The type has not been identified.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A is a visual overview of a sample-related item B. For example, when you capture an overview image of a sample, the captured image is usually particular to the sample.
        /// </summary>
        AIsOverviewImageOfB = 1,
        /// <summary>
        /// B is a result or report derived from a parent activity execution A. For example, you might use this link type to link a result (AMI Stack, for example) to a parent software control (Collect Tomography Images, for example).
        /// </summary>
        BIsResultDerivedFromA = 2,
        /// <summary>
        /// B is metadata about A.
        /// </summary>
        BIsMetadataAboutA = 3,
        /// <summary>
        /// B is a cached object for A.
        /// </summary>
        BIsACachedObjectForA = 4,
        /// <summary>
        /// B is a thumbnail image for A.
        /// </summary>
        BIsAThumbnailOfA = 5,
        /// <summary>
        /// B is an attachment to A.
        /// </summary>
        BIsAnAttachmentToA = 6,
        /// <summary>
        /// A is a member of set/collection/group that is input to B.
        /// </summary>
        AIsInputToB = 7,
        /// <summary>
        /// A is a member of a collection of items B.
        /// </summary>
        AIsAMemberOfB = 8
    }
}

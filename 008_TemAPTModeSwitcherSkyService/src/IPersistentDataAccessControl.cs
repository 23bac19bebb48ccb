using Sky.Rpc;
using System;

namespace TemAPTModeSwitcher.SkyService
{
    /// <summary>
    /// Interface to request changes for the associated data files. Consists mainly of
    /// setters for the respective attributes. NOTE that this is deprecated and will be removed in Ascend 3.0. All functionality
    /// is now offered by the DataIOManager
    /// </summary>
    [SkyServiceClient(serviceName: "TAMS.PersistentDataAccessControl")]
    public interface IPersistentDataAccessControl
    {
        /// <summary>
        /// The returned false signals that the write failed, and callers must check it because no
        /// exception is implied.
        /// </summary>
        bool SaveSampleData(LoadableItemData data);     //!< Write the most recent sample data to the associated file
        bool SaveLocalElectrodeData(LoadableItemData data); //!< Write the most recent local electrode data to the associated file
        /// <summary>
        /// The service keeps the last value set here, and that value is what GetStageContent
        /// returns.
        /// </summary>
        void SetStageContent(StageContent content); //!< Need to stay informed when the StageContent changes
        void SetFlightPathContent(FlightPathContent content); //!< Need to stay informed when FlightPathContent changes
        string GetSampleID();   //!< Retrieve the last known SampleID
        string GetLocalElectrodeID();   //!< Retrieve the last known local electrode ID
        StageContent GetStageContent(); //!< Retrieve the last known stage content
        FlightPathContent GetFlightPathContent();   //!< Retrieve the last known flight path content

        /// <summary>
        /// Subscribers are told of changes made through the setters as well as other changes on the
        /// service side.
        /// </summary>
        event EventHandler<StageContent> StageContentChanged;
        event EventHandler<FlightPathContent> FlightPathContentChanged;
    }
}

using System;
using Sky.Rpc;

namespace TemAPTModeSwitcher.SkyService
{
    /// <summary>
    /// 
    /// Interface to request changes for the associated data files.
    /// Consists mainly of setters for the respective attributes.
    /// 
    /// Service lives in the DataIOManager
    /// 
    /// </summary>
    [SkyServiceClient(serviceName: "TAMS.PersistentDataControl")]
    public interface IPersistentDataControl
    {
        /// <summary>
        /// This has the same members as IPersistentDataAccessControl, which keeps callers
        /// source-compatible when they move to this service.
        /// </summary>
        bool SaveSampleData(LoadableItemData data);     //!< Write the most recent sample data to the associated file
        bool SaveLocalElectrodeData(LoadableItemData data); //!< Write the most recent local electrode data to the associated file
        void SetStageContent(StageContent content); //!< Need to stay informed when the StageContent changes
        void SetFlightPathContent(FlightPathContent content); //!< Need to stay informed when FlightPathContent changes
        /// <summary>
        /// This returns the last known ID, which may be stale if another client has since saved
        /// newer sample data.
        /// </summary>
        string GetSampleID();   //!< Retrieve the last known SampleID
        string GetLocalElectrodeID();   //!< Retrieve the last known local electrode ID
        StageContent GetStageContent(); //!< Retrieve the last known stage content
        FlightPathContent GetFlightPathContent();   //!< Retrieve the last known flight path content

        /// <summary>
        /// These events let clients follow stage and flight-path changes without polling the
        /// getters.
        /// </summary>
        event EventHandler<StageContent> StageContentChanged;
        event EventHandler<FlightPathContent> FlightPathContentChanged;
    }

    /// <summary>
    /// Possible values for stage content
    /// </summary>
    public enum StageContent
    {
        /// <summary>
        /// Empty is the first member, so an unset value defaults to Empty.
        /// </summary>
        Empty,  //!< Nothing is loaded on the stage.
        Grid,   //!< Grid specimen assembly has been determined to be present on stage.
        Needle  //!< Needle specimen assembly has been determined to be present on stage.
    }

}

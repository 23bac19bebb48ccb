#pragma warning disable 1591

namespace Rendario.DataServices.Types
{
	/// <summary>
	/// The identifier type.
	/// </summary>
	public enum IdentifierType
	{
		/// <summary>
		/// The identifier type is not known.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Custom ID. Defined by the customer.
		/// </summary>
		CustomUniqueID = 2,
		/// <summary>
		/// RFID.
		/// </summary>
		RFID = 3,
		/// <summary>
		/// IButton ID.
		/// </summary>
		IButton = 4,
		/// <summary>
		/// Barcode ID.
		/// </summary>
		Barcode = 5,
		/// <summary>
		/// Custom user specified label with no uniqueness requirements.
		/// </summary>
		CustomLabel = 6,
		/// <summary>
		/// Serial number.
		/// </summary>
		SerialNumber = 7,
		/// <summary>
		/// DataServices ID.
		/// </summary>
		DSID = 8,
		/// <summary>
		/// Number
		/// </summary>
		Number = 9,
		/// <summary>
		/// Job Number
		/// </summary>
		JobNumber = 10,
		/// <summary>
		/// User
		/// </summary>
		User = 11,
		/// <summary>
		/// Status
		/// </summary>
		Status = 12,
		/// <summary>
		/// Other
		/// </summary>
		OtherLabel = 13,
		/// <summary>
		/// Batch ID
		/// </summary>
		BatchID = 14,
		/// <summary>
		/// Wafer ID
		/// </summary>
		WaferID = 15,
		/// <summary>
		/// Lot ID
		/// </summary>
		LotID = 16,
		/// <summary>
		/// Carrier ID
		/// </summary>
		CarrierID = 17,
		/// <summary>
		/// Sample ID
		/// </summary>
		SampleID = 18,
		/// <summary>
		/// Die ID
		/// </summary>
		DieID = 19,
		/// <summary>
		/// Control Job ID.
		/// </summary>
		ControlJobID = 20,
		/// <summary>
		/// Process Job ID.
		/// </summary>
		ProcessJobID = 21,
		/// <summary>
		/// Step
		/// </summary>
		Step = 22,
		/// <summary>
		/// Product
		/// </summary>
		Product = 23,
		/// <summary>
		/// Tracking ID, unique processing run identifier for Sem and other apps
		/// </summary>
		TrackingID = 24,
	}

}

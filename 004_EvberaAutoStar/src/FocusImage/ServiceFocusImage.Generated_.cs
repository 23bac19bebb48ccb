/*
 * Adapts a local IFocusImage object to the Sky.Rpc generic call layer. Bind hands the generic
 * service one handler per remote method, keyed by interface name and a signature of method name
 * and parameter count, plus to-string helpers for three enumerations and a task service for the
 * ITask type. Each handler casts the request's executing object to IFocusImage, turns any incoming
 * GenericValue parameter into a typed structure with a Specialize method, calls the object, and
 * turns the return value back into a GenericValue with a Generalize method. Generalize and
 * Specialize pairs walk structures member by member by fixed member numbers, recursing into nested
 * structures and enumerations. The class holds no fields, so handlers share no state beyond the
 * objects that requests point at.
 */
namespace Evbera.AutoStar.FocusImage
{
    /// <summary>
    /// Implements ISpecificService. Bind is the point where the handler methods below are handed to
    /// a generic service, so a handler, enumeration or structure added here also needs its line in
    /// Bind to be reachable by name.
    /// </summary>
    internal class ServiceFocusImage : Sky.Rpc.ISpecificService
    {
        /// <summary>
        /// Each method entry pairs the interface name with a MethodSignature whose number is the
        /// parameter count. That number is 1 for the two setters, which read Parameters[0], and 0
        /// for the rest. Changing how many parameters a handler reads without changing its count
        /// here would let the signature and the handler disagree.
        /// </summary>
        public void Bind(Sky.Rpc.IService genericService)
        {
            // The ITask service is added under the same interface name that
            // GeneralizeTransientEvberaAutoStarCommonTaskITask stamps on the reference returned by
            // the Task handler.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusImage.IFocusImage", new Sky.Rpc.MethodSignature("SetSettings", 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusImage.IFocusImage", new Sky.Rpc.MethodSignature("GetSettings", 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusImage.IFocusImage", new Sky.Rpc.MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusImage.IFocusImage", new Sky.Rpc.MethodSignature("GetResult", 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusImage.IFocusImage", new Sky.Rpc.MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusImage.IFocusImage", new Sky.Rpc.MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
            // Task here is the handler method of this class, not a type. Its result leaves as a
            // transient ITask reference rather than as a structure.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusImage.IFocusImage", new Sky.Rpc.MethodSignature("Task", 0), Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FocusImage.IFocusImage", new Sky.Rpc.MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
            // These three enumerations are the ones nested inside the structures this class
            // converts: the image file format and save strategy in the diagnostic data settings,
            // and the quality in each result.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Setter handler with one parameter. Conversion of the parameter happens before the object
        /// is called, so a malformed Settings tree means SetSettings on the object never runs.
        /// </summary>
        public Sky.Rpc.CallResponse SetSettings(Sky.Rpc.CallRequest callRequest)
        {
            try
            {
                // A plain cast of the request's object accessor. If that object is not an
                // IFocusImage, the InvalidCastException is not a CustomException and escapes the
                // catch below.
                var executingObject = SpecializeExecutingEvberaAutoStarFocusImageIFocusImage(callRequest.ExecutingObject);
                // Index 0 matches the parameter count of 1 given for SetSettings in Bind. The
                // whole nested tree, including the defocus and tilt settings, is converted here
                // before use.
                var param0 = SpecializeEvberaAutoStarFocusImageSettings(callRequest.Parameters[0].Value);
                executingObject.SetSettings(param0);
                // The setter returns nothing, so the response carries the Void generic value
                // rather than an empty ReturnValue.
                var returnValue = Sky.Rpc.GenericValue.Void;
                return new Sky.Rpc.CallResponse { ReturnValue = returnValue };
            }
            catch (Sky.Exceptions.CustomException exception)
            {
                // The catch covers only CustomException and its subclasses. The error data keeps
                // only the message, and the exception type string is fixed, so a subclass is
                // reported under the base name.
                return new Sky.Rpc.CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Getter handler with no parameters. The object's GetSettings runs first and its result is
        /// converted afterwards, so any failure in conversion, such as a null nested settings
        /// structure, happens after the call has already taken place.
        /// </summary>
        public Sky.Rpc.CallResponse GetSettings(Sky.Rpc.CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarFocusImageIFocusImage(callRequest.ExecutingObject);
                var returnValue = executingObject.GetSettings();
                // The same Generalize method serves GetSettings and GetDefaultSettings, so both
                // replies use one member numbering.
                var genericReturnValue = GeneralizeEvberaAutoStarFocusImageSettings(returnValue);
                return new Sky.Rpc.CallResponse { ReturnValue = genericReturnValue };
            }
            catch (Sky.Exceptions.CustomException exception)
            {
                return new Sky.Rpc.CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Same shape as GetSettings, with the same conversion of the returned Settings tree.
        /// </summary>
        public Sky.Rpc.CallResponse GetDefaultSettings(Sky.Rpc.CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarFocusImageIFocusImage(callRequest.ExecutingObject);
                var returnValue = executingObject.GetDefaultSettings();
                var genericReturnValue = GeneralizeEvberaAutoStarFocusImageSettings(returnValue);
                return new Sky.Rpc.CallResponse { ReturnValue = genericReturnValue };
            }
            catch (Sky.Exceptions.CustomException exception)
            {
                return new Sky.Rpc.CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The returned Result is converted in depth: its quality, the defocus result, the tilt
        /// result and the message. A null in any nested structure or in Message is met by a
        /// not-null check during this conversion.
        /// </summary>
        public Sky.Rpc.CallResponse GetResult(Sky.Rpc.CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarFocusImageIFocusImage(callRequest.ExecutingObject);
                var returnValue = executingObject.GetResult();
                var genericReturnValue = GeneralizeEvberaAutoStarFocusImageResult(returnValue);
                return new Sky.Rpc.CallResponse { ReturnValue = genericReturnValue };
            }
            catch (Sky.Exceptions.CustomException exception)
            {
                return new Sky.Rpc.CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Getter for the diagnostic data settings, which are converted with member numbers 1 to 3.
        /// </summary>
        public Sky.Rpc.CallResponse GetDiagnosticDataSettings(Sky.Rpc.CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarFocusImageIFocusImage(callRequest.ExecutingObject);
                var returnValue = executingObject.GetDiagnosticDataSettings();
                var genericReturnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(returnValue);
                return new Sky.Rpc.CallResponse { ReturnValue = genericReturnValue };
            }
            catch (Sky.Exceptions.CustomException exception)
            {
                return new Sky.Rpc.CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Setter for the diagnostic data settings. As in SetSettings, the parameter is fully
        /// converted before the object's setter runs.
        /// </summary>
        public Sky.Rpc.CallResponse SetDiagnosticDataSettings(Sky.Rpc.CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarFocusImageIFocusImage(callRequest.ExecutingObject);
                var param0 = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
                executingObject.SetDiagnosticDataSettings(param0);
                var returnValue = Sky.Rpc.GenericValue.Void;
                return new Sky.Rpc.CallResponse { ReturnValue = returnValue };
            }
            catch (Sky.Exceptions.CustomException exception)
            {
                return new Sky.Rpc.CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Returns a task object from the focus image object and sends it back as a transient
        /// reference rather than by value.
        /// </summary>
        public Sky.Rpc.CallResponse Task(Sky.Rpc.CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarFocusImageIFocusImage(callRequest.ExecutingObject);
                var returnValue = executingObject.Task();
                // The reference carries the ITask interface name and a transient lifetime.
                var genericReturnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(returnValue);
                return new Sky.Rpc.CallResponse { ReturnValue = genericReturnValue };
            }
            catch (Sky.Exceptions.CustomException exception)
            {
                return new Sky.Rpc.CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The Version structure goes out with four Int32 members and is never read back in this
        /// class.
        /// </summary>
        public Sky.Rpc.CallResponse GetSoftwareVersion(Sky.Rpc.CallRequest callRequest)
        {
            try
            {
                var executingObject = SpecializeExecutingEvberaAutoStarFocusImageIFocusImage(callRequest.ExecutingObject);
                var returnValue = executingObject.GetSoftwareVersion();
                var genericReturnValue = GeneralizeEvberaAutoStarCommonTypesVersion(returnValue);
                return new Sky.Rpc.CallResponse { ReturnValue = genericReturnValue };
            }
            catch (Sky.Exceptions.CustomException exception)
            {
                return new Sky.Rpc.CallResponse { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Sends the enum as its Int32 value, tagged with the enumeration name and the underlying
        /// Int32 kind. For example, a member whose numeric value is 2 travels as 2, and the
        /// Specialize counterpart checks the same name and kind before turning it back.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
		{
			return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Enumeration)
			{
				Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
				EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32
			}, (int)specificValue);
		}

        /// <summary>
        /// Same pattern as the image file format enum: the numeric value plus a type tagged with
        /// name and Int32 underlying kind.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
		{
			return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Enumeration)
			{
				Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
				EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32
			}, (int)specificValue);
		}

        /// <summary>
        /// The member numbers 1 to 3 must match the ones read in
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings. Members are looked up by
        /// number, so renumbering one side alone breaks the round trip.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
		{
			// Checked before any member is read, with the Structure kind as context for the check.
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
			var genericStructureMatter = new Sky.Rpc.GenericStructureMatter();
			// The enum member is wrapped through its own Generalize method, so it carries its
			// enumeration name as well as its number.
			var genericStructureMember1 = new Sky.Rpc.GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
			genericStructureMatter.AddMember(genericStructureMember1);
			var genericStructureMember2 = new Sky.Rpc.GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
			genericStructureMatter.AddMember(genericStructureMember2);
			// RootDirectory passes through GeneralizeString, which adds its own not-null check on
			// the string.
			var genericStructureMember3 = new Sky.Rpc.GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
			genericStructureMatter.AddMember(genericStructureMember3);
			// The outer value is tagged with the structure name that the Specialize side checks
			// for.
			var genericStructure = new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructureMatter);
			return genericStructure;
		}

        /// <summary>
        /// Used for the Quality member of the Result, DefocusResult and TiltResult structures. It
        /// is only converted outward here; the to-string helper registered in Bind is the only
        /// reader of this enum in this class.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(Evbera.AutoStar.Common.Types.ResultQuality specificValue)
		{
			return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Enumeration)
			{
				Name = "Evbera.AutoStar.Common.Types.ResultQuality",
				EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32
			}, (int)specificValue);
		}

        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
			var genericStructureMatter = new Sky.Rpc.GenericStructureMatter();
			var genericStructureMember1 = new Sky.Rpc.GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
			genericStructureMatter.AddMember(genericStructureMember1);
			var genericStructureMember2 = new Sky.Rpc.GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
			genericStructureMatter.AddMember(genericStructureMember2);
			var genericStructureMember3 = new Sky.Rpc.GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
			genericStructureMatter.AddMember(genericStructureMember3);
			var genericStructureMember4 = new Sky.Rpc.GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
			genericStructureMatter.AddMember(genericStructureMember4);
			var genericStructure = new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericStructureMatter);
			return genericStructure;
		}

        /// <summary>
        /// Outbound only. It is called for member 2 of the Result, and its own members are numbered
        /// 1 Quality and 2 EucentricOffsetInZ.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarFocusImageDefocusResult(Evbera.AutoStar.FocusImage.DefocusResult specificStructure)
		{
			// Because GeneralizeEvberaAutoStarFocusImageResult hands its DefocusResult straight
			// here, a Result with a null defocus result is met by this check.
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
			var genericStructureMatter = new Sky.Rpc.GenericStructureMatter();
			var genericStructureMember1 = new Sky.Rpc.GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
			genericStructureMatter.AddMember(genericStructureMember1);
			var genericStructureMember2 = new Sky.Rpc.GenericStructureMember(2, "EucentricOffsetInZ", GeneralizeDouble(specificStructure.EucentricOffsetInZ));
			genericStructureMatter.AddMember(genericStructureMember2);
			var genericStructure = new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.DefocusResult"), genericStructureMatter);
			return genericStructure;
		}

        /// <summary>
        /// Members 1 and 2 must match SpecializeEvberaAutoStarFocusImageDefocusSettings.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarFocusImageDefocusSettings(Evbera.AutoStar.FocusImage.DefocusSettings specificStructure)
		{
			// Called for member 1 of Settings. This check also covers a Settings object whose
			// DefocusSettings is null.
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
			var genericStructureMatter = new Sky.Rpc.GenericStructureMatter();
			var genericStructureMember1 = new Sky.Rpc.GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
			genericStructureMatter.AddMember(genericStructureMember1);
			var genericStructureMember2 = new Sky.Rpc.GenericStructureMember(2, "MaximumAllowedEucentricOffsetInZ", GeneralizeDouble(specificStructure.MaximumAllowedEucentricOffsetInZ));
			genericStructureMatter.AddMember(genericStructureMember2);
			var genericStructure = new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.DefocusSettings"), genericStructureMatter);
			return genericStructure;
		}

        /// <summary>
        /// Outbound only, with members 1 Quality, 2 DefocusResult, 3 TiltResult and 4 Message.
        /// Members are converted and added in number order, so a failure in a later member stops
        /// the build after the earlier ones are done.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarFocusImageResult(Evbera.AutoStar.FocusImage.Result specificStructure)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
			var genericStructureMatter = new Sky.Rpc.GenericStructureMatter();
			var genericStructureMember1 = new Sky.Rpc.GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
			genericStructureMatter.AddMember(genericStructureMember1);
			var genericStructureMember2 = new Sky.Rpc.GenericStructureMember(2, "DefocusResult", GeneralizeEvberaAutoStarFocusImageDefocusResult(specificStructure.DefocusResult));
			genericStructureMatter.AddMember(genericStructureMember2);
			var genericStructureMember3 = new Sky.Rpc.GenericStructureMember(3, "TiltResult", GeneralizeEvberaAutoStarFocusImageTiltResult(specificStructure.TiltResult));
			genericStructureMatter.AddMember(genericStructureMember3);
			var genericStructureMember4 = new Sky.Rpc.GenericStructureMember(4, "Message", GeneralizeString(specificStructure.Message));
			genericStructureMatter.AddMember(genericStructureMember4);
			var genericStructure = new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.Result"), genericStructureMatter);
			return genericStructure;
		}

        /// <summary>
        /// Member numbers 1 to 5 pair with the reads in
        /// SpecializeEvberaAutoStarFocusImageSettings. The nested settings are converted by their
        /// own methods, which have their own member numbering.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarFocusImageSettings(Evbera.AutoStar.FocusImage.Settings specificStructure)
		{
			// Checked first, and then each nested structure is converted by its own method before
			// the three flags are added.
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
			var genericStructureMatter = new Sky.Rpc.GenericStructureMatter();
			var genericStructureMember1 = new Sky.Rpc.GenericStructureMember(1, "DefocusSettings", GeneralizeEvberaAutoStarFocusImageDefocusSettings(specificStructure.DefocusSettings));
			genericStructureMatter.AddMember(genericStructureMember1);
			var genericStructureMember2 = new Sky.Rpc.GenericStructureMember(2, "TiltSettings", GeneralizeEvberaAutoStarFocusImageTiltSettings(specificStructure.TiltSettings));
			genericStructureMatter.AddMember(genericStructureMember2);
			// The flags are plain Boolean members, numbered 3, 4 and 5 in the order
			// BeamDiameterChangeAllowed, StageMovementAllowed, CheckOnly.
			var genericStructureMember3 = new Sky.Rpc.GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
			genericStructureMatter.AddMember(genericStructureMember3);
			var genericStructureMember4 = new Sky.Rpc.GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
			genericStructureMatter.AddMember(genericStructureMember4);
			var genericStructureMember5 = new Sky.Rpc.GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
			genericStructureMatter.AddMember(genericStructureMember5);
			var genericStructure = new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.Settings"), genericStructureMatter);
			return genericStructure;
		}

        /// <summary>
        /// Outbound only. It is called for member 3 of the Result, with members 1 Quality and 2
        /// BeamToObjectivePoleAxisAngle.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarFocusImageTiltResult(Evbera.AutoStar.FocusImage.TiltResult specificStructure)
		{
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
			var genericStructureMatter = new Sky.Rpc.GenericStructureMatter();
			var genericStructureMember1 = new Sky.Rpc.GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
			genericStructureMatter.AddMember(genericStructureMember1);
			var genericStructureMember2 = new Sky.Rpc.GenericStructureMember(2, "BeamToObjectivePoleAxisAngle", GeneralizeDouble(specificStructure.BeamToObjectivePoleAxisAngle));
			genericStructureMatter.AddMember(genericStructureMember2);
			var genericStructure = new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.TiltResult"), genericStructureMatter);
			return genericStructure;
		}

        /// <summary>
        /// Members 1 and 2 must match SpecializeEvberaAutoStarFocusImageTiltSettings.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarFocusImageTiltSettings(Evbera.AutoStar.FocusImage.TiltSettings specificStructure)
		{
			// Called for member 2 of Settings. A null TiltSettings in the Settings object is met
			// here.
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
			var genericStructureMatter = new Sky.Rpc.GenericStructureMatter();
			var genericStructureMember1 = new Sky.Rpc.GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
			genericStructureMatter.AddMember(genericStructureMember1);
			var genericStructureMember2 = new Sky.Rpc.GenericStructureMember(2, "MaximumAllowedBeamToObjectivePoleAxisAngle", GeneralizeDouble(specificStructure.MaximumAllowedBeamToObjectivePoleAxisAngle));
			genericStructureMatter.AddMember(genericStructureMember2);
			var genericStructure = new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.TiltSettings"), genericStructureMatter);
			return genericStructure;
		}

        /// <summary>
        /// The bool is stored as the value object, which SpecializeBool unboxes as a bool.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeBool(bool specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Boolean), specificValue);
        }

        /// <summary>
        /// The double is stored as the value object. SpecializeDouble unboxes it again, which needs
        /// the stored object to be exactly a double.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeDouble(double specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Double), specificValue);
        }

        /// <summary>
        /// The int is stored as the value object and unboxed again as an int by SpecializeInt32.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeInt32(int specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Int32), specificValue);
        }

        /// <summary>
        /// Only the message crosses the wire. Stack trace and inner exception are not copied into
        /// the error data.
        /// </summary>
        private Sky.Rpc.ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
		{
			return new Sky.Rpc.ErrorData { ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message };
		}

        private Sky.Rpc.GenericValue GeneralizeString(string specificValue)
        {
            // Strings are the only primitive here with a not-null check, since the value types
            // used elsewhere cannot be null.
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificValue, Sky.Rpc.TypeKind.String);
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.String), specificValue);
        }

        /// <summary>
        /// Turns an ITask into a transient local reference instead of copying its data.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
		{
			// The check is given the TransientReference kind and the interface name as context.
			Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificReference, Sky.Rpc.TypeKind.TransientReference, "Evbera.AutoStar.Common.Task.ITask");
			var localObject = specificReference as Sky.Rpc.IClientObject;
			// An object that is itself an IClientObject is identified by its existing local object
			// id. Any other object is used directly as the reference value.
			object localReferenceValue = localObject != null ? localObject.LocalReference.LocalObjectId : specificReference;
			// The original object is passed as well, alongside the id or the object itself, and
			// the lifetime is marked Transient.
			var localGenericReference = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localReferenceValue, specificReference, Sky.Rpc.ObjectLifetime.Transient);
			return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.TransientReference), localGenericReference);
		}

        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Sky.Rpc.GenericValue genericValue)
		{
			// The check is given the enumeration kind, name and Int32 underlying kind written by
			// GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat.
			Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
			// Unboxing a boxed int straight to an int-based enum is allowed in C#. The cast does
			// not check that the number names a defined member, so any Int32 value comes through.
			return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
		}

        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Sky.Rpc.GenericValue genericValue)
		{
			// Mirrors the image file format reader: it checks the name and Int32 kind, then
			// unboxes to the enum without range validation.
			Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
			return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
		}

        /// <summary>
        /// Inbound counterpart of the diagnostic data settings Generalize method. It reads the
        /// members by number into a new instance and returns it.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(Sky.Rpc.GenericValue genericStructure)
		{
			Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
			// After the structure check the matter is cast to GenericStructureMatter. A value
			// whose matter is some other type would throw InvalidCastException here.
			Sky.Rpc.GenericStructureMatter genericStructureMatter = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
			var specificStructure = new Evbera.AutoStar.Common.Types.DiagnosticDataSettings();
			// Members are fetched by number, not by name. The name string passed is the structure
			// name, supplied for context, and each member is required.
			specificStructure.ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1));
			specificStructure.SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2));
			// Members are assigned in number order, so if a member is missing or mistyped, the
			// later members are never read.
			specificStructure.RootDirectory = SpecializeString(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3));
			return specificStructure;
		}

        /// <summary>
        /// Reads member 1 as the Int32 iteration limit and member 2 as the Double offset limit,
        /// matching the outbound numbering.
        /// </summary>
        private Evbera.AutoStar.FocusImage.DefocusSettings SpecializeEvberaAutoStarFocusImageDefocusSettings(Sky.Rpc.GenericValue genericStructure)
		{
			Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.DefocusSettings");
			Sky.Rpc.GenericStructureMatter genericStructureMatter = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
			var specificStructure = new Evbera.AutoStar.FocusImage.DefocusSettings();
			specificStructure.MaximumNumberOfIterations = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.DefocusSettings", genericStructureMatter, 1));
			specificStructure.MaximumAllowedEucentricOffsetInZ = SpecializeDouble(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.DefocusSettings", genericStructureMatter, 2));
			return specificStructure;
		}

        /// <summary>
        /// Reads the Settings tree from the request parameter. Both nested structures are fully
        /// converted before any flag is read.
        /// </summary>
        private Evbera.AutoStar.FocusImage.Settings SpecializeEvberaAutoStarFocusImageSettings(Sky.Rpc.GenericValue genericStructure)
		{
			Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.Settings");
			Sky.Rpc.GenericStructureMatter genericStructureMatter = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
			var specificStructure = new Evbera.AutoStar.FocusImage.Settings();
			// Member 1 must itself be a DefocusSettings structure; its own Specialize method
			// checks this and reads its two members.
			specificStructure.DefocusSettings = SpecializeEvberaAutoStarFocusImageDefocusSettings(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Settings", genericStructureMatter, 1));
			specificStructure.TiltSettings = SpecializeEvberaAutoStarFocusImageTiltSettings(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Settings", genericStructureMatter, 2));
			// Members 3 to 5 are Booleans, read in the same order in which
			// GeneralizeEvberaAutoStarFocusImageSettings writes them.
			specificStructure.BeamDiameterChangeAllowed = SpecializeBool(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Settings", genericStructureMatter, 3));
			specificStructure.StageMovementAllowed = SpecializeBool(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Settings", genericStructureMatter, 4));
			specificStructure.CheckOnly = SpecializeBool(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.Settings", genericStructureMatter, 5));
			return specificStructure;
		}

        /// <summary>
        /// Reads member 1 as the Int32 iteration limit and member 2 as the Double angle limit.
        /// </summary>
        private Evbera.AutoStar.FocusImage.TiltSettings SpecializeEvberaAutoStarFocusImageTiltSettings(Sky.Rpc.GenericValue genericStructure)
		{
			Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.FocusImage.TiltSettings");
			Sky.Rpc.GenericStructureMatter genericStructureMatter = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
			var specificStructure = new Evbera.AutoStar.FocusImage.TiltSettings();
			specificStructure.MaximumNumberOfIterations = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.TiltSettings", genericStructureMatter, 1));
			specificStructure.MaximumAllowedBeamToObjectivePoleAxisAngle = SpecializeDouble(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusImage.TiltSettings", genericStructureMatter, 2));
			return specificStructure;
		}

        private bool SpecializeBool(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Boolean);
            // This unboxing needs a boxed bool.
            return (bool)genericValue.Value;
        }

        private double SpecializeDouble(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Double);
            // Unboxing needs an exact boxed double; a boxed int here would throw
            // InvalidCastException even though the number would fit.
            return (double)genericValue.Value;
        }

        /// <summary>
        /// No type check is made. A non-IFocusImage accessor throws InvalidCastException, and a
        /// null accessor yields null, so the handler's next call fails instead.
        /// </summary>
        private Evbera.AutoStar.FocusImage.IFocusImage SpecializeExecutingEvberaAutoStarFocusImageIFocusImage(Sky.Rpc.ObjectReference genericReference)
        {
            return (Evbera.AutoStar.FocusImage.IFocusImage)genericReference.ObjectAccessor;
        }

        private int SpecializeInt32(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Int32);
            // This unboxing needs a boxed int; a boxed long or double would throw
            // InvalidCastException.
            return (int)genericValue.Value;
        }

        private string SpecializeString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.String);
            // A reference cast rather than an unboxing. Unlike GeneralizeString, it has no
            // explicit not-null check of its own.
            return (string)genericValue.Value;
        }

        /// <summary>
        /// Registered in Bind as the to-string helper for this enumeration. The value is checked,
        /// unboxed and named with Enum.ToString.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
            // A defined value gives its member name. An undefined value, for example 7, gives the
            // digits "7", since the unboxing does not reject it.
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }

        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
            // Same pattern as the image file format: the member name for defined values, or the
            // number for others.
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }

        private string EvberaAutoStarCommonTypesResultQualityToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", Sky.Rpc.TypeKind.Int32);
            // Used for the Quality values in results. The output follows the same Enum.ToString
            // rules, including digits for undefined numbers.
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    }
}

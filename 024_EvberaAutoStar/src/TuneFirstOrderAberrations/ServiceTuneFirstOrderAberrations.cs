namespace Evbera.AutoStar.TuneFirstOrderAberrations
{
    using System;
    using Evbera.AutoStar.Common.Task;
    using Evbera.AutoStar.Common.Types;
    using Sky.Exceptions;
    using Sky.Rpc;
    using Evbera.AutoStar.Common.Exceptions;

    ///<summary>Service to interchange information with <see cref="ITuneFirstOrderAberrations"/>.</summary>
    internal class ServiceTuneFirstOrderAberrations : ISpecificService
    {
        /// <summary>Binds the service <see cref="ServiceTuneFirstOrderAberrations"/> to a generic service passed as parameter.</summary>
        public void Bind(IService genericService)
        {
            // Registering the ITask service here lets clients resolve the transient task
            // references that the Task method returns; TryAdd leaves any existing registration
            // under this name in place.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());

            // Methods are keyed by interface name plus name and parameter count, so a client call
            // only lands here when it sends exactly that count.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations",
                                                new MethodSignature("SetSettings", 1), 
                                                SetSettings);

            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations",
                                                new MethodSignature("GetSettings", 0), 
                                                GetSettings);

            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations",
                                                new MethodSignature("GetDefaultSettings", 0), 
                                                GetDefaultSettings);

            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations",
                                                new MethodSignature("GetResult", 0), 
                                                GetResult);

            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations",
                                                new MethodSignature("GetDiagnosticDataSettings", 0), 
                                                GetDiagnosticDataSettings);

            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations",
                                                new MethodSignature("SetDiagnosticDataSettings", 1), 
                                                SetDiagnosticDataSettings);

            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations",
                                                new MethodSignature("IsCalibrated", 0), 
                                                IsCalibrated);
            
            // The remote name Task is bound to the handler of the same name, not to a property.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations",
                                                new MethodSignature("Task", 0), 
                                                Task);

            genericService.TryAddSpecificMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations",
                                                new MethodSignature("GetSoftwareVersion", 0), 
                                                GetSoftwareVersion);

            // These string converters let the generic layer print enumeration values it receives
            // as bare Int32 numbers.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                                                           EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);

            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                                                           EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);

            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality",
                                                           EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>Binds each specific method of the <see cref="ServiceTuneFirstOrderAberrations"/> to the specific method of the object 
        /// with the identifier found in the method call passed as parameter.</summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                // The executing object comes from the call, not from this service, so one bound
                // instance serves every object of this interface.
                ITuneFirstOrderAberrations specificObject = SpecializeExecutingEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(callRequest.ExecutingObject);

                // Only index 0 is read, which matches the parameter count of 1 declared at
                // registration.
                Settings param1 = SpecializeEvberaAutoStarTuneFirstOrderAberrationsSettings(callRequest.Parameters[0].Value);

                // Settings are converted fully before this call, so a malformed structure throws
                // during conversion and never partly updates the task.
                specificObject.SetSettings(param1);

                // Void methods still answer with a ReturnValue so the client can tell success from
                // an error response.
                GenericValue genericResult = GenericValue.Void;

                return new CallResponse
                {
                    ReturnValue = genericResult
                };
            }
            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                // ErrorData carries only the type name and message, so stack trace and inner
                // exceptions do not reach the client.
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
        }

        /// <summary>Binds each specific method of the <see cref="ServiceTuneFirstOrderAberrations"/> to the specific method of the object 
        /// with the identifier found in the method call passed as parameter.</summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                Settings specificResult = SpecializeExecutingEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(callRequest.ExecutingObject).GetSettings();

                GenericValue genericResult = GeneralizeEvberaAutoStarTuneFirstOrderAberrationsSettings(specificResult);

                return new CallResponse
                {
                    ReturnValue = genericResult
                };
            }
            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
            catch (Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(specificException)
                };
            }
        }

        /// <summary>Binds each specific method of the <see cref="ServiceTuneFirstOrderAberrations"/> to the specific method of the object 
        /// with the identifier found in the method call passed as parameter.</summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                Settings specificResult = SpecializeExecutingEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(callRequest.ExecutingObject).GetDefaultSettings();

                GenericValue genericResult = GeneralizeEvberaAutoStarTuneFirstOrderAberrationsSettings(specificResult);

                return new CallResponse
                {
                    ReturnValue = genericResult
                };
            }
            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
        }

        /// <summary>Binds each specific method of the <see cref="ServiceTuneFirstOrderAberrations"/> to the specific method of the object 
        /// with the identifier found in the method call passed as parameter.</summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                Result specificResult = SpecializeExecutingEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(callRequest.ExecutingObject).GetResult();

                GenericValue genericResult = GeneralizeEvberaAutoStarTuneFirstOrderAberrationsResult(specificResult);

                return new CallResponse
                {
                    ReturnValue = genericResult
                };
            }
            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
            catch (Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(specificException)
                };
            }
        }

        /// <summary>Binds each specific method of the <see cref="ServiceTuneFirstOrderAberrations"/> to the specific method of the object 
        /// with the identifier found in the method call passed as parameter.</summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                DiagnosticDataSettings specificResult = SpecializeExecutingEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(callRequest.ExecutingObject).GetDiagnosticDataSettings();

                GenericValue genericResult = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(specificResult);

                return new CallResponse
                {
                    ReturnValue = genericResult
                };
            }
            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
        }

        /// <summary>Binds each specific method of the <see cref="ServiceTuneFirstOrderAberrations"/> to the specific method of the object 
        /// with the identifier found in the method call passed as parameter.</summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                ITuneFirstOrderAberrations specificObject = SpecializeExecutingEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(callRequest.ExecutingObject);

                DiagnosticDataSettings param1 = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);

                specificObject.SetDiagnosticDataSettings(param1);

                GenericValue genericResult = GenericValue.Void;

                return new CallResponse
                {
                    ReturnValue = genericResult
                };
            }
            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
        }

        /// <summary>Binds each specific method of the <see cref="ServiceTuneFirstOrderAberrations"/> to the specific method of the object 
        /// with the identifier found in the method call passed as parameter.</summary>
        public CallResponse IsCalibrated(CallRequest callRequest)
        {
            try
            {
                // The bool result is widened through GeneralizeBool because every return value
                // must travel as a typed GenericValue.
                Boolean specificResult = SpecializeExecutingEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(callRequest.ExecutingObject).IsCalibrated();

                GenericValue genericResult = GeneralizeBool(specificResult);

                return new CallResponse
                {
                    ReturnValue = genericResult
                };
            }
            catch (Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(specificException)
                };
            }
        }

        /// <summary>Binds each specific method of the <see cref="ServiceTuneFirstOrderAberrations"/> to the specific method of the object 
        /// with the identifier found in the method call passed as parameter.</summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                // Task and GetSoftwareVersion map the base CustomException rather than specific
                // task exceptions, so every CustomException subtype is reported under that one
                // type name.
                ITask specificResult = SpecializeExecutingEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(callRequest.ExecutingObject).Task();

                // The task is sent as a transient object reference, not by value, so the client
                // calls back into the same live task object.
                GenericValue genericResult = GeneralizeTransientEvberaAutoStarCommonTaskITask(specificResult);

                return new CallResponse
                {
                    ReturnValue = genericResult
                };
            }
            catch (Sky.Exceptions.CustomException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(specificException)
                };
            }
        }

        /// <summary>Binds each specific method of the <see cref="ServiceTuneFirstOrderAberrations"/> to the specific method of the object 
        /// with the identifier found in the method call passed as parameter.</summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.Common.Types.Version specificResult = SpecializeExecutingEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(callRequest.ExecutingObject).GetSoftwareVersion();

                GenericValue genericResult = GeneralizeEvberaAutoStarCommonTypesVersion(specificResult);

                return new CallResponse
                {
                    ReturnValue = genericResult
                };
            }
            catch (Sky.Exceptions.CustomException specificException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(specificException)
                };
            }
        }

        /// <summary>Generalizes a custom exception of a specific type to a generic exception.</summary>
        /// <param name="specificException">The specific exception.</param>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskNotSupportedException(Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException specificException)
        {
            // The ExceptionType string must match the full type name the client side expects in
            // order to rebuild the same exception.
            return new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException",
                Message = specificException.Message
            };
        }

        /// <summary>Generalizes a custom exception of a specific type to a generic exception.</summary>
        /// <param name="specificException">The specific exception.</param>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException",
                Message = specificException.Message
            };
        }

        /// <summary>Generalizes a custom exception of a specific type to a generic exception.</summary>
        /// <param name="specificException">The specific exception.</param>
        private ErrorData GeneralizeEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException",
                Message = specificException.Message
            };
        }

        /// <summary>Generalizes an enumeration of a specific type to a generic type.</summary>
        /// <param name="specificValue">The specific value to generalize.</param>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
        {
            // Enumerations travel as their Int32 value, so a client matches constants by number;
            // changing an existing constant's number changes its meaning remotely.
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 },
                                  (int)specificValue);
        }

        /// <summary>Generalizes an enumeration of a specific type to a generic type.</summary>
        /// <param name="specificValue">The specific value to generalize.</param>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 },
                                  (int)specificValue);
        }

        /// <summary>Generalizes a structure of a specific type to a generic type.</summary>
        /// <param name="specificStructure">The specific structure to generalize.</param>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
        {
            // A null structure cannot be represented and is rejected before any member is read.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            Sky.Rpc.GenericStructureMatter structureMatter = new Sky.Rpc.GenericStructureMatter();

            // Member ids 1 to 3 must stay equal to those read in the matching Specialize method,
            // or fields will be swapped or missing on the other side.
            Sky.Rpc.GenericStructureMember structureMemberImageFileFormat = new Sky.Rpc.GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            structureMatter.AddMember(structureMemberImageFileFormat);

            Sky.Rpc.GenericStructureMember structureMemberSaveStrategy = new Sky.Rpc.GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            structureMatter.AddMember(structureMemberSaveStrategy);

            // GeneralizeString rejects null, so a null RootDirectory makes the whole structure
            // fail to convert.
            Sky.Rpc.GenericStructureMember structureMemberRootDirectory = new Sky.Rpc.GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            structureMatter.AddMember(structureMemberRootDirectory);

            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"),
                                  structureMatter);
        }

        /// <summary>Generalizes an enumeration of a specific type to a generic type.</summary>
        /// <param name="specificValue">The specific value to generalize.</param>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32 },
                                  (int)specificValue);
        }

        /// <summary>Generalizes a structure of a specific type to a generic type.</summary>
        /// <param name="specificStructure">The specific structure to generalize.</param>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            Sky.Rpc.GenericStructureMatter structureMatter = new Sky.Rpc.GenericStructureMatter();

            Sky.Rpc.GenericStructureMember structureMemberMajor = new Sky.Rpc.GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
            structureMatter.AddMember(structureMemberMajor);

            Sky.Rpc.GenericStructureMember structureMemberMinor = new Sky.Rpc.GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
            structureMatter.AddMember(structureMemberMinor);

            Sky.Rpc.GenericStructureMember structureMemberPatch = new Sky.Rpc.GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
            structureMatter.AddMember(structureMemberPatch);

            Sky.Rpc.GenericStructureMember structureMemberBuild = new Sky.Rpc.GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
            structureMatter.AddMember(structureMemberBuild);

            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"),
                                  structureMatter);
        }

        /// <summary>Generalizes a structure of a specific type to a generic type.</summary>
        /// <param name="specificStructure">The specific structure to generalize.</param>
        private GenericValue GeneralizeEvberaAutoStarTuneFirstOrderAberrationsResult(Result specificStructure)
        {
            // A null Result is rejected here, so GetResult must throw rather than return null when
            // nothing is available.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            Sky.Rpc.GenericStructureMatter structureMatter = new Sky.Rpc.GenericStructureMatter();

            Sky.Rpc.GenericStructureMember structureMemberQuality = new Sky.Rpc.GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            structureMatter.AddMember(structureMemberQuality);

            // A null Message fails string conversion, so the result must carry a non-null message
            // even when empty.
            Sky.Rpc.GenericStructureMember structureMemberMessage = new Sky.Rpc.GenericStructureMember(2, "Message", GeneralizeString(specificStructure.Message));
            structureMatter.AddMember(structureMemberMessage);

            Sky.Rpc.GenericStructureMember structureMemberErrorCode = new Sky.Rpc.GenericStructureMember(3, "ErrorCode", GeneralizeInt32(specificStructure.ErrorCode));
            structureMatter.AddMember(structureMemberErrorCode);

            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.TuneFirstOrderAberrations.Result"),
                                  structureMatter);
        }

        /// <summary>Generalizes a structure of a specific type to a generic type.</summary>
        /// <param name="specificStructure">The specific structure to generalize.</param>
        private GenericValue GeneralizeEvberaAutoStarTuneFirstOrderAberrationsSettings(Settings specificStructure)
        {
            // Settings members use ids 1 to 9; these ids, not the names, must stay in step with
            // SpecializeEvberaAutoStarTuneFirstOrderAberrationsSettings.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            Sky.Rpc.GenericStructureMatter structureMatter = new Sky.Rpc.GenericStructureMatter();

            Sky.Rpc.GenericStructureMember structureMemberDwellTime = new Sky.Rpc.GenericStructureMember(1, "DwellTime", GeneralizeDouble(specificStructure.DwellTime));
            structureMatter.AddMember(structureMemberDwellTime);

            Sky.Rpc.GenericStructureMember structureMemberEnableAutomaticAdaptationOfDwellTime = new Sky.Rpc.GenericStructureMember(2, "EnableAutomaticAdaptationOfDwellTime", GeneralizeBool(specificStructure.EnableAutomaticAdaptationOfDwellTime));
            structureMatter.AddMember(structureMemberEnableAutomaticAdaptationOfDwellTime);

            Sky.Rpc.GenericStructureMember structureMemberEnableA1Correction = new Sky.Rpc.GenericStructureMember(3, "EnableA1Correction", GeneralizeBool(specificStructure.EnableA1Correction));
            structureMatter.AddMember(structureMemberEnableA1Correction);

            Sky.Rpc.GenericStructureMember structureMemberNoiseLimitFactorLowMagnification = new Sky.Rpc.GenericStructureMember(4, "NoiseLimitFactorLowMagnification", GeneralizeDouble(specificStructure.NoiseLimitFactorLowMagnification));
            structureMatter.AddMember(structureMemberNoiseLimitFactorLowMagnification);

            Sky.Rpc.GenericStructureMember structureMemberNoiseLimitFactorHighMagnification = new Sky.Rpc.GenericStructureMember(5, "NoiseLimitFactorHighMagnification", GeneralizeDouble(specificStructure.NoiseLimitFactorHighMagnification));
            structureMatter.AddMember(structureMemberNoiseLimitFactorHighMagnification);

            Sky.Rpc.GenericStructureMember structureMemberHrPixelSize = new Sky.Rpc.GenericStructureMember(6, "HrPixelSize", GeneralizeDouble(specificStructure.HrPixelSize));
            structureMatter.AddMember(structureMemberHrPixelSize);

            // The cutoff frequency is sent both in pixels and in meters, with member 9 saying
            // which one applies; both are always transmitted.
            Sky.Rpc.GenericStructureMember structureMemberCutoffFrequencyInPixels = new Sky.Rpc.GenericStructureMember(7, "CutoffFrequencyInPixels", GeneralizeInt32(specificStructure.CutoffFrequencyInPixels));
            structureMatter.AddMember(structureMemberCutoffFrequencyInPixels);

            Sky.Rpc.GenericStructureMember structureMemberCutoffFrequencyInMeters = new Sky.Rpc.GenericStructureMember(8, "CutoffFrequencyInMeters", GeneralizeDouble(specificStructure.CutoffFrequencyInMeters));
            structureMatter.AddMember(structureMemberCutoffFrequencyInMeters);

            Sky.Rpc.GenericStructureMember structureMemberSpecifyCutoffFrequencyInPixels = new Sky.Rpc.GenericStructureMember(9, "SpecifyCutoffFrequencyInPixels", GeneralizeBool(specificStructure.SpecifyCutoffFrequencyInPixels));
            structureMatter.AddMember(structureMemberSpecifyCutoffFrequencyInPixels);

            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.TuneFirstOrderAberrations.Settings"),
                                  structureMatter);
        }

        /// <summary>Generalizes a value of a specific type to a generic type.</summary>
        /// <param name="specificValue">The specific value to generalize.</param>
        private GenericValue GeneralizeBool(bool specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Bool), specificValue);
        }

        /// <summary>Generalizes a value of a specific type to a generic type.</summary>
        /// <param name="specificValue">The specific value to generalize.</param>
        private GenericValue GeneralizeDouble(double specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Double), specificValue);
        }

        /// <summary>Generalizes a value of a specific type to a generic type.</summary>
        /// <param name="specificValue">The specific value to generalize.</param>
        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Int32), specificValue);
        }

        /// <summary>Generalizes a custom exception of a specific type to a generic exception.</summary>
        /// <param name="specificException">The specific exception.</param>
        private ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Sky.Exceptions.CustomException",
                Message = specificException.Message
            };
        }

        /// <summary>Generalizes a value of a specific type to a generic type.</summary>
        /// <param name="specificValue">The specific value to generalize.</param>
        private GenericValue GeneralizeString(string specificValue)
        {
            // Null strings are refused here rather than sent as an empty value.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);

            return new GenericValue(new Sky.Rpc.Type(TypeKind.String), specificValue);
        }

        /// <summary>Generalizes a reference of a transient specific object to a generic reference.</summary>
        /// <param name="specificReference">The specific reference to generalize.</param>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(ITask specificReference)
        {
            // A null task cannot become an object reference and is rejected with the expected
            // interface name.
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.ObjectReference, "Evbera.AutoStar.Common.Task.ITask");

            // A task that is itself a client proxy is identified by its existing local object id;
            // any other task object serves as its own id.
            object localObjectId = (specificReference is IClientObject) ? (object)((IClientObject)specificReference).LocalReference.LocalObjectId : specificReference;

            // The reference is created transient, so its lifetime is tied to the generic layer's
            // handling of transient objects rather than held here.
            Sky.Rpc.ObjectReference genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.Transient);

            return new GenericValue(new Sky.Rpc.Type(TypeKind.ObjectReference), genericReference);
        }

        /// <summary>Specializes a generalized enumeration to the specific type.</summary>
        /// <param name="genericValue">The generalized value.</param>
        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            // The type check runs before the cast so a value of another enumeration or kind is
            // refused instead of reinterpreted.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);

            // The cast does not check that the number is a declared constant, so an undeclared
            // number passes through as is.
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }

        /// <summary>Specializes a generalized enumeration to the specific type.</summary>
        /// <param name="genericValue">The generalized value.</param>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);

            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }

        /// <summary>Specializes a generalized structure to the specific type.</summary>
        /// <param name="genericStructure">The generalized structure.</param>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");

            // This cast relies on the Structure kind check above, which guarantees the matter is a
            // structure.
            Sky.Rpc.GenericStructureMatter structureMatter = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;

            Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure = new Evbera.AutoStar.Common.Types.DiagnosticDataSettings();

            // Every member is required; a client that omits any id makes the conversion throw.
            specificStructure.ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 1));

            specificStructure.SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 2));

            specificStructure.RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 3));

            return specificStructure;
        }

        /// <summary>Specializes a generalized structure to the specific type.</summary>
        /// <param name="genericStructure">The generalized structure.</param>
        private Settings SpecializeEvberaAutoStarTuneFirstOrderAberrationsSettings(GenericValue genericStructure)
        {
            // A structure carrying another type name is refused even if its members would fit.
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneFirstOrderAberrations.Settings");

            Sky.Rpc.GenericStructureMatter structureMatter = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;

            // Settings is built new from the call, so no earlier settings values carry over into
            // it.
            Settings specificStructure = new Settings();

            specificStructure.DwellTime = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneFirstOrderAberrations.Settings", structureMatter, 1));

            specificStructure.EnableAutomaticAdaptationOfDwellTime = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneFirstOrderAberrations.Settings", structureMatter, 2));

            specificStructure.EnableA1Correction = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneFirstOrderAberrations.Settings", structureMatter, 3));

            specificStructure.NoiseLimitFactorLowMagnification = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneFirstOrderAberrations.Settings", structureMatter, 4));

            specificStructure.NoiseLimitFactorHighMagnification = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneFirstOrderAberrations.Settings", structureMatter, 5));

            specificStructure.HrPixelSize = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneFirstOrderAberrations.Settings", structureMatter, 6));

            specificStructure.CutoffFrequencyInPixels = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneFirstOrderAberrations.Settings", structureMatter, 7));

            specificStructure.CutoffFrequencyInMeters = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneFirstOrderAberrations.Settings", structureMatter, 8));

            specificStructure.SpecifyCutoffFrequencyInPixels = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneFirstOrderAberrations.Settings", structureMatter, 9));

            return specificStructure;
        }

        /// <summary>Specializes a generalized value to the specific type.</summary>
        /// <param name="genericValue">The generalized value.</param>
        private bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Bool);

            // The Bool check guarantees the boxed value is a bool, so the unboxing cast cannot
            // fail on type.
            return (bool)genericValue.Value;
        }

        /// <summary>Specializes a generalized value to the specific type.</summary>
        /// <param name="genericValue">The generalized value.</param>
        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);

            return (double)genericValue.Value;
        }

        /// <summary>Specializes a generic reference pointing to the executing object on the server to a specific reference to this object.</summary>
        /// <param name="genericReference">The generalized  reference to the executing object, that points to this object.</param>
        private ITuneFirstOrderAberrations SpecializeExecutingEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(Sky.Rpc.ObjectReference genericReference)
        {
            // The executing object must implement ITuneFirstOrderAberrations; otherwise this cast
            // throws InvalidCastException, which no handler maps to ErrorData.
            return (ITuneFirstOrderAberrations)genericReference.ObjectAccessor;
        }

        /// <summary>Specializes a generalized value to the specific type.</summary>
        /// <param name="genericValue">The generalized value.</param>
        private int SpecializeInt32(GenericValue genericValue)
        {
            // The Int32 check matters because unboxing requires the exact boxed type; a boxed long
            // would not unbox to int.
            TypeChecker.Check(genericValue, TypeKind.Int32);

            return (int)genericValue.Value;
        }

        /// <summary>Specializes a generalized value to the specific type.</summary>
        /// <param name="genericValue">The generalized value.</param>
        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);

            // Strings are not checked for null here, unlike on the generalize side.
            return (string)genericValue.Value;
        }

        /// <summary>Converts the text representation of an enumeration to the text representation of an enumerated constant.</summary>
        /// <param name="genericValue">The enumeration.</param>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            // For a number that is not a declared constant, ToString returns the number as text,
            // for example "7".
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);

            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }

        /// <summary>Converts the text representation of an enumeration to the text representation of an enumerated constant.</summary>
        /// <param name="genericValue">The enumeration.</param>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);

            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }

        /// <summary>Converts the text representation of an enumeration to the text representation of an enumerated constant.</summary>
        /// <param name="genericValue">The enumeration.</param>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            // Converts an Int32 ResultQuality value to its constant name for display by the
            // generic layer.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);

            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    }
}

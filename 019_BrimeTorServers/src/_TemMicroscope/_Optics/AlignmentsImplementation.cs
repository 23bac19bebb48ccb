/*
 * Gives license-gated access to optics alignment parameters, which are held by the microscope's
 * IOpticsAlignmentParameters interface and addressed by element and parameter name. Each public
 * method first checks the JointPrototype license, then resolves the interface anew for the call.
 * Scalar and array values go through separate methods. ReadParameter refuses arrays and
 * ReadParameterList requires them. The write methods turn Variants back into a plain object or an
 * object array before passing them on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using BrimeTor.Upc.Interface;
using OpticsAlignmentParameter = BrimeTor.Libraries.TemMicroscope.Structures.OpticsAlignmentParameter;
using Variant = BrimeTor.Libraries.TemMicroscope.Structures.Variant;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class AlignmentsImplementation : TemMicroscope.ImplementationBase, IAlignmentsImplementation
    {
        public List<OpticsAlignmentParameter> GetAvailableParameters()
        {
            CheckLicense();

            var availableParameters = new List<OpticsAlignmentParameter>();
            // Produces one entry per element/parameter pair across every available element; an
            // empty parameter name is stored as null.
            foreach (string element in OpticsAlignmentParameters.AvailableElements)
            {
                availableParameters.AddRange(OpticsAlignmentParameters.GetElementParameters(element)
                                                                      .Select(parameter => new OpticsAlignmentParameter(element, ConvertEmptyStringToNull(parameter))));
            }

            return availableParameters;
        }

        public Variant ReadParameter(OpticsAlignmentParameter parameter)
        {
            CheckLicense();

            object value = OpticsAlignmentParameters.ReadParameter(parameter.Element, parameter.Parameter);
            // The runtime type of the returned object decides this, so an array result is refused
            // rather than wrapped as one Variant.
            if (value is Array)
            {
                throw new InvalidOperationException("The requested parameter contains an array of values, use 'ReadParameterList' instead.");
            }

            return new Variant(value);
        }

        public List<Variant> ReadParameterList(OpticsAlignmentParameter parameter)
        {
            CheckLicense();

            // The 'as' cast yields null for any non-array result, including a null value, so both
            // cases reach the exception below.
            var values = OpticsAlignmentParameters.ReadParameter(parameter.Element, parameter.Parameter) as Array;
            if (values == null)
            {
                throw new InvalidOperationException("The requested parameter doesn't contain an array of values, use 'ReadParameter' instead.");
            }

            // Each array element becomes its own Variant in order, e.g. a three-element array
            // gives a list of three.
            return values.Cast<object>().Select(item => new Variant(item)).ToList();
        }

        public void WriteParameter(OpticsAlignmentParameter parameter, Variant value)
        {
            CheckLicense();
            OpticsAlignmentParameters.WriteParameter(parameter.Element, parameter.Parameter, value.ToObject());
        }

        public void WriteParameterList(OpticsAlignmentParameter parameter, List<Variant> values)
        {
            CheckLicense();
            // The list is packed into a single array object so it travels through the same
            // WriteParameter call as a scalar.
            object array = Variant.ToArrayOfObjects(values);
            OpticsAlignmentParameters.WriteParameter(parameter.Element, parameter.Parameter, array);
        }

        private void CheckLicense()
        {
            // Throws when the license is not valid, so no parameter is read or written without it.
            ServerContext.GetDependency<ILicenseChecker>().ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        private IOpticsAlignmentParameters OpticsAlignmentParameters
        {
            get { return ServerContext.MicroscopeUpc.GetInterface<IOpticsAlignmentParameters>(); }
        }

        /// <summary>
        /// Only an exact empty string is mapped; any other string, including whitespace, passes
        /// through unchanged.
        /// </summary>
        private static string ConvertEmptyStringToNull(string parameter)
        {
            return parameter == string.Empty ? null : parameter;
        }
    }
}

/*
 * Declares the calls for optics alignment parameters. GetAvailableParameters lists which
 * parameters exist, and each parameter can then be read or written either as a single Variant or
 * as a list of Variant values.
 */
using System.Collections.Generic;
using OpticsAlignmentParameter = BrimeTor.Libraries.TemMicroscope.Structures.OpticsAlignmentParameter;
using Variant = BrimeTor.Libraries.TemMicroscope.Structures.Variant;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the alignments calls.
    /// </summary>
    internal interface IAlignmentsImplementation
    {
        #region Public interface
        List<OpticsAlignmentParameter> GetAvailableParameters();

        Variant ReadParameter(OpticsAlignmentParameter parameter);

        /// <summary>
        /// List counterpart of ReadParameter; WriteParameterList is the matching writer.
        /// </summary>
        List<Variant> ReadParameterList(OpticsAlignmentParameter parameter);

        void WriteParameter(OpticsAlignmentParameter parameter, Variant value);

        void WriteParameterList(OpticsAlignmentParameter parameter, List<Variant> values);
        #endregion
    }
}

/*
 * Gives name-based access to optics alignment parameters. It can list the optics elements, list
 * the parameters of one element, and read or write one parameter value as an untyped object. The
 * parameter interface is fetched from the optics alignments on each access. A COM failure on read
 * or write is rethrown as InvalidOperationException, with the COMException kept as the inner
 * exception.
 */
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Interface;
using IomCoreRCW;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace BrimeTor.Upc.Implementation
{
    /// <inheritdoc/>
    public class OpticsAlignmentParameters : OpticsBase, IOpticsAlignmentParameters
    {

        /// <inheritdoc/>
        public OpticsAlignmentParameters(Instrument4Connection iomConnection) : base(iomConnection)
        {
        }

        private IOpticsParameters OpticsParameters => Optics.Alignments.As<IOpticsAlignments6>().As<IOpticsParameters>();

        /// <inheritdoc/>
        public IReadOnlyList<string> AvailableElements => OpticsParameters.GetListOfOpticsElements().ToList();

        /// <inheritdoc/>
        public IReadOnlyList<string> GetElementParameters(string element)
        {
            // The parameter names come back through an out array, which is then copied into a
            // list.
            OpticsParameters.GetParametersFromOpticsElement(element, out string[] parameters);
            return parameters.ToList();
        }

        /// <inheritdoc/>
        public object ReadParameter(string element, string parameter)
        {
            try
            {
                return OpticsParameters.ReadOpticsParameter(element, parameter, "");
            }
            catch (COMException e)
            {
                // Only COMException is translated here; other exceptions from the read propagate
                // unchanged.
                throw new InvalidOperationException("Reading optical alignment attribute failed.",e);
            }
        }
        /// <inheritdoc/>
        public void WriteParameter(string element, string parameter, object value)
        {
            try
            {
                OpticsParameters.WriteOpticsParameter(element, parameter, value);
            }
            catch (COMException e)
            {
                throw new InvalidOperationException("Writing optical alignment attribute failed, check if the data type is correct.",e);
            }
        }
    }
}

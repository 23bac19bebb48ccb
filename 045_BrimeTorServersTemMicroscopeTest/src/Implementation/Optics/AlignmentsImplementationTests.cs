/*
 * Unit tests for the optics alignments implementation, which reads and writes alignment parameters
 * through an interface it fetches from the server context. SetUp builds a fresh NSubstitute
 * context for each test, whose MicroscopeUpc.GetInterface<IOpticsAlignmentParameters>() returns a
 * substitute. Each test stubs that substitute and then inspects what the implementation made of
 * it. The tests cover four behaviours: empty parameter names become null, ReadParameter and
 * ReadParameterList keep scalar and array values apart, and writes pass values through unwrapped.
 * They also check that each of the five tested calls asks the context's ILicenseChecker dependency
 * for the JointPrototype license.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using BrimeTor.Upc.Interface;
using NSubstitute;
using NUnit.Framework;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Optics
{
    [TestFixture]
    public class AlignmentsImplementationTests
    {
        /// <summary>
        /// Reached by the implementation through serverContext rather than passed in directly, so
        /// stubs set on it only take effect because of the chained stub in SetUp.
        /// </summary>
        IOpticsAlignmentParameters opticsAlignmentParameters;
        /// <summary>
        /// Recreated in SetUp so that stubs and received-call records never carry over from one
        /// test to another.
        /// </summary>
        BrimeTor.Servers._TemMicroscope._Optics.AlignmentsImplementation alignmentsImplementation;
        IApplicationServerContext serverContext;
        
        [SetUp]
        public void SetUp()
        {
            opticsAlignmentParameters = Substitute.For<IOpticsAlignmentParameters>();
            serverContext = Substitute.For<IApplicationServerContext>();
            // Recursive substitutes let this chained call be stubbed without configuring
            // MicroscopeUpc first; the same substitute comes back on every later GetInterface call
            // with the same type argument.
            serverContext.MicroscopeUpc.GetInterface<IOpticsAlignmentParameters>().Returns(opticsAlignmentParameters);
            // ServerContext is assigned in an object initializer, which runs after the
            // constructor, so the implementation can only use the context once construction is
            // done.
            alignmentsImplementation = new()
            {
                ServerContext = serverContext,
            };
        }

        [Test]
        public void GetAvailableParameters_ConvertsEmptyStringsToNull()
        {
            // Arrange
            opticsAlignmentParameters.AvailableElements.Returns(new[] { "Element1" });
            // The empty second entry is the case under test: it is expected to come back as a pair
            // that keeps Element1 as its element but has a null Parameter instead of an empty
            // string.
            opticsAlignmentParameters.GetElementParameters("Element1").Returns(new[] { "Parameter1", string.Empty });
            // Act
            var parameters = alignmentsImplementation.GetAvailableParameters();
            // Assert
            Assert.That(parameters.Count, Is.EqualTo(2));
            // Results keep the order that GetElementParameters returned, so index 0 is Parameter1
            // and index 1 is the converted empty entry.
            Assert.That(parameters[0].Element, Is.EqualTo("Element1"));
            Assert.That(parameters[0].Parameter, Is.EqualTo("Parameter1"));
            Assert.That(parameters[1].Element, Is.EqualTo("Element1"));
            Assert.That(parameters[1].Parameter, Is.Null);
        }

        /// <summary>
        /// No stubbing is needed here: GetDependency&lt;ILicenseChecker&gt;() on the substitute
        /// context returns the same auto-substitute on each call, so the assertion sees the call
        /// made inside the implementation.
        /// </summary>
        [Test]
        public void GetAvailableParameters_ThrowsIfNotValidJointPrototypeLicense()
        {
            // Act
            alignmentsImplementation.GetAvailableParameters();
            // Assert
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// A double[] result marks a list-valued parameter, and ReadParameter is expected to refuse
        /// it with an InvalidOperationException; the test checks the exact message, which points
        /// the caller to ReadParameterList.
        /// </summary>
        [Test]
        public void ReadParameter_WhenValueIsAnArray_Throws()
        {
            // Arrange
            opticsAlignmentParameters.ReadParameter("Element", "Parameter").Returns(new double[2]);
            // Assert
            Assert.That(() =>
            {
                // Act
                return alignmentsImplementation.ReadParameter(new OpticsAlignmentParameter("Element", "Parameter"));
            }, Throws.InvalidOperationException.With.Message.EqualTo("The requested parameter contains an array of values, use 'ReadParameterList' instead."));
        }

        /// <summary>
        /// A scalar 15 is stubbed so that the read passes its shape check and the license assertion
        /// is reached.
        /// </summary>
        [Test]
        public void ReadParameter_ThrowsIfNotValidJointPrototypeLicense()
        {
            // Arrange
            opticsAlignmentParameters.ReadParameter("Element", "Parameter").Returns(15);
            // Act
            alignmentsImplementation.ReadParameter(new OpticsAlignmentParameter("Element", "Parameter"));
            // Assert
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// The mirror of the array case: the scalar 15 must be rejected by ReadParameterList, with
        /// the exact message pointing back to ReadParameter.
        /// </summary>
        [Test]
        public void ReadParameterList_WhenValueIsNotAnArray_Throws()
        {
            // Arrange
            opticsAlignmentParameters.ReadParameter("Element", "Parameter").Returns(15);
            // Assert
            Assert.That(() =>
            {
                // Act
                return alignmentsImplementation.ReadParameterList(new OpticsAlignmentParameter("Element", "Parameter"));
            }, Throws.InvalidOperationException.With.Message.EqualTo("The requested parameter doesn't contain an array of values, use 'ReadParameter' instead."));
        }

        /// <summary>
        /// A one-element array is enough to pass the list-shape check, so the read completes before
        /// the license assertion runs.
        /// </summary>
        [Test]
        public void ReadParameterList_ThrowsIfNotValidJointPrototypeLicense()
        {
            // Arrange
            opticsAlignmentParameters.ReadParameter("Element", "Parameter").Returns(new[]{0.5});
            // Act
            alignmentsImplementation.ReadParameterList(new OpticsAlignmentParameter("Element", "Parameter"));
            // Assert
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// The value is typed as object, so the stub returns a boxed bool and the response is
        /// expected to expose it through ValueBool; the next three tests do the same for double,
        /// string and int.
        /// </summary>
        [TestCase(true)]
        [TestCase(false)]
        public void ReadBoolParameter(object value)
        {
            // Arrange
            opticsAlignmentParameters.ReadParameter("Element", "Parameter").Returns(value);
            // Act
            var response = alignmentsImplementation.ReadParameter(new OpticsAlignmentParameter("Element", "Parameter"));
            // Assert
            Assert.That(response.ValueBool, Is.EqualTo(value));
        }

        [TestCase(0.5)]
        [TestCase(3.14)]
        public void ReadDoubleParameter(object value)
        {
            // Arrange
            opticsAlignmentParameters.ReadParameter("Element", "Parameter").Returns(value);
            // Act
            var response = alignmentsImplementation.ReadParameter(new OpticsAlignmentParameter("Element", "Parameter"));
            // Assert
            Assert.That(response.ValueDouble, Is.EqualTo(value));
        }

        [TestCase("Hello")]
        [TestCase("World")]
        public void ReadStringParameter(object value)
        {
            // Arrange
            opticsAlignmentParameters.ReadParameter("Element", "Parameter").Returns(value);
            // Act
            var response = alignmentsImplementation.ReadParameter(new OpticsAlignmentParameter("Element", "Parameter"));
            // Assert
            Assert.That(response.ValueString, Is.EqualTo(value));
        }

        /// <summary>
        /// Whole numbers such as 1 and 255 are expected in ValueInt, apart from the ValueDouble
        /// slot used for 0.5 and 3.14.
        /// </summary>
        [TestCase(1)]
        [TestCase(255)]
        public void ReadIntParameter(object value)
        {
            // Arrange
            opticsAlignmentParameters.ReadParameter("Element", "Parameter").Returns(value);
            // Act
            var response = alignmentsImplementation.ReadParameter(new OpticsAlignmentParameter("Element", "Parameter"));
            // Assert
            Assert.That(response.ValueInt, Is.EqualTo(value));
        }

        /// <summary>
        /// Each element of the double[] becomes its own response entry in the same order, with its
        /// number in ValueDouble: {0.1, 0.2} gives two entries holding 0.1 and then 0.2.
        /// </summary>
        [Test]
        public void ReadParameterList()
        {
            // Arrange
            opticsAlignmentParameters.ReadParameter("Element", "Parameter").Returns(new double[] {0.1, 0.2});
            // Act
            var response = alignmentsImplementation.ReadParameterList(new OpticsAlignmentParameter("Element", "Parameter"));
            // Assert
            Assert.That(response.Count, Is.EqualTo(2));
            Assert.That(response[0].ValueDouble, Is.EqualTo(0.1));
            Assert.That(response[1].ValueDouble, Is.EqualTo(0.2));
        }

        /// <summary>
        /// Each Variant is expected to be unwrapped to the original value before it reaches the
        /// alignment interface; Arg.Is(value) compares with Equals, so a boxed 1 matches another
        /// boxed 1.
        /// </summary>
        [TestCase(1)]
        [TestCase(0.5)]
        [TestCase("Hello")]
        [TestCase(true)]
        public void WriteParameter(object value)
        {
            // Act
            alignmentsImplementation.WriteParameter(new OpticsAlignmentParameter("Element", "Parameter"), new Variant(value));
            // Assert
            opticsAlignmentParameters.Received().WriteParameter(Arg.Is("Element"), Arg.Is("Parameter"), Arg.Is(value));
        }

        [Test]
        public void WriteParameter_ThrowsIfNotValidJointPrototypeLicense()
        {
            // Act
            alignmentsImplementation.WriteParameter(new OpticsAlignmentParameter("Element", "Parameter"), new Variant(5));
            // Assert
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// Two Variants holding ints must arrive as one WriteParameter call carrying a single int[]
        /// {1, 2}, not as one call per element; the Arg.Is&lt;int[]&gt; matcher only accepts an
        /// argument of type int[].
        /// </summary>
        [Test]
        public void WriteParameterList_BoxesWholeArray()
        {
            // Act
            alignmentsImplementation.WriteParameterList(new OpticsAlignmentParameter("Element", "Parameter"), new List<Variant> {new(1), new(2)});
            // Assert
            opticsAlignmentParameters.Received().WriteParameter(Arg.Is("Element"), Arg.Is("Parameter"), Arg.Is<int[]>(v => v[0] == 1 && v[1] == 2));
        }

        [Test]
        public void WriteParameterList_ThrowsIfNotValidJointPrototypeLicense()
        {
            // Act
            alignmentsImplementation.WriteParameterList(new OpticsAlignmentParameter("Element", "Parameter"), new List<Variant> {new(5)});
            // Assert
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }
    }
}

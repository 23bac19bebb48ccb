/*
 * Tests check how the aperture mechanisms implementation behaves when a requested mechanism is not
 * motorized, is absent from the microscope column, or has a name it does not recognize. SetUp
 * builds six NSubstitute mechanisms, each with its own Id and a Motorized type, plus a substitute
 * server context wired into the implementation. Each "not motorized" test switches one mechanism
 * to Fixed and puts only that mechanism in the column list. It then reads the matching property,
 * or calls GetMechanism, and checks the exception message. The "not available" tests configure no
 * list, so the substitute context's unconfigured default is all the implementation can find.
 */
using System.Collections.Generic;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers._TemMicroscope._Optics;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation
{
    [TestFixture]
    public class ApertureMechanismsImplementationTests
    {
        /// <summary>
        /// Object under test. SetUp recreates it before every test, so stubbing done in one test
        /// never carries into another.
        /// </summary>
        private ApertureMechanismsImplementation apertureMechanismsImplementation;

        /// <summary>
        /// Substitute through which the implementation reaches the column's aperture mechanism
        /// list; tests stub the chained MicroscopeOmp.Column.ApertureMechanisms call on it.
        /// </summary>
        private IApplicationServerContext serverContext;

        /// <summary>
        /// Each mechanism field is a substitute whose Id and Type are stubbed in SetUp. A test puts
        /// at most one of them into the column list.
        /// </summary>
        private IApertureMechanism c1ApertureMechanism;

        private IApertureMechanism c2ApertureMechanism;

        private IApertureMechanism c3ApertureMechanism;

        private IApertureMechanism objectiveApertureMechanism;

        private IApertureMechanism saApertureMechanism;

        private IApertureMechanism transferLensApertureMechanism;

        [SetUp]
        public void SetUp()
        {
            // Every mechanism starts as Motorized so that a test only has to change the Type of
            // the one it exercises.
            this.c1ApertureMechanism = Substitute.For<IApertureMechanism>();
            this.c1ApertureMechanism.Id.Returns(ApertureMechanismId.C1);
            this.c1ApertureMechanism.Type.Returns(ApertureMechanismType.Motorized);

            this.c2ApertureMechanism = Substitute.For<IApertureMechanism>();
            this.c2ApertureMechanism.Id.Returns(ApertureMechanismId.C2);
            this.c2ApertureMechanism.Type.Returns(ApertureMechanismType.Motorized);

            this.c3ApertureMechanism = Substitute.For<IApertureMechanism>();
            this.c3ApertureMechanism.Id.Returns(ApertureMechanismId.C3);
            this.c3ApertureMechanism.Type.Returns(ApertureMechanismType.Motorized);

            this.objectiveApertureMechanism = Substitute.For<IApertureMechanism>();
            this.objectiveApertureMechanism.Id.Returns(ApertureMechanismId.Objective);
            this.objectiveApertureMechanism.Type.Returns(ApertureMechanismType.Motorized);

            this.saApertureMechanism = Substitute.For<IApertureMechanism>();
            this.saApertureMechanism.Id.Returns(ApertureMechanismId.SA);
            this.saApertureMechanism.Type.Returns(ApertureMechanismType.Motorized);

            this.transferLensApertureMechanism = Substitute.For<IApertureMechanism>();
            this.transferLensApertureMechanism.Id.Returns(ApertureMechanismId.TransferLens);
            this.transferLensApertureMechanism.Type.Returns(ApertureMechanismType.Motorized);

            this.serverContext = Substitute.For<IApplicationServerContext>();
            // ServerContext is assigned in the object initializer because the implementation reads
            // mechanisms through it; none of the tests set it again.
            this.apertureMechanismsImplementation = new ApertureMechanismsImplementation {ServerContext = this.serverContext};
        }

        [Test]
        public void C1_WhenNotMotorized_Throws()
        {
            // A later Returns on the same member replaces the Motorized value stubbed in SetUp, so
            // C1 now reports Fixed.
            this.c1ApertureMechanism.Type.Returns(ApertureMechanismType.Fixed);
            // The list holds only C1. The lookup therefore finds it, and the failure must come
            // from the type check rather than from a missing mechanism.
            this.serverContext.MicroscopeOmp.Column.ApertureMechanisms.Returns(
                new List<IApertureMechanism> {this.c1ApertureMechanism});

            // Assigning to the discard makes the lambda a statement that runs the property getter;
            // a bare property access cannot stand as a statement.
            var exception = Assert.Throws<ApplicationServerException>(() => _ = this.apertureMechanismsImplementation.C1);
            Assert.AreEqual(exception?.Message, "Aperture mechanism is not motorized.");
        }

        [Test]
        public void C2_WhenNotMotorized_Throws()
        {
            this.c2ApertureMechanism.Type.Returns(ApertureMechanismType.Fixed);
            this.serverContext.MicroscopeOmp.Column.ApertureMechanisms.Returns(
                new List<IApertureMechanism> {this.c2ApertureMechanism});

            var exception = Assert.Throws<ApplicationServerException>(() => _ = this.apertureMechanismsImplementation.C2);
            Assert.AreEqual(exception?.Message, "Aperture mechanism is not motorized.");
        }

        [Test]
        public void C3_WhenNotMotorized_Throws()
        {
            this.c3ApertureMechanism.Type.Returns(ApertureMechanismType.Fixed);
            this.serverContext.MicroscopeOmp.Column.ApertureMechanisms.Returns(
                new List<IApertureMechanism> {this.c3ApertureMechanism});

            var exception = Assert.Throws<ApplicationServerException>(() => _ = this.apertureMechanismsImplementation.C3);
            Assert.AreEqual(exception?.Message, "Aperture mechanism is not motorized.");
        }

        [Test]
        public void Objective_WhenNotMotorized_Throws()
        {
            this.objectiveApertureMechanism.Type.Returns(ApertureMechanismType.Fixed);
            this.serverContext.MicroscopeOmp.Column.ApertureMechanisms.Returns(
                new List<IApertureMechanism> {this.objectiveApertureMechanism});

            var exception = Assert.Throws<ApplicationServerException>(() => _ = this.apertureMechanismsImplementation.Objective);
            Assert.AreEqual(exception?.Message, "Aperture mechanism is not motorized.");
        }

        [Test]
        public void Sa_WhenNotMotorized_Throws()
        {
            this.saApertureMechanism.Type.Returns(ApertureMechanismType.Fixed);
            this.serverContext.MicroscopeOmp.Column.ApertureMechanisms.Returns(
                new List<IApertureMechanism> {this.saApertureMechanism});

            var exception = Assert.Throws<ApplicationServerException>(() => _ = this.apertureMechanismsImplementation.SA);
            Assert.AreEqual(exception?.Message, "Aperture mechanism is not motorized.");
        }

        [Test]
        public void TransferLens_WhenNotMotorized_Throws()
        {
            this.transferLensApertureMechanism.Type.Returns(ApertureMechanismType.Fixed);
            this.serverContext.MicroscopeOmp.Column.ApertureMechanisms.Returns(
                new List<IApertureMechanism> {this.transferLensApertureMechanism});

            // TransferLens is reached only through the string lookup, so this test passes the name
            // instead of reading a property.
            var exception = Assert.Throws<ApplicationServerException>(() => this.apertureMechanismsImplementation.GetMechanism("TransferLens"));
            Assert.AreEqual(exception?.Message, "Aperture mechanism is not motorized.");
        }

        [Test]
        public void C1_WhenNotAvailable_Throws()
        {
            // No list is stubbed here, so C1 cannot be found and the availability error is
            // expected instead of the motorized one.
            var exception = Assert.Throws<ApplicationServerException>(() => _ = this.apertureMechanismsImplementation.C1);
            Assert.AreEqual(exception?.Message, "System doesn't support aperture mechanism C1.");
        }

        [Test]
        public void C2_WhenNotAvailable_Throws()
        {
            var exception = Assert.Throws<ApplicationServerException>(() => _ = this.apertureMechanismsImplementation.C2);
            Assert.AreEqual(exception?.Message, "System doesn't support aperture mechanism C2.");
        }

        [Test]
        public void C3_WhenNotAvailable_Throws()
        {
            var exception = Assert.Throws<ApplicationServerException>(() => _ = this.apertureMechanismsImplementation.C3);
            Assert.AreEqual(exception?.Message, "System doesn't support aperture mechanism C3.");
        }

        [Test]
        public void Objective_WhenNotAvailable_Throws()
        {
            var exception = Assert.Throws<ApplicationServerException>(() => _ = this.apertureMechanismsImplementation.Objective);
            // The expected text names the mechanism "Obj", not "Objective". The message uses its
            // own short label, which differs from the property name.
            Assert.AreEqual(exception?.Message, "System doesn't support aperture mechanism Obj.");
        }

        [Test]
        public void Sa_WhenNotAvailable_Throws()
        {
            var exception = Assert.Throws<ApplicationServerException>(() => _ = this.apertureMechanismsImplementation.SA);
            // Here the label is "Sa", with different casing from the SA property and the SA enum
            // value.
            Assert.AreEqual(exception?.Message, "System doesn't support aperture mechanism Sa.");
        }

        [Test]
        public void TransferLens_WhenNotAvailable_Throws()
        {
            var exception = Assert.Throws<ApplicationServerException>(() => this.apertureMechanismsImplementation.GetMechanism("TransferLens"));
            // The label for TransferLens is "Tl", so message labels cannot be derived from the
            // string passed to GetMechanism.
            Assert.AreEqual(exception?.Message, "System doesn't support aperture mechanism Tl.");
        }

        [Test]
        public void GetMechanism_WhenNotMotorized_Throws()
        {
            // This is the same Fixed-C1 setup as the C1 property test, but reached by name. It
            // shows that GetMechanism("C1") applies the same motorized check as the property.
            this.c1ApertureMechanism.Type.Returns(ApertureMechanismType.Fixed);
            this.serverContext.MicroscopeOmp.Column.ApertureMechanisms.Returns(
                new List<IApertureMechanism> {this.c1ApertureMechanism});

            var exception = Assert.Throws<ApplicationServerException>(() => this.apertureMechanismsImplementation.GetMechanism("C1"));
            Assert.AreEqual(exception?.Message, "Aperture mechanism is not motorized.");
        }

        [Test]
        public void GetMechanism_DoesNotExist_Throws()
        {
            // An unrecognized name fails with NotSupportedException rather than
            // ApplicationServerException, and the message quotes the requested name in single
            // quotes. Callers must catch the two failure kinds separately.
            var exception = Assert.Throws<System.NotSupportedException>(() => this.apertureMechanismsImplementation.GetMechanism("DoesNotExist"));
            Assert.AreEqual(exception?.Message, "Aperture mechanism 'DoesNotExist' is not supported.");
        }
    }
}

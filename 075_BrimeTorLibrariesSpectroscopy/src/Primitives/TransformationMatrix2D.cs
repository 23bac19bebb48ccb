/*
 * A managed, mutable copy of a transformation matrix with two rows of three coefficients, used to
 * move values between the COM matrix and code that adjusts them. One constructor copies the six
 * coefficients from a COM matrix at that moment, so later changes to that COM matrix are not seen
 * here.
 */
using Rendario.Common.gen;

namespace BrimeTor.Libraries.Spectroscopy.Primitives
{
    public class TransformationMatrix2D
    {
        public double A11 { get; set; }
        public double A12 { get; set; }
        public double A13 { get; set; }
        public double A21 { get; set; }
        public double A22 { get; set; }
        public double A23 { get; set; }

        public TransformationMatrix2D(double a11, double a12, double a13, double a21, double a22, double a23)
        {
            A11 = a11;
            A12 = a12;
            A13 = a13;
            A21 = a21;
            A22 = a22;
            A23 = a23;
        }

        public TransformationMatrix2D(ITransformationMatrix2D matrix)
            : this(matrix.A11, matrix.A12, matrix.A13, matrix.A21, matrix.A22, matrix.A23)
        {
        }

        /// <summary>
        /// Each call creates a new COM instance from the current values, and changes made to that
        /// instance are not reflected back here.
        /// </summary>
        public Rendario.Common.gen.TransformationMatrix2D ToCom()
        {
            return new TransformationMatrix2DClass
            {
                A11 = A11,
                A12 = A12,
                A13 = A13,
                A21 = A21,
                A22 = A22,
                A23 = A23
            };
        }
    }
}

/*
 * Represents a polynomial as a list of coefficients ordered from the highest power down. It can
 * evaluate, scale, add and subtract such polynomials. Each of these returns a new instance and
 * leaves its operands unchanged, and every constructor sets MinX and MaxX to the full double
 * range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORRELIO.EasyAirDiffusers.Common {
    internal class TorrelioPolynomial : ITorrelioFunction {
        internal double MinX { get; set; }
        internal double MaxX { get; set; }

        internal List<double> Coefficients { get; private set; }

        /// <summary>
        /// An empty coefficient list gives a degree of −1, and a single constant gives 0.
        /// </summary>
        internal int Degree {
            get {
                return Coefficients.Count - 1;
            }
        }

        #region Constructors

        internal TorrelioPolynomial() {
            Coefficients    =   new List<double>();
            Init();
        }

        /// <summary>
        /// The first argument multiplies the highest power, so (2, 3) is 2x + 3.
        /// </summary>
        internal TorrelioPolynomial(double a0, double a1) {
            Coefficients    =   new List<double>(new[] { a0, a1 });
            Init();
        }
        internal TorrelioPolynomial(double a0, double a1, double a2) {
            Coefficients    =   new List<double>(new[] { a0, a1, a2 });
            Init();
        }
        internal TorrelioPolynomial(double a0, double a1, double a2, double a3) {
            Coefficients    =   new List<double>(new[] {a0, a1, a2, a3});
            Init();
        }
        internal TorrelioPolynomial(double a0, double a1, double a2, double a3, double a4) {
            Coefficients    =   new List<double>(new[] {a0, a1, a2, a3, a4});
            Init();
        }
        internal TorrelioPolynomial(double a0, double a1, double a2, double a3, double a4, double a5) {
            Coefficients    =   new List<double>(new[] { a0, a1, a2, a3, a4, a5 });
            Init();
        }
        
        internal TorrelioPolynomial(IEnumerable<double> coefficients) {
            Coefficients     =  new List<double>(coefficients);
            Init();
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Works on a clone, so p keeps its coefficients; scaling [1, −2] by 3 gives [3, −6].
        /// </summary>
        internal static TorrelioPolynomial Scale(TorrelioPolynomial p, double k) {
            var result      =   p.Clone();

            for(var i = 0; i < result.Coefficients.Count; i++) {
                result.Coefficients[i]  =  result.Coefficients[i] * k;
            }

            return result;
        }

        #endregion

        #region Operators

        /// <summary>
        /// Example: a = [1, 2, 3] (x² + 2x + 3) and b = [4, 5] (4x + 5) give size 3 with b starting
        /// one place in, so the sum is [1, 6, 8]. The result keeps the longer length even when the
        /// leading coefficients cancel to zero.
        /// </summary>
        public static TorrelioPolynomial operator+(TorrelioPolynomial a, TorrelioPolynomial b) {
            var aArray      =   a.Coefficients.ToArray();
            var bArray      =   b.Coefficients.ToArray();
            var lenA        =   aArray.GetLength(0);
            var lenB        =   bArray.GetLength(0);
            int size        =   lenA > lenB ? lenA : lenB;
            var result      =   new double[size];

            // Coefficients run highest power first, so they are aligned at their ends: the
            // shorter list starts size - len places in.
            for(var i = size-1; i > -1; i--) {
                double aC = 0;
                double bC = 0;

                if (i >= size - lenA) {
                    aC = aArray[i - (size - lenA)];
                }
                if (i >= size - lenB) {
                    bC = bArray[i - (size - lenB)];
                }
                result[i] = aC + bC;
            }

            return new TorrelioPolynomial(result);
        }

        /// <summary>
        /// Adds b scaled by −1, so [1, 6, 8] − [4, 5] gives back [1, 2, 3].
        /// </summary>
        public static TorrelioPolynomial operator -(TorrelioPolynomial a, TorrelioPolynomial b) {
            var negative    =   Scale(b, -1.0);
            return          a + negative;
        }

        /// <summary>
        /// Each coefficient is paired with a power counting down from Degree. For example, [2, 0,
        /// 1] at x = 3 gives 2·9 + 0·3 + 1 = 19, and an empty list gives 0.
        /// </summary>
        public double Evaluate(double x) {
            var result      = 0.0;
            var exponent    = Degree;

            foreach(var coef in Coefficients) {
                result      += coef*Math.Pow(x, exponent);
                exponent--;
            }
            return result;
        }

        /// <summary>
        /// The copy gets its own list, while MinX and MaxX are reset by Init instead of being
        /// copied.
        /// </summary>
        internal TorrelioPolynomial Clone() {
            return new TorrelioPolynomial(Coefficients.ToArray());
        }

        #endregion

        private void Init() {
            MinX        =    double.MinValue;
            MaxX        =    double.MaxValue;
        }
    }
}

/*
 * Evaluates the power function a0·x^a1; for example, a0 = 2 and a1 = 0.5 give 6 at x = 9.
 */
using System;

namespace TORRELIO.EasyAirDiffusers.Common {
    internal class TorrelioPotential : ITorrelioFunction {
        private readonly double _a0;
        private readonly double _a1;

        internal TorrelioPotential(double a0, double a1) {
            _a0     =   a0;
            _a1     =   a1;
        }

        public double Evaluate(double x) {
            return (_a0 * Math.Pow(x, _a1));
        }
    }
}

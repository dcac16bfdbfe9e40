/*
 * Evaluates a0·ln(x) + a1. An x of zero gives negative infinity, and a negative x gives NaN.
 */
using System;

namespace TORRELIO.EasyAirDiffusers.Common {
    internal class TorrelioLn : ITorrelioFunction {
        private readonly double _a0;
        private readonly double _a1;

        internal TorrelioLn(double a0, double a1) {
            _a0     =   a0;
            _a1     =   a1;
        }

        public double Evaluate(double x) {
            return (_a0 * Math.Log(x))+ _a1;
        }
    }
}

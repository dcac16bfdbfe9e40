/*
 * Serves grilles that only extract air by replacing GrilleBase's throw figures with fixed results:
 * 0 for induction, vertical range, maximum terminal velocity and critical velocity, and -999 for
 * the DTL value. Pressure drop, sound power and the throwing price lookup are inherited from
 * GrilleBase.
 */
using System;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable]
    public abstract class GrilleExhaustOnlyBase : GrilleBase
    {
        internal GrilleExhaustOnlyBase(string productId)
            : base(productId)
        {
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            return 0d;
        }

        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0d;
        }

        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0d;
        }

        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            return -999d;
        }

        protected override double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt)
        {
            return 0d;
        }
    }
}

/*
 * Shared base for rectangular diffusers that fixes the outputs they do not model: induction,
 * maximum terminal velocity and critical velocity return 0, temperature difference at a range
 * returns -999, and pricing throws NotSupportedException. Subclasses supply product code, pressure
 * drop, sound power and throw.
 */
using System;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Rectangulars
{
    [Serializable]
    public abstract class RectangularBase : AirDiffuserBase
    {
        internal RectangularBase(string productId) : base(productId)
        {
        }

        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            throw new NotSupportedException();
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            return 0; 
        }
        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0;
        }
        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            return -999;
        }

        protected override double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt)
        {
            return 0.0;
        }

    }
}

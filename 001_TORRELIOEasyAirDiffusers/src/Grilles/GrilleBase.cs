/*
 * Computes grille performance figures by blending catalogue curves fetched by name through
 * GetTorrelioFunction. Each interpolating method finds the two curves whose reference values
 * bracket one input: effective velocity, horizontal range or effective surface. It evaluates both
 * curves at a second input and reads the TorrelioLine through the two resulting points at the
 * first input. Input outside the supported span throws NotSupportedException, except induction,
 * which falls back to the nearest edge curve. Pressure drop chains correction curves over a base
 * curve, and sound power is read from the pressure drop already stored on the output, so that
 * value must be set first.
 */
using System;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable]
    public abstract class GrilleBase : AirDiffuserBase
    {


        internal GrilleBase(string productId)
            : base(productId)
        {
        }

        /// <summary>
        /// Interpolates the maximum terminal air velocity between the curves for effective
        /// velocities 2, 4, 6 and 7.2 m/s, each a function of horizontal range. The effective
        /// velocity is taken from currentDataOut.Velocity, so that value must already be computed.
        /// </summary>
        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            
            ITorrelioFunction fnMax_at_2_m_s;
            ITorrelioFunction fnMax_at_4_m_s;
            ITorrelioFunction fnMax_at_6_m_s;
            ITorrelioFunction fnMax_at_7pt2_m_s;

            double horizontalRange = dataIn.HorizontalRange;
            double effectiveVelocity = currentDataOut.Velocity;

            // Ceiling effect switches to the 002_ curve family, otherwise the 001_ family is used;
            // both share the same four reference velocities.
            if (dataIn.WithCeilingEffect)
            {
                fnMax_at_2_m_s = GetTorrelioFunction("002_Vmax_Veff2_Ceiling");
                fnMax_at_4_m_s = GetTorrelioFunction("002_Vmax_Veff4_Ceiling");
                fnMax_at_6_m_s = GetTorrelioFunction("002_Vmax_Veff6_Ceiling");
                fnMax_at_7pt2_m_s = GetTorrelioFunction("002_Vmax_Veff7.2_Ceiling");
            }
            else
            {
                fnMax_at_2_m_s = GetTorrelioFunction("001_Vmax_Veff2");
                fnMax_at_4_m_s = GetTorrelioFunction("001_Vmax_Veff4");
                fnMax_at_6_m_s = GetTorrelioFunction("001_Vmax_Veff6");
                fnMax_at_7pt2_m_s = GetTorrelioFunction("001_Vmax_Veff7.2");
            
            }
            
            TorrelioPoint endPoint;
            TorrelioPoint startPoint;
            double maxTerminalAirVelocity;

            // The supported span is 2 to 7.2 inclusive: anything below 2 throws here and anything
            // above 7.2 throws in the final else.
            if (effectiveVelocity < 2d)
                throw new NotSupportedException("effectiveVelocity not supported for GetMaxTerminalAirVelocity");

            // Each branch is closed at its top, so exactly 4 still uses the 2 and 4 m/s pair.
            // Example: velocity 5 falls in (4, 6], so the 4 and 6 m/s curves are evaluated at the
            // horizontal range, giving (4, v4) and (6, v6), and the line through them is read at
            // 5.
            if (effectiveVelocity <= 4d)
            {
                maxTerminalAirVelocity = fnMax_at_2_m_s.Evaluate(horizontalRange);
                startPoint = new TorrelioPoint(2d, maxTerminalAirVelocity);
                maxTerminalAirVelocity = fnMax_at_4_m_s.Evaluate(horizontalRange);
                endPoint = new TorrelioPoint(4d, maxTerminalAirVelocity);
            }
            else if (effectiveVelocity <= 6d)
            {
                maxTerminalAirVelocity = fnMax_at_4_m_s.Evaluate(horizontalRange);
                startPoint = new TorrelioPoint(4d, maxTerminalAirVelocity);
                maxTerminalAirVelocity = fnMax_at_6_m_s.Evaluate(horizontalRange);
                endPoint = new TorrelioPoint(6d, maxTerminalAirVelocity);

            }
            else if (effectiveVelocity <= 7.2)
            {
                maxTerminalAirVelocity = fnMax_at_6_m_s.Evaluate(horizontalRange);
                startPoint = new TorrelioPoint(6d, maxTerminalAirVelocity);
                maxTerminalAirVelocity = fnMax_at_7pt2_m_s.Evaluate(horizontalRange);
                endPoint = new TorrelioPoint(7.2, maxTerminalAirVelocity);

            }
            else
                throw new NotSupportedException("effectiveVelocity not supported for GetMaxTerminalAirVelocity");


            // x is the reference velocity and y the curve value, so evaluating at the effective
            // velocity blends the two curves by where it sits between them.
            TorrelioLine line = new TorrelioLine(startPoint, endPoint);
            
            return line.Evaluate(effectiveVelocity);
            
        }

        /// <summary>
        /// Interpolates over horizontal range between the DTL curves for 6, 10, 14 and 20 m, each
        /// evaluated at roomSupplyAirDt; withCeilingEffect picks the 004_ family instead of the
        /// 003_ family.
        /// </summary>
        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            ITorrelioFunction fn6m_range, fn10m_range, fn14m_range, fn20m_range;

            if (withCeilingEffect)
            {
                fn6m_range = GetTorrelioFunction("004_DTL_Lh6_Ceiling");
                fn10m_range = GetTorrelioFunction("004_DTL_Lh10_Ceiling");
                fn14m_range = GetTorrelioFunction("004_DTL_Lh14_Ceiling");
                fn20m_range = GetTorrelioFunction("004_DTL_Lh20_Ceiling");
            }
            else
            {
                fn6m_range = GetTorrelioFunction("003_DTL_Lh6");
                fn10m_range = GetTorrelioFunction("003_DTL_Lh10");
                fn14m_range = GetTorrelioFunction("003_DTL_Lh14");
                fn20m_range = GetTorrelioFunction("003_DTL_Lh20");
            }


            TorrelioPoint endPoint;
            TorrelioPoint startPoint;
            double dtAtRange;
            double dt = roomSupplyAirDt;

            // Ranges below 6 or above 20 throw NotSupportedException; both bounds themselves are
            // accepted.
            if (horizontalRange < 6d)
                throw new NotSupportedException("horizontalRange not supported for GetDtAtHorizontalRange");

            // Example: a range of 12 falls in (10, 14], so the 10 m and 14 m curves are each
            // evaluated at roomSupplyAirDt and the line through (10, d10) and (14, d14) is read at
            // 12.
            if (horizontalRange <= 10d)
            {
                dtAtRange = fn6m_range.Evaluate(dt);
                startPoint = new TorrelioPoint(6d, dtAtRange);
                dtAtRange = fn10m_range.Evaluate(dt);
                endPoint = new TorrelioPoint(10d, dtAtRange);
            }
            else if (horizontalRange <= 14d)
            {
                dtAtRange = fn10m_range.Evaluate(dt);
                startPoint = new TorrelioPoint(10d, dtAtRange);
                dtAtRange = fn14m_range.Evaluate(dt);
                endPoint = new TorrelioPoint(14d, dtAtRange);
            }
            else if (horizontalRange <= 20d)
            {
                dtAtRange = fn14m_range.Evaluate(dt);
                startPoint = new TorrelioPoint(14d, dtAtRange);
                dtAtRange = fn20m_range.Evaluate(dt);
                endPoint = new TorrelioPoint(20d, dtAtRange);
            }
            else
                throw new NotSupportedException("horizontalRange not supported for GetDtAtHorizontalRange");

            TorrelioLine line = new TorrelioLine(startPoint, endPoint);
            
            return line.Evaluate(horizontalRange);
        }

        /// <summary>
        /// With ceiling effect the vertical range is reported as 0 rather than looked up; otherwise
        /// it is interpolated from the 005_Lv curves.
        /// </summary>
        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return dataIn.WithCeilingEffect ? 0d : GetVerticalRangeWithoutCeilingEffect(dataIn.RoomSupplyAirDt, dataIn.HorizontalRange);
        }

        protected override double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt)
        {
            return GetTorrelioFunction("006_Vcrit").Evaluate(roomSupplyAirDt);
        }


        /// <summary>
        /// Starts from the open-blade, open-damper curve at air speed mps and passes the value
        /// through one correction curve per selected option. Each correction takes the previous
        /// drop as its input, so the order blade, damper, exhaust decides the result.
        /// </summary>
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            double dp = GetTorrelioFunction("DpOpenBladeOpenDamper").Evaluate(mps);



            // Blade angles 15°, 22.5° and 45° apply their K curve; "-" and "0°" keep the
            // open-blade value; any other string throws.
            switch (dataIn.BladeOption)
            {
                case "15°":
                    dp = GetTorrelioFunction("DpK_15Blades").Evaluate(dp);
                    break;
                case "22.5°":
                    dp = GetTorrelioFunction("DpK_22.5Blades").Evaluate(dp);
                    break;
                case "45°":
                    dp = GetTorrelioFunction("DpK_45Blades").Evaluate(dp);
                    break;

                case "-":
                case "0°":
                    break;

                default:
                    throw new NotSupportedException("BladeOption not supported in GetPressureDrop()");
            }


            // Damper 100% leaves the drop unchanged and 50% and 25% apply their curves; any other
            // value, 75% included, throws.
            switch (dataIn.DamperOption)
            {

                case "100%":
                    break;
                case "50%":
                    dp = GetTorrelioFunction("DpK_50Damper").Evaluate(dp);
                    break;
                case "25%":
                    dp = GetTorrelioFunction("DpK_25Damper").Evaluate(dp);
                    break;
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }

            // In exhaust mode the DpK_Exhuaust curve is applied last, on top of the blade and
            // damper corrections.
            if (!dataIn.IsWorkingInSupplyMode())
            {
                dp = GetTorrelioFunction("DpK_Exhuaust").Evaluate(dp);
            }

            return dp;
        }

        /// <summary>
        /// Always throws NotSupportedException; Ho overrides it, while H1 and H2 inherit this
        /// version.
        /// </summary>
        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Interpolates induction across effective surface between the curves for 0.01, 0.06, 0.14
        /// and 0.23 m², each evaluated at the horizontal range.
        /// </summary>
        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            double effectiveSurface = GetEffectiveSurface(dataIn);
            double horizontalRange = dataIn.HorizontalRange;

            ITorrelioFunction fnSurface0dot01, fnSurface0dot06, fnSurface0dot14, fnSurface0dot23;

            fnSurface0dot01 = GetTorrelioFunction("Induction_0.01m2");
            fnSurface0dot06 = GetTorrelioFunction("Induction_0.06m2");
            fnSurface0dot14 = GetTorrelioFunction("Induction_0.14m2");
            fnSurface0dot23 = GetTorrelioFunction("Induction_0.23m2");


            // Surfaces at or below 0.01 use the 0.01 m² curve directly and surfaces above 0.23 use
            // the 0.23 m² curve directly, so unlike the velocity and range lookups nothing here
            // throws for out-of-span input.
            if (effectiveSurface <= 0.01)
            {
                return fnSurface0dot01.Evaluate(horizontalRange);
            }

            TorrelioPoint endPoint;
            TorrelioPoint startPoint;
            double induction;
            // Example: a surface of 0.10 lies in (0.06, 0.14], so the 0.06 and 0.14 m² curves are
            // evaluated at the horizontal range and the line through the two points is read at
            // 0.10.
            if (effectiveSurface <= 0.06)
            {
                induction = fnSurface0dot01.Evaluate(horizontalRange);
                startPoint = new TorrelioPoint(0.01, induction);
                induction = fnSurface0dot06.Evaluate(horizontalRange);
                endPoint = new TorrelioPoint(0.06, induction);

            }
            else if (effectiveSurface <= 0.14)
            {
                induction = fnSurface0dot06.Evaluate(horizontalRange);
                startPoint = new TorrelioPoint(0.06, induction);
                induction = fnSurface0dot14.Evaluate(horizontalRange);
                endPoint = new TorrelioPoint(0.14, induction);

            }
            else if (effectiveSurface <= 0.23)
            {
                induction = fnSurface0dot14.Evaluate(horizontalRange);
                startPoint = new TorrelioPoint(0.14, induction);
                induction = fnSurface0dot23.Evaluate(horizontalRange);
                endPoint = new TorrelioPoint(0.23, induction);
            }
            else return fnSurface0dot23.Evaluate(horizontalRange);

            TorrelioLine line = new TorrelioLine(endPoint, startPoint);
            return line.Evaluate(effectiveSurface);

        }

        /// <summary>
        /// Reads the pressure drop already stored in currentDataOut, so GetPressureDrop's result
        /// must be stored there before this is called.
        /// </summary>
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {

            // A zero or negative drop returns 0 without consulting any curve.
            if (currentDataOut.PressureDrop <= 0d)
            {
                return 0d;
            }

            // Supply mode reads the Lwa curve and exhaust mode reads Lwa_Exhaust; Ho avoids the
            // exhaust curve by passing a supply-mode clone.
            ITorrelioFunction lwa;
            if (dataIn.IsWorkingInSupplyMode())
                lwa = GetTorrelioFunction("Lwa");
            else
                lwa = GetTorrelioFunction("Lwa_Exhaust");

            return lwa.Evaluate(currentDataOut.PressureDrop);

        }


        /// <summary>
        /// Uses the same bracketing scheme as GetDtAtHorizontalRange, but over the 005_Lv curves
        /// and only for the no-ceiling case: each curve is evaluated at roomSupplyAirDt and the
        /// line is read at horizontalRange.
        /// </summary>
        private double GetVerticalRangeWithoutCeilingEffect(double roomSupplyAirDt, double horizontalRange)
        {
            ITorrelioFunction fn6m_range, fn10m_range, fn14m_range, fn20m_range;

            fn6m_range = GetTorrelioFunction("005_Lv_Lh6");
            fn10m_range = GetTorrelioFunction("005_Lv_Lh10");
            fn14m_range = GetTorrelioFunction("005_Lv_Lh14");
            fn20m_range = GetTorrelioFunction("005_Lv_Lh20");


            TorrelioPoint endPoint;
            TorrelioPoint startPoint;
            double range;
            double dt = roomSupplyAirDt;

            if (horizontalRange < 6d)
                throw new NotSupportedException("horizontalRange not supported for GetDtAtHorizontalRange");

            if (horizontalRange <= 10d)
            {
                range = fn6m_range.Evaluate(dt);
                startPoint = new TorrelioPoint(6d, range);
                range = fn10m_range.Evaluate(dt);
                endPoint = new TorrelioPoint(10d, range);
            }
            else if (horizontalRange <= 14d)
            {
                range = fn10m_range.Evaluate(dt);
                startPoint = new TorrelioPoint(10d, range);
                range = fn14m_range.Evaluate(dt);
                endPoint = new TorrelioPoint(14d, range);
            }
            else if (horizontalRange <= 20d)
            {
                range = fn14m_range.Evaluate(dt);
                startPoint = new TorrelioPoint(14d, range);
                range = fn20m_range.Evaluate(dt);
                endPoint = new TorrelioPoint(20d, range);
            }
            else
                throw new NotSupportedException("horizontalRange not supported for GetDtAtHorizontalRange");

            TorrelioLine line = new TorrelioLine(startPoint, endPoint);

            return line.Evaluate(horizontalRange);
        }


    }
}

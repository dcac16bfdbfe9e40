/*
 * An over-pressure damper that takes all its calculations from DamperOverPressureBase.
 */
#define isL
#define isD

using System;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Dampers {
    [Serializable]
    public class Psa : DamperOverPressureBase {
        internal Psa(string productId) : base(productId) {}
    }
}

/*
 * A volume-control damper that inherits every calculation from DamperVolumeControlBase unchanged.
 */
using System;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Dampers {
    [Serializable]
    public class Crc : DamperVolumeControlBase {
        internal Crc(string productId) : base(productId) {}
    }
}

/*
 * Runs each catalogue product through the library's public calls and checks the numbers they give.
 * Each test first creates a diffuser from a product id, then builds that product's default input,
 * then calculates. The Defaults rows feed a theory that checks the airflow, velocity, pressure
 * drop, sound power and code of that default calculation. Ids takes the same ids for the
 * size-search check. Further tests set one input through reflection to reach each error code, and
 * check the ceiling effect in exhaust mode, the angled-blade surface factor, the slot-diffuser
 * throw, the model count and the picker families.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORRELIO.EasyAirDiffusers;
using Xunit;

namespace TORRELIO.Tests {
    /// <summary>
    /// The catalogue (EasyAirDiffusersDataBase.mdb, written by gen_db.py) run through the library's
    /// public calls: one product per class.
    /// </summary>
    public class CalculationTests {
        // Id, then the default input's airflow ceil(VeffMin * S * 3600) for the largest size, its
        // pressure drop and sound power at VeffMin with the first options, and its product code.
        public static readonly object[][] Defaults = {
            // Grilles (C_GrilleStd): dp 3 v², Lwa 9 ln(dp) + 8; 600 x 200, 0.075 m², 2.5 m/s.
            new object[] { "HO", 675, 18.75, 34.38, "HO 600 X 200 SF" },
            new object[] { "VO", 675, 18.75, 34.38, "VO 600 X 200 T RAL9010" },
            new object[] { "H1", 675, 18.75, 34.38, "H1 600 X 200 T" },
            new object[] { "V1", 675, 18.75, 34.38, "V1 600 X 200 T" },
            new object[] { "H2", 675, 18.75, 34.38, "H2 600 X 200 T" },
            new object[] { "V2", 675, 18.75, 34.38, "V2 600 X 200 T" },
            new object[] { "LO/A", 675, 18.75, 34.38, "LO/A 600 X 200 SF" },
            // Honeycomb grilles: dp 3.2 v², Lwa 25 ln(v) + 0.02 W + 6 at H 200.
            new object[] { "HV", 675, 20.0, 40.91, "HV 600 X 200 SF" },
            new object[] { "VH", 675, 20.0, 40.91, "VH 600 X 200 T" },
            new object[] { "VHC", 675, 20.0, 40.91, "VHC.01 600 X 200" },
            new object[] { "VOC", 675, 20.0, 40.91, "VOC.01 600 X 200" },
            // Slot grille 1500 x 100, 0.065 m², 2 m/s: dp 3 v², Lwa 25 ln(v) + 60 A + 10.
            new object[] { "SO/A", 468, 12.0, 36.33, "SO/A 1500 X 100" },
            // Exhaust grilles 1.5 m/s: dp 3.5 v² (7 v² with filter), Lwa 28 ln(v) + 40 A + 12.
            new object[] { "RP-CM", 405, 7.875, 28.15, "RP-CM 600 X 200" },
            new object[] { "RA", 405, 7.875, 28.15, "RA 600 X 200 SF" },
            new object[] { "RA.TA", 405, 15.75, 28.15, "RA.TA 600 X 200" },
            new object[] { "RH", 405, 7.875, 28.15, "RH 600 X 200 SF" },
            new object[] { "RV", 405, 7.875, 28.15, "RV 600 X 200 T" },
            // Rotationals: MIN-AWT 8 (0.012 m², 2.5 m/s), AWT 48G (0.065 m², 2 m/s).
            new object[] { "MIN-AWT", 108, 17.5, 37.49, "MIN-AWT/8" },
            new object[] { "AWT-M/...-C", 468, 10.0, 32.58, "AWT-M/48G-H-RAL9010" },
            // Linears: STAR.TR 2000 x 4 slots (0.096 m²), DC-YET 4/1200 (0.048 m²), 2.5 m/s.
            new object[] { "STAR.TR/...", 864, 17.5, 37.49, "STAR.TR/2000x4V" },
            new object[] { "DC-YET", 432, 18.75, 38.49, "DC-YET-4/1200" },
            // Nozzles at 5 m/s: TLA/TLQ 250 (0.049 m²) dp 0.8 v², TLL 3 (0.03 m²) dp 1.1 v².
            new object[] { "TLA", 882, 20.0, 36.28, "TLA 250" },
            new object[] { "TLQ", 882, 20.0, 36.28, "TLQ 250" },
            new object[] { "TLL", 540, 27.5, 36.28, "TLL 3" },
            // Circulars 400 (0.065 m²) and DL75 1200x100 (0.04 m²) at 2 m/s.
            new object[] { "DR50", 468, 16.0, 32.79, "DR50 400" },
            new object[] { "DR75", 468, 18.0, 32.79, "DR75 400" },
            new object[] { "DC75ND", 468, 16.8, 32.79, "DC75ND 400" },
            new object[] { "DRZ", 468, 17.6, 32.79, "DRZ 400" },
            new object[] { "DL75 1", 288, 14.0, 35.79, "DL75 1 1200x100 T" },
            // Air intake 1000 x 500 at 1 m/s; dampers 600 x 400 (0.215 m²); plenum box Ø315.
            new object[] { "TAE", 1170, 7.0, 22.0, "TAE 1000 X 500" },
            new object[] { "PSA-I", 1161, 12.5, 29.87, "PSA-I 600 X 400" },
            new object[] { "PSU", 1161, 12.5, 29.87, "PSU 600 X 400" },
            new object[] { "CRA", 1548, 2.0, -999.0, "CRA 600 X 400-MPM" },
            new object[] { "CRC", 1548, 2.0, -999.0, "CRC 600 X 400-MPM" },
            new object[] { "BOX/A", 702, 5.625, -999.0, "BOX/A 1000 x 200 Ø315" },
        };

        /// <summary>
        /// Keeps only the id column of Defaults, so the search theory covers the same products
        /// without repeating the expected values.
        /// </summary>
        public static IEnumerable<object[]> Ids => Defaults.Select(row => new[] { row[0] });

        [Theory]
        [MemberData(nameof(Defaults))]
        public void DefaultInputCalculatesFromTheCatalogue(string id, int airflow, double pressureDrop, double soundPower,
                                                           string productCode) {
            var diffuser = AirDiffuserBase.CreateAirDiffuser(id);

            // The default input is built for the same id the diffuser was created with, so each
            // row is checked on the first options of its largest size.
            var dataOut = diffuser.GetCalculation(diffuser.CreateDefaultDataIn(id));

            Assert.False(dataOut.HasErrors());
            // Worked for HO: ceil(2.5 × 0.075 × 3600) = 675 m³/h. The pressure drop is 3 × 2.5² =
            // 18.75 Pa, and 9 ln 18.75 + 8 ≈ 34.38 dB(A). For RA.TA, the filter doubles the factor
            // to 7 × 1.5² = 15.75 Pa.
            Assert.Equal(airflow, dataOut.Airflow);
            // The default airflow is derived from the lowest velocity of the interval, so the
            // calculated velocity must land exactly on that minimum; any rounding of the surface
            // would show up here.
            Assert.Equal(dataOut.VelocityInterval.MinValue, dataOut.Velocity);
            // Pressure drop is compared to 6 decimals and sound power to 2, since the logarithm in
            // the sound formulas gives unrounded values.
            Assert.Equal(pressureDrop, dataOut.PressureDrop, 6);
            Assert.Equal(soundPower, dataOut.SoundPower, 2);
            Assert.Equal(productCode, dataOut.ProductCode);
        }

        [Theory]
        [MemberData(nameof(Ids))]
        public void LessOrEqualSearchListsSeveralSizesInAscendingOrder(string id) {
            var diffuser = AirDiffuserBase.CreateAirDiffuser(id);
            var dataIn = diffuser.CreateDefaultDataIn(id);

            // Products that use commercial sizes take the overload with one relation. The others
            // take two relations, each set to "<=".
            var results = diffuser.Properties.UseCommercialSizes
                ? AirDiffuserBase.GetAirDiffuserCalculations(diffuser, dataIn, "<=")
                : AirDiffuserBase.GetAirDiffuserCalculations(diffuser, dataIn, "<=", "<=");

            // A list of one would make the ordering check below pass trivially, so more than one
            // size is required.
            Assert.True(results.Count > 1, id);
            // OrderBy is stable, and Assert.Equal compares the lists item by item. Equality
            // therefore means the search already returned the results sorted by width, then
            // height, then slots, then effective surface.
            var ascending = results.OrderBy(r => r.Width).ThenBy(r => r.Height).ThenBy(r => r.Slots)
                                   .ThenBy(r => r.EffectiveSurface).ToList();
            Assert.Equal(ascending, results);
        }

        [Theory]
        [InlineData("H1", "Width", 999, AirDiffuserErrors.SizeLimit)]
        [InlineData("DC-YET", "CommercialSize", 9, AirDiffuserErrors.SizeLimit)]
        [InlineData("H1", "Airflow", 10000, AirDiffuserErrors.Velocity)]
        [InlineData("H1", "HorizontalRange", 25, AirDiffuserErrors.HorizontalRange)]
        [InlineData("H1", "RoomSupplyAirDt", 30, AirDiffuserErrors.RoomSupplyAirDt)]
        public void EachGuardOfTheCalculationGivesItsErrorCode(string id, string input, double value,
                                                               AirDiffuserErrors error) {
            var diffuser = AirDiffuserBase.CreateAirDiffuser(id);
            var dataIn = diffuser.CreateDefaultDataIn(id);
            var property = typeof(AirDiffuserDataIn).GetProperty(input);
            // InlineData passes every value as a double, and SetValue needs the exact property
            // type. ChangeType turns 999 into an int for Width, and 9 into the string "9" for
            // CommercialSize if that property is a string.
            property.SetValue(dataIn, Convert.ChangeType(value, property.PropertyType));

            var dataOut = diffuser.GetCalculation(dataIn);

            // ErrorCode is an int, so the enum value is cast before comparing. This also means
            // each guard is expected to report one code, not a combination.
            Assert.Equal((int)error, dataOut.ErrorCode);
        }

        [Fact]
        public void CeilingEffectTurnedOffByTheModeIsOffForDtAndCriticalVelocityToo() {
            var grille = AirDiffuserBase.CreateAirDiffuser("H1");
            var asked = grille.CreateDefaultDataIn("H1");
            // The input still asks for the ceiling effect after the switch to exhaust. This is
            // asserted below, so the calculation itself has to ignore the flag.
            asked.SetDiffuserFunction("Exhaust");
            var notAsked = asked.Clone();
            notAsked.WithCeilingEffect = false;

            var dataOut = grille.GetCalculation(asked);
            // The same input with the flag cleared by hand is the reference; its
            // DtAtHorizontalRange must match the exhaust result exactly.
            var expected = grille.GetCalculation(notAsked);

            Assert.True(asked.WithCeilingEffect);
            Assert.False(dataOut.WithCeilingEffect);
            Assert.Equal(expected.DtAtHorizontalRange, dataOut.DtAtHorizontalRange);
            Assert.Equal(0, dataOut.CriticalVelocity);
        }

        [Fact]
        public void EveryActiveProductCalculatesItsDefaultInput() {
            var models = AirDiffuserBase.GetSupportedAirDiffuserModels();

            // The count pins the number of active products, so adding or retiring one in the
            // catalogue requires changing this number.
            Assert.Equal(52, models.Count);
            foreach (var model in models) {
                var diffuser = AirDiffuserBase.CreateAirDiffuser(model.ProductId);
                var dataOut = diffuser.GetCalculation(diffuser.CreateDefaultDataIn(model.ProductId));
                Assert.False(dataOut.HasErrors(), model.ProductId);
                Assert.EndsWith(".png", diffuser.Properties.PhotoFileName);
                Assert.EndsWith(".png", dataOut.DimensionsImageFileName);
            }
        }

        [Fact]
        public void EveryFamilyButtonOfTheProductPickerShowsProducts() {
            var families = AirDiffuserBase.GetSupportedAirDiffuserModels().Select(m => m.FamilyId).ToList();

            // Each part must be a substring of at least one FamilyId. A family button whose filter
            // matches no id would show an empty picker.
            foreach (var part in new[] { "Grilles.Supply", "Diffuser", "Exhaust", "Diffusers.Nozzle", "AirIntake",
                                         "Dampers.Overpressure", "Dampers.VolumeControl", "Plenum",
                                         "Diffusers.Rotational", "Diffusers.Linear" })
                Assert.Contains(families, f => f.Contains(part));
            // The two words may appear anywhere in one family id, so this asks for a supply
            // diffuser family distinct from the grille families.
            Assert.Contains(families, f => f.Contains("Diffuser") && f.Contains("Supply"));
        }

        [Fact]
        public void AngledDamperBladesShrinkTheSurfaceByTheirFactorEvenWithoutAirflow() {
            var damper = AirDiffuserBase.CreateAirDiffuser("CRA");
            var dataIn = damper.CreateDefaultDataIn("CRA");
            dataIn.BladeOption = "45°";
            var noAirflow = dataIn.Clone();
            // The clone with zero airflow shows that the range comes from the surface and the
            // blade factor alone, not from an earlier calculation.
            noAirflow.Airflow = 0;

            // 0.215 m² / 1.6 at 2..8 m/s.
            var range = damper.GetAirflowRange(noAirflow);
            // Worked: 0.215 / 1.6 = 0.134375 m². At 2 m/s that is 0.134375 × 2 × 3600 = 967.5,
            // rounded up to 968 m³/h; at 8 m/s it is 3870. The default airflow of 1548 through
            // 0.134375 m² gives 1548 / 483.75 = 3.2 m/s.
            var dataOut = damper.GetCalculation(dataIn);

            Assert.Equal(968, range.MinValue);
            Assert.Equal(3870, range.MaxValue);
            Assert.Equal(2.0 * 1.6, dataOut.Velocity);
        }

        [Fact]
        public void SlotDiffuserThrowAt037UsesTheGivenInputNotTheLastOneCalculated() {
            var dcYet = AirDiffuserBase.CreateAirDiffuser("DC-YET");
            var dataIn = dcYet.CreateDefaultDataIn("DC-YET");
            // The search result lists hold their own commercial sizes, so the first one is copied
            // into a clone of the input before the throw is asked for.
            var first = AirDiffuserBase.GetAirDiffuserCalculations(dcYet, dataIn, "<=")[0];
            var firstIn = dataIn.Clone();
            firstIn.CommercialSize = first.CommercialSize;

            // The search ends on 4/1200; its first result is 2/1000 at 6 m/s: 003_Lh_2way = 1.5 v + 0.4.
            Assert.Equal("2/1000", first.CommercialSize);
            // Worked: with the first result's velocity of 6 m/s, 1.5 × 6 + 0.4 = 9.4 m. A throw
            // taken from the last size calculated, 4/1200, would give a different value.
            Assert.Equal(9.4, dcYet.GetHorizontalRangeAt0Dot37Mps(firstIn, first.Velocity), 6);
            firstIn.SetDiffuserFunction("Exhaust");
            // In exhaust mode the throw at 0.37 m/s is 0, even for the same size and velocity.
            Assert.Equal(0, dcYet.GetHorizontalRangeAt0Dot37Mps(firstIn, first.Velocity));
        }
    }
}

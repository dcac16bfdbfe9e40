using TORRELIO.EasyAirDiffusers;
using Xunit;

namespace TORRELIO.Tests {
    public class CalculationTests {
        [Fact]
        public void DefaultInputOfAGrilleCalculatesFromTheCatalogue() {
            var grille = AirDiffuserBase.CreateAirDiffuser("H1");
            var dataIn = grille.CreateDefaultDataIn("H1");

            var dataOut = grille.GetCalculation(dataIn);

            Assert.False(dataOut.HasErrors());
            // Largest size 600 x 200 (0.075 m²) at VeffMin 2.5 m/s: ceil(2.5 * 0.075 * 3600) = 675 m³/h.
            Assert.Equal(675, dataOut.Airflow);
            Assert.Equal(2.5, dataOut.Velocity);
            // Pressure drop 3 v² at 0° blades and 100 % damper, supply.
            Assert.Equal(18.75, dataOut.PressureDrop, 6);
            Assert.Equal("H1 600 X 200 T", dataOut.ProductCode);
        }

        [Fact]
        public void AirflowOutsideTheVelocityRangeGivesErrorOne() {
            var grille = AirDiffuserBase.CreateAirDiffuser("H1");
            var dataIn = grille.CreateDefaultDataIn("H1");
            dataIn.Airflow = 10000;

            var dataOut = grille.GetCalculation(dataIn);

            Assert.Equal((int)AirDiffuserErrors.Velocity, dataOut.ErrorCode);
            Assert.Equal(1, dataOut.ErrorCode);
        }
    }
}

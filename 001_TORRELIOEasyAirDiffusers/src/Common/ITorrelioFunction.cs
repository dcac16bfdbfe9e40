/*
 * Maps one double to another; every curve fetched by key is read this way.
 */
namespace TORRELIO.EasyAirDiffusers.Common
{
    public interface ITorrelioFunction {
        double Evaluate(double x);
    }
}

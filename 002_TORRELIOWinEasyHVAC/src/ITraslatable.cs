/*
 * Lets a control reload its display texts from the translator.
 */
namespace TORRELIO.WinEasyHVAC
{
    internal interface ITraslatable
    {
        void LoadTexts();
    }
}

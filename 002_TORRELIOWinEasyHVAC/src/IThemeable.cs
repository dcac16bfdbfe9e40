/*
 * Lets a control apply the current application theme to itself.
 */
namespace TORRELIO.WinEasyHVAC
{
    internal interface IThemeable
    {
        void ApplyTheme();
    }
}

/*
 * Lets a control load application settings and save them back to memory.
 */
namespace TORRELIO.WinEasyHVAC
{
    internal interface IAppSettingsControl
    {
        void LoadAppSettingsToMemory();

        void SaveAppSettingsToMemory();
    }
}

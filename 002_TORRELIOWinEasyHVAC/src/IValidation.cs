/*
 * Records, removes and reports validation error messages per control, and whether any exist.
 */
using System.Windows.Forms;

namespace TORRELIO.WinEasyHVAC
{
    internal interface IValidation
    {
        void SetError(Control ctrl, string msg);

        void RemoveError(Control ctrl);

        bool HasError(Control ctrl);

        bool HasAnyError();
    }
}

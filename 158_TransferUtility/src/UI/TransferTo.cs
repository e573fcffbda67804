/*
 * Enumerates the targets a transfer can go to, plus eNone.
 */
using System.Windows.Forms;

namespace TransferUtility.UI
{
    public enum TransferTo {eDC, eRC, eNone}
}

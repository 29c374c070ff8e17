/*
 * An unset TextEncoding value defaults to Hex, its first member.
 */
using System.Runtime.CompilerServices;
using Graphics3D.Forms;

namespace Licensing 
{
    #region General functions

    internal enum TextEncoding { Hex, Base32 }

    #endregion
}

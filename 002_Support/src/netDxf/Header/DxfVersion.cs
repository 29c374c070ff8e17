#region Usings

using Support;

#endregion

namespace netDxf.Header
{
    // ACAD formats:
    // http://www.autodesk.com/techpubs/autocad/acad2000/dxf/header2_section.htm

    // NOTE: Even though the enumerator is of type int, VB.NET "Select Case" expressions don't accept other types than
    // byte, short or integer. If a long or ulong variable is evaluated the exception InvalidCastException is thrown, this
    // only apply if Option Strict is set to On

    /// <summary>
    /// Defines an enumerator with the <a href="http://www.autodesk.com/techpubs/autocad/acad2000/dxf/header_section_group_codes.htm">AutoCad DXF version</a> codes.
    /// </summary>
    /// <remarks>Sub-releases are not taken into consideration so if an AC1012 or AC1013 header is detected they'll be rewritten as AC1009.</remarks>
    internal enum DxfVersion
    {
        /// <summary>
        /// Identifies an autoCAD 12 file (AC1009).
        /// </summary>
        [StringValue("AC1009")]
        AutoCad12 = 0,

        /// <summary>
        /// Identifies an autoCAD 2000 file (AC1015).
        /// </summary>
        [StringValue("AC1015")]
        AutoCad2000 = 1,

        /// <summary>
        /// Identifies an autoCAD 2004 file (AC1018).
        /// </summary>
        [StringValue("AC1018")]
        AutoCad2004 = 2,

        /// <summary>
        /// Identifies an autoCAD 2007 file (AC1021).
        /// </summary>
        [StringValue("AC1021")]
        AutoCad2007 = 3,
    }
}

/*
 * Export settings: a header switch plus header and footer text, empty by default.
 */
namespace Support
{
	internal class ExportOptions
	{
		public bool IncludeHeader;
		public string HeaderText = "";
		public string FooterText = "";

		public ExportOptions()
		{
		}
	}
}

using System.Collections;

namespace SelraTra
{
	/// <summary>
	/// Gives the lines of a report laid out in pages of linesPerPage lines.
	/// </summary>
	public delegate ArrayList GetReportDelegate(int linesPerPage);
}

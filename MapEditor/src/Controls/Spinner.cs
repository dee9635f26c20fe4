using System.Windows.Forms;

namespace MapEditor.Controls
{
	/// <summary>
	/// The numeric spinner that the editor's panels place.
	/// </summary>
	public class Spinner : NumericUpDown
	{
	}
}

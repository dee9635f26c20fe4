namespace MapEditor.EditorPanels
{
	/// <summary>
	/// A panel of the main window: activated when its tab is shown, deactivated when it is left.
	/// </summary>
	public interface EditorPanel
	{
		void Activate();
		void Deactivate();
	}
}

/*
 * Shows a folder browser that starts at the initial folder, else the default folder, and keeps the
 * chosen path in Folder.
 */
using System;
using System.Windows.Forms;

internal class OpenFolderDialog : IDisposable
{
	// Methods

	public void Dispose()
	{
	}

	internal DialogResult ShowDialog(IWin32Window owner)
	{
		FolderBrowserDialog dialog = new FolderBrowserDialog();
		dialog.RootFolder = Environment.SpecialFolder.MyComputer;
		dialog.SelectedPath = this.InitialFolder ?? this.DefaultFolder ?? "";
		DialogResult result = dialog.ShowDialog();
		// Folder is set whatever the result, so callers should check the returned DialogResult
		// before they use it.
		this.Folder = dialog.SelectedPath;
		dialog.Dispose();
		return result;
	}

	// Properties

	public string InitialFolder { get; set; }

	public string DefaultFolder { get; set; }

	public string Folder { get; private set; }
}

/*
 * Builds a window in which the media library control fills the space above a 120-pixel track list
 * docked at the bottom. Each time the library raises addFiles, the event's playable file paths are
 * appended to that list. Main runs the form on an STA thread, as Windows Forms requires.
 */
using System;
using System.Windows.Forms;

using SYVILIA.MediaLibrary;

namespace SYVILIA.MediaPlayer
{
	/// <summary>
	/// The media player's part: a form that hosts the Media Library and lists the files that it hands over
	/// </summary>
	public class FrmPlayer : System.Windows.Forms.Form
	{
		private SYVILIA.MediaLibrary.uctMediaLibrary oUctMediaLibrary;
		private System.Windows.Forms.ListBox oLstTrackList;

		public FrmPlayer()
			{
			this.oUctMediaLibrary = new SYVILIA.MediaLibrary.uctMediaLibrary();
			this.oUctMediaLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oUctMediaLibrary.addFiles += new uctMediaLibrary.AddFilesHandler(this.oUctMediaLibrary_addFiles);
			this.oLstTrackList = new System.Windows.Forms.ListBox();
			this.oLstTrackList.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.oLstTrackList.Height = 120;
			// The library is added before the list because docking is laid out from the end of the
			// collection: the bottom list takes its 120 pixels first, and the library fills what
			// remains.
			this.Controls.Add(this.oUctMediaLibrary);
			this.Controls.Add(this.oLstTrackList);
			this.ClientSize = new System.Drawing.Size(1008, 704);
			this.Text = "Media Player";
			}

		private void oUctMediaLibrary_addFiles(object sender, AddFilesEventArgs e)
			{
			// Appends without clearing, so files handed over twice appear twice.
			oLstTrackList.Items.AddRange(e.PlayableFiles);
			}

		[STAThread]
		static void Main()
			{
			Application.Run(new FrmPlayer());
			}
	}
}

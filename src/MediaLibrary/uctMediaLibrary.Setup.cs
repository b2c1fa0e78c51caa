using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SYVILIA.MP3Lib;

namespace SYVILIA.MediaLibrary
{
	public partial class uctMediaLibrary
	{
		// load the selected track's MP3 details, from its name (column 0) and its directory (column 3)
		private bool setupDetails(string fileName)
			{
			try
				{
				workingMP3=new MP3(Path.Combine(oLvTracks.SelectedItems[0].SubItems[3].Text,fileName));
				return true;
				}
			catch (Exception /*exc*/)
				{
				MessageBox.Show("File handle error","setupDetails",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				return false;
				}
			}

		// the art is missing: blank placeholders stand for the 16x16 images (0 to 11) of the buttons and menus,
		// since a button whose ImageIndex is past its ImageList's end can't be painted under Mono
		private void setupImages()
			{
			while (oImgList16.Images.Count<12)
				oImgList16.Images.Add(new Bitmap(16,16));
			}
	}
}

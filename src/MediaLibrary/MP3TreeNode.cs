using System;

namespace SYVILIA.MediaLibrary
{
	/// <summary>
	/// A folder of the folder tree, with its playable files
	/// </summary>
	public class MP3TreeNode : ClassifiedTreeNode
	{
		private string path;

		public MP3TreeNode(string text,string path) : base(text)
			{
			this.path=path;
			}

		// the folder's path on disk, also once the node has left the tree
		public new string FullPath
			{
			get {return (path);}
			}
	}
}

using System;
using System.Collections;
using System.Windows.Forms;

namespace SYVILIA.MediaLibrary
{
	/// <summary>
	/// A tree node with the playable files that it classifies
	/// </summary>
	public class ClassifiedTreeNode : System.Windows.Forms.TreeNode
	{
		private ArrayList files=new ArrayList();

		public ClassifiedTreeNode(string text) : base(text)
			{
			}

		public void addFile(string file)
			{
			files.Add(file);
			}

		public string[] PlayableFiles
			{
			get {return ((string[])files.ToArray(typeof(string)));}
			}

		public bool hasPlayableFiles()
			{
			return (files.Count>0);
			}
	}
}

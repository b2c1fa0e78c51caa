using System;
using System.IO;
using System.Windows.Forms;

using SYVILIA.MP3Lib;

namespace SYVILIA.MediaLibrary
{
	/// <summary>
	/// The Organiser: the MP3s under the top level folders, classified by their ID3 tags as genre > artist > album
	/// </summary>
	public class GenreTree : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// Used both for files with no tag and for tags with an empty artist or album.
		/// </summary>
		private const string UNKNOWN="Unknown";

		public void InitTree()
			{
			TreeNode root=new TreeNode("Organiser");
			Nodes.Add(root);
			foreach (string folder in uctMediaLibrary.TopFolders)
				classifyFolder(root,new DirectoryInfo(folder));
			}

		private void classifyFolder(TreeNode root,DirectoryInfo dir)
			{
			FileInfo[] files;
			DirectoryInfo[] subFolders;
			try
				{
				files=dir.GetFiles();
				subFolders=dir.GetDirectories();
				}
			catch (Exception /*exc*/)
				{
				return;	// a folder that can't be read is left out
				}
			foreach (FileInfo fi in files)
				{
				// Lower-cased so ".MP3" counts too; other audio types never reach the organiser.
				if (!fi.Extension.ToLower().Equals(".mp3"))
					continue;
				MP3 mp3;
				try
					{
					mp3=new MP3(fi.FullName);
					}
				catch (Exception /*exc*/)
					{
					continue;	// a file that can't be read is left out
					}
				// An untagged file also reads genre 0, so it is kept out of that genre's node and
				// put under Unknown.
				string genre=(mp3.id3Title==null)?UNKNOWN:MP3.getGenreName(mp3.id3Genre);	// no tag, no genre
				ClassifiedTreeNode genreNode=getNode(root,genre);
				ClassifiedTreeNode artistNode=getNode(genreNode,mp3.id3Artist);
				ClassifiedTreeNode albumNode=getNode(artistNode,mp3.id3Album);
				// Each file goes in at all three levels, so a genre or artist lists every file
				// below it.
				genreNode.addFile(fi.FullName);
				artistNode.addFile(fi.FullName);
				albumNode.addFile(fi.FullName);
				}
			foreach (DirectoryInfo sub in subFolders)
				classifyFolder(root,sub);
			}

		// the child node of that text, made where there is none yet; a missing text goes under "Unknown"
		private ClassifiedTreeNode getNode(TreeNode parent,string text)
			{
			if (text==null || text.Length==0)
				text=UNKNOWN;
			foreach (TreeNode nd in parent.Nodes)
				{
				// Case counts here, so "Rock" and "rock" make two nodes.
				if (nd.Text.Equals(text))
					return ((ClassifiedTreeNode)nd);
				}
			ClassifiedTreeNode node=new ClassifiedTreeNode(text);
			parent.Nodes.Add(node);
			return (node);
			}
	}
}

using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

using SYVILIA.MP3Lib;
using SYVILIA.DatabaseAccess;

namespace SYVILIA.MediaLibrary
{
	/// <summary>
	/// The tree of the top level folders and their subfolders, scanned in the background and logged in the database
	/// </summary>
	public class FolderTree : System.Windows.Forms.TreeView
	{
		public delegate void ScanningFolderhandler(object sender, ScanningEventArgs e);

		public event ScanningFolderhandler Scan;

		// the playable file types, keyed by extension
		public SortedList FileTypes=new SortedList();

		private DBAccess db=new DBAccess();
		private volatile int scanId=0;	// the running scan; any other is cancelled

		public void InitTree()
			{
			Nodes.Clear();
			Nodes.Add(new TreeNode("Media Library"));
			}

		public void ScanFolders(ArrayList folders)
			{
			TreeNode root=Nodes[0];
			root.Nodes.Clear();
			string[] topFolders=(string[])folders.ToArray(typeof(string));
			int id=++scanId;
			Thread scanner=new Thread(delegate() {scanTopFolders(topFolders,root,id);});
			scanner.IsBackground=true;
			scanner.Start();
			}

		public void CancelFolderScanning(bool raiseScanEvent)
			{
			scanId++;
			if (raiseScanEvent)
				OnScan(new ScanningEventArgs(false,"Folder scanning cancelled"));
			}

		public string getGenreName(int genre)
			{
			return MP3.getGenreName(genre);
			}

		protected virtual void OnScan(ScanningEventArgs e)
			{
			if (Scan!=null)
				Scan(this,e);
			}

		protected override void Dispose(bool disposing)
			{
			scanId++;
			base.Dispose(disposing);
			}

		private void scanTopFolders(string[] topFolders,TreeNode root,int id)
			{
			try
				{
				foreach (string folder in topFolders)
					scanFolder(new DirectoryInfo(folder),folder,root,id);
				showScanned(id,null,null,"Folder scanning complete");
				}
			catch (Exception /*exc*/)
				{
				// the tree was closed while scanning
				}
			}

		private void scanFolder(DirectoryInfo dir,string text,TreeNode parent,int id)
			{
			if (id!=scanId)
				return;
			MP3TreeNode node=new MP3TreeNode(text,dir.FullName);
			DirectoryInfo[] subFolders;
			try
				{
				foreach (FileInfo fi in dir.GetFiles())
					{
					if (FileTypes.ContainsKey(fi.Extension.ToLower()))
						node.addFile(fi.FullName);
					}
				subFolders=dir.GetDirectories();
				}
			catch (Exception /*exc*/)
				{
				return;	// a folder that can't be read is left out
				}
			try
				{
				db.AddFolder(Dns.GetHostName(),dir.FullName,!(parent is MP3TreeNode));
				}
			catch (Exception /*exc*/)
				{
				// without the database the folder is still shown, but not logged
				}
			showScanned(id,node,parent,dir.FullName);
			foreach (DirectoryInfo sub in subFolders)
				scanFolder(sub,sub.Name,node,id);
			}

		// on the tree's own thread: hang the scanned node under its parent and raise Scan,
		// or raise the closing Scan where there is no node
		private void showScanned(int id,MP3TreeNode node,TreeNode parent,string folderName)
			{
			Invoke(new MethodInvoker(delegate()
				{
				if (id!=scanId)
					return;
				if (node!=null)
					parent.Nodes.Add(node);
				OnScan(new ScanningEventArgs(node!=null,folderName));
				}));
			}
	}
}

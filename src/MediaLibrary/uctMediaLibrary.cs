/*
 * Hosts a media library browser as a Windows Forms user control, with a folder tree and a
 * classified tree on the left and a track list and an MP3 tag details panel on the right. On load
 * it collects local disk names through WMI and reads this host's logged root folders from the
 * database into the shared TopLevelFolders list. It then hands that list to the folder tree to
 * scan, and the tree's Scan event disables and re-enables the controls while scanning runs.
 * Selecting a tree node fills the track list from the node's playable files, and selecting a track
 * loads its tags into the details panel. The album, artist, genre and location links jump back
 * into the trees. Files chosen for playback are rewritten as UNC paths to this machine's drive
 * shares and passed out through the addFiles event.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Net;
using System.IO;
using System.Management;

using SYVILIA.MP3Lib;
using SYVILIA.DatabaseAccess;

namespace SYVILIA .MediaLibrary  
{
	public partial class uctMediaLibrary : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel oPnlLeft;
		private System.Windows.Forms.Splitter oSpltV;
		private System.Windows.Forms.Panel oPnlLeftTop;
		private System.Windows.Forms.Button oBtnFolders;
		private System.Windows.Forms.Button oBtnGenres;
		private System.Windows.Forms.ImageList oImgList16;
		private System.Windows.Forms.Panel oPnlFill;
		private System.Windows.Forms.Button oBtnCancel;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Handler signature for addFiles; subscribers receive the UNC paths built by addNodeFiles,
		/// wrapped in AddFilesEventArgs.
		/// </summary>
		public delegate void AddFilesHandler(object sender, AddFilesEventArgs e);

		public event AddFilesHandler addFiles;

		private System.Windows.Forms.ImageList oImgListFldrs;
		
		/// <summary>
		/// Static, so it is shared by every instance; oBtnShares_Click clears it before the shares
		/// dialog opens and reads it after the dialog closes with OK.
		/// </summary>
		private static ArrayList NewShares=new ArrayList();
		/// <summary>
		/// Static list of root folder paths handed to the folder tree for scanning; filled from the
		/// database on load and by the add-folder and shares buttons, and shrunk when a deleted
		/// node's text equals an entry.
		/// </summary>
		private static ArrayList TopLevelFolders=new ArrayList();
		
		// for choosing individual folders containing no subfolders
		private System.Windows.Forms.FolderBrowserDialog oFolderDialog1;
		private System.Windows.Forms.ContextMenu oCtxtMenuFT;
		private System.Windows.Forms.MenuItem oMnuDeleteFolder;
		
		// mp3 special things
		private MP3 workingMP3;
		/// <summary>
		/// Created in the Load handler, so anything that touches the database, such as folder
		/// deletion, relies on Load having run.
		/// </summary>
		private DBAccess db;

		private System.Windows.Forms.Panel oPnlFillTop;
		
		private syviLia.MiscFormComponents.MenuIcons oMnuIcons1;
		
		private System.Windows.Forms.Splitter oSpltH;	// horizonatal splitter

		private System.Windows.Forms.Panel oPnlFillBottomSmall;
		private System.Windows.Forms.Button oBtnAddFolder;
		private System.Windows.Forms.Button oBtnShares;

		private System.Windows.Forms.ListView oLvTracks;
		private System.Windows.Forms.Button oBtnShowDetails;
		
		/// <summary>
		/// True while the details panel is meant to be open; the Resize handler uses it to pick the
		/// top panel height.
		/// </summary>
		private bool ShowDetails=false;	// are we seeing the current track in detail
		/// <summary>
		/// Set whenever a scan is started; the link handlers then rebuild the genre tree once and
		/// clear the flag, so the tree includes folders scanned since it was last built.
		/// </summary>
		private bool foldersJustAdded=false;
		
		private System.Windows.Forms.PictureBox oPicShareSmall;

		private FolderTree otvFolders;
		private GenreTree oTvGenres;
		/// <summary>
		/// Folder node last highlighted by a location link; its highlight is reset to white on the
		/// next folder selection.
		/// </summary>
		private System.Windows.Forms.TreeNode tvnFolderSelect;
		/// <summary>
		/// Genre node last highlighted by an album, artist or genre link; reset to white on the
		/// next genre selection.
		/// </summary>
		private System.Windows.Forms.TreeNode tvnGenreSelect;
		
		private System.Windows.Forms.ListView oLvTreeCommon;

		// log file types 
		private SortedList		fileTypes=new SortedList(); 
		private System.Windows.Forms.Panel oPnlRTT;
		private System.Windows.Forms.Label oPnlFillBannerTitle1;
		private System.Windows.Forms.Panel oPnlFillBanner;
		private System.Windows.Forms.PictureBox oPicShareLarge;
		private System.Windows.Forms.Label oPnlFillBannerTitle2;
		private System.Windows.Forms.Label oLblScan;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel oPnlDetails;
		private System.Windows.Forms.Panel oPnlDetailsbanner;
		private System.Windows.Forms.Label oLblDetailsTitle;
		private System.Windows.Forms.ContextMenu oCtxtDetails;
		private System.Windows.Forms.MenuItem oMnuDetails;
		private System.Windows.Forms.MenuItem oMnuList;
		private System.Windows.Forms.MenuItem oMnuIcon;
		private System.Windows.Forms.MenuItem oMnuThumb;
		private System.Windows.Forms.Button oBtnDetails;
		private System.Windows.Forms.ImageList oImgLV16;
		private System.Windows.Forms.ImageList oImgLV60;
		private System.Windows.Forms.ImageList oImgLV98;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Panel oPnlDetails_Top;
		private System.Windows.Forms.Label oPnlDetails_TopTXT;
		private System.Windows.Forms.Panel oPnlDetailsL;
		private System.Windows.Forms.Panel oPnlDetailsFill;
		private System.Windows.Forms.Panel oPnlDetailsFillL;
		private System.Windows.Forms.PictureBox oPnlDetailsLogo;
		private System.Windows.Forms.Label oLblLocation;
		private System.Windows.Forms.Label oLblTitle;
		private System.Windows.Forms.Label oLblAlbum;
		private System.Windows.Forms.Label oLblArtist;
		private System.Windows.Forms.Label oLblGenre;
		private System.Windows.Forms.Label oLblYear;
		private System.Windows.Forms.Label oLblComment;
		private System.Windows.Forms.Panel oPnlDetailsFillR;
		private System.Windows.Forms.LinkLabel oLnkLocationTXT;
		private System.Windows.Forms.Label oLblTitleTXT;
		private System.Windows.Forms.LinkLabel oLnkAlbumTXT;
		private System.Windows.Forms.LinkLabel oLnkArtistTXT;
		private System.Windows.Forms.LinkLabel oLnkGenreTXT;
		private System.Windows.Forms.Label oLblYearTXT;
		private System.Windows.Forms.Label oLblCommentTXT;
		private System.Windows.Forms.ContextMenu oCtxtMenuGT;
		private System.Windows.Forms.MenuItem oMnuAddToTrackListFromFT;
		private System.Windows.Forms.MenuItem oMnuAddToTrackListFromGT;
		private System.Windows.Forms.ToolTip toolTip1;
		
		/// <summary>
		/// Returns the static list itself, so changes a caller makes to it affect later scans.
		/// </summary>
		public static ArrayList TopFolders
			{
			get {return (TopLevelFolders);}
			}

		/// <summary>
		/// Replaces the static list object; oBtnShares_Click clears whatever list is in place
		/// before its dialog opens.
		/// </summary>
		public static ArrayList newShares
			{
			set{NewShares=value;}
			}
		
		// end of vars 
		
		public uctMediaLibrary()
			{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The trees are initialised first; only then is the file type map filled and handed to
			// the folder tree.
			setupTrees();
			setupFileTypesMap();
			// The folder tree receives this same SortedList object, so both see the same extension
			// map.
			otvFolders.FileTypes=fileTypes;
			setupImages();
			}

		/// <summary>
		/// Raises the <see cref="AddFilesHandler"/> events
		/// </summary>
		/// <param name="e">
		/// Event arguments
		/// </param>
		public virtual void OnAddFiles(AddFilesEventArgs e)
			{
			// Check to see if any objects are registered with the event. This prevent a
			// NullReferenceException from being thrown.
			if (addFiles != null)
				{
				// Invoke the event handler directly
				addFiles(this,e);
				}
			}
	
		/// <summary>
		/// Disposes designer components only when called through Dispose() rather than from a
		/// finalizer, then lets the base class release the control.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				if (components != null) 
					components.Dispose();
				}
			base.Dispose( disposing );
			}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uctMediaLibrary));
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.oPnlLeft = new System.Windows.Forms.Panel();
			this.oTvGenres = new SYVILIA.MediaLibrary.GenreTree();
			this.oCtxtMenuGT = new System.Windows.Forms.ContextMenu();
			this.oMnuAddToTrackListFromGT = new System.Windows.Forms.MenuItem();
			this.oImgListFldrs = new System.Windows.Forms.ImageList(this.components);
			this.otvFolders = new SYVILIA.MediaLibrary.FolderTree();
			this.oPnlLeftTop = new System.Windows.Forms.Panel();
			this.oBtnFolders = new System.Windows.Forms.Button();
			this.oImgList16 = new System.Windows.Forms.ImageList(this.components);
			this.oBtnGenres = new System.Windows.Forms.Button();
			this.oBtnCancel = new System.Windows.Forms.Button();
			this.oImgLV60 = new System.Windows.Forms.ImageList(this.components);
			this.oSpltV = new System.Windows.Forms.Splitter();
			this.oPnlFill = new System.Windows.Forms.Panel();
			this.oPnlDetails = new System.Windows.Forms.Panel();
			this.oPnlDetailsFill = new System.Windows.Forms.Panel();
			this.oLblCommentTXT = new System.Windows.Forms.Label();
			this.oLblYearTXT = new System.Windows.Forms.Label();
			this.oLnkGenreTXT = new System.Windows.Forms.LinkLabel();
			this.oLnkArtistTXT = new System.Windows.Forms.LinkLabel();
			this.oLnkAlbumTXT = new System.Windows.Forms.LinkLabel();
			this.oLblTitleTXT = new System.Windows.Forms.Label();
			this.oLnkLocationTXT = new System.Windows.Forms.LinkLabel();
			this.oPnlDetailsFillR = new System.Windows.Forms.Panel();
			this.oPnlDetailsFillL = new System.Windows.Forms.Panel();
			this.oLblComment = new System.Windows.Forms.Label();
			this.oLblYear = new System.Windows.Forms.Label();
			this.oLblGenre = new System.Windows.Forms.Label();
			this.oLblArtist = new System.Windows.Forms.Label();
			this.oLblAlbum = new System.Windows.Forms.Label();
			this.oLblTitle = new System.Windows.Forms.Label();
			this.oLblLocation = new System.Windows.Forms.Label();
			this.oPnlDetailsL = new System.Windows.Forms.Panel();
			this.oPnlDetailsLogo = new System.Windows.Forms.PictureBox();
			this.oPnlDetails_Top = new System.Windows.Forms.Panel();
			this.oPnlDetails_TopTXT = new System.Windows.Forms.Label();
			this.oPnlDetailsbanner = new System.Windows.Forms.Panel();
			this.oLblDetailsTitle = new System.Windows.Forms.Label();
			this.oPnlFillBottomSmall = new System.Windows.Forms.Panel();
			this.oBtnShares = new System.Windows.Forms.Button();
			this.oBtnAddFolder = new System.Windows.Forms.Button();
			this.oSpltH = new System.Windows.Forms.Splitter();
			this.oPnlFillTop = new System.Windows.Forms.Panel();
			this.oLvTracks = new System.Windows.Forms.ListView();
			this.oImgLV98 = new System.Windows.Forms.ImageList(this.components);
			this.oImgLV16 = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.oBtnShowDetails = new System.Windows.Forms.Button();
			this.oBtnDetails = new System.Windows.Forms.Button();
			this.oCtxtDetails = new System.Windows.Forms.ContextMenu();
			this.oMnuDetails = new System.Windows.Forms.MenuItem();
			this.oMnuList = new System.Windows.Forms.MenuItem();
			this.oMnuIcon = new System.Windows.Forms.MenuItem();
			this.oMnuThumb = new System.Windows.Forms.MenuItem();
			this.oPnlFillBanner = new System.Windows.Forms.Panel();
			this.oPicShareLarge = new System.Windows.Forms.PictureBox();
			this.oPnlFillBannerTitle1 = new System.Windows.Forms.Label();
			this.oPnlFillBannerTitle2 = new System.Windows.Forms.Label();
			this.oPnlRTT = new System.Windows.Forms.Panel();
			this.oLblScan = new System.Windows.Forms.Label();
			this.oPicShareSmall = new System.Windows.Forms.PictureBox();
			this.oFolderDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.oMnuIcons1 = new syviLia.MiscFormComponents.MenuIcons(this.components);
			this.oMnuAddToTrackListFromFT = new System.Windows.Forms.MenuItem();
			this.oMnuDeleteFolder = new System.Windows.Forms.MenuItem();
			this.oCtxtMenuFT = new System.Windows.Forms.ContextMenu();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.oPnlLeft.SuspendLayout();
			this.oPnlLeftTop.SuspendLayout();
			this.oPnlFill.SuspendLayout();
			this.oPnlDetails.SuspendLayout();
			this.oPnlDetailsFill.SuspendLayout();
			this.oPnlDetailsFillL.SuspendLayout();
			this.oPnlDetailsL.SuspendLayout();
			this.oPnlDetails_Top.SuspendLayout();
			this.oPnlDetailsbanner.SuspendLayout();
			this.oPnlFillBottomSmall.SuspendLayout();
			this.oPnlFillTop.SuspendLayout();
			this.panel1.SuspendLayout();
			this.oPnlFillBanner.SuspendLayout();
			this.oPnlRTT.SuspendLayout();
			this.SuspendLayout();
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 400;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Type";
			this.columnHeader2.Width = 150;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Size";
			this.columnHeader3.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Directory";
			this.columnHeader4.Width = 400;
			// 
			// oPnlLeft
			// 
			this.oPnlLeft.Controls.Add(this.oTvGenres);
			this.oPnlLeft.Controls.Add(this.otvFolders);
			this.oPnlLeft.Controls.Add(this.oPnlLeftTop);
			this.oPnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.oPnlLeft.Location = new System.Drawing.Point(0, 0);
			this.oPnlLeft.Name = "oPnlLeft";
			this.oPnlLeft.Size = new System.Drawing.Size(318, 584);
			this.oPnlLeft.TabIndex = 0;
			// 
			// oTvGenres
			// 
			this.oTvGenres.BackColor = System.Drawing.Color.White;
			this.oTvGenres.ContextMenu = this.oCtxtMenuGT;
			this.oTvGenres.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oTvGenres.ImageList = this.oImgListFldrs;
			this.oTvGenres.Location = new System.Drawing.Point(0, 28);
			this.oTvGenres.Name = "oTvGenres";
			this.oTvGenres.ShowLines = false;
			this.oTvGenres.Size = new System.Drawing.Size(318, 556);
			this.oTvGenres.TabIndex = 6;
			this.toolTip1.SetToolTip(this.oTvGenres, "Using this TreeView you can view your media library using the classifications shown.\nY" +
				"ou may also add items to the Media Player using a right click");
			this.oTvGenres.Visible = false;
			this.oTvGenres.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.oTvGenres_AfterSelect);
			this.oTvGenres.MouseDown += new System.Windows.Forms.MouseEventHandler(this.oTvGenres_MouseDown);
			// 
			// oCtxtMenuGT
			// 
			this.oCtxtMenuGT.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.oMnuAddToTrackListFromGT});
			// 
			// oMnuAddToTrackListFromGT
			// 
			this.oMnuAddToTrackListFromGT.Index = 0;
			this.oMnuIcons1.SetMenuIcons(this.oMnuAddToTrackListFromGT, "5");
			this.oMnuAddToTrackListFromGT.OwnerDraw = true;
			this.oMnuAddToTrackListFromGT.Text = "Add Selected Folder To Track List";
			this.oMnuAddToTrackListFromGT.Click += new System.EventHandler(this.oMnuAddToTrackListFromGT_Click);
			// 
			// oImgListFldrs
			// 
			this.oImgListFldrs.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.oImgListFldrs.ImageSize = new System.Drawing.Size(20, 20);
			this.oImgListFldrs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("oImgListFldrs.ImageStream")));
			this.oImgListFldrs.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// otvFolders
			// 
			this.otvFolders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.otvFolders.ImageList = this.oImgListFldrs;
			this.otvFolders.Location = new System.Drawing.Point(0, 28);
			this.otvFolders.Name = "otvFolders";
			this.otvFolders.Size = new System.Drawing.Size(318, 556);
			this.otvFolders.TabIndex = 5;
			this.toolTip1.SetToolTip(this.otvFolders, "Using this TreeView you can view your media library using the source folders show" +
				"n.\nYou may also add items to the Media Player using a right click, and remove f" +
				"olders should you choose to.");
			this.otvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.otvFolders_AfterSelect);
			this.otvFolders.Scan += new SYVILIA.MediaLibrary.FolderTree.ScanningFolderhandler(this.otvFolders_Scan);
			this.otvFolders.MouseDown += new System.Windows.Forms.MouseEventHandler(this.otvFolders_MouseDown);
			// 
			// oPnlLeftTop
			// 
			this.oPnlLeftTop.Controls.Add(this.oBtnFolders);
			this.oPnlLeftTop.Controls.Add(this.oBtnGenres);
			this.oPnlLeftTop.Controls.Add(this.oBtnCancel);
			this.oPnlLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.oPnlLeftTop.Location = new System.Drawing.Point(0, 0);
			this.oPnlLeftTop.Name = "oPnlLeftTop";
			this.oPnlLeftTop.Size = new System.Drawing.Size(318, 28);
			this.oPnlLeftTop.TabIndex = 3;
			// 
			// oBtnFolders
			// 
			this.oBtnFolders.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnFolders.ForeColor = System.Drawing.Color.Black;
			this.oBtnFolders.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.oBtnFolders.ImageIndex = 0;
			this.oBtnFolders.ImageList = this.oImgList16;
			this.oBtnFolders.Location = new System.Drawing.Point(9, 3);
			this.oBtnFolders.Name = "oBtnFolders";
			this.oBtnFolders.Size = new System.Drawing.Size(70, 22);
			this.oBtnFolders.TabIndex = 2;
			this.oBtnFolders.Text = "Folders";
			this.oBtnFolders.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.oBtnFolders, "Click here to manage your database logged directories");
			this.oBtnFolders.Click += new System.EventHandler(this.oBtnFolders_Click);
			// 
			// oImgList16
			// 
			this.oImgList16.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.oImgList16.ImageSize = new System.Drawing.Size(16, 16);
			this.oImgList16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("oImgList16.ImageStream")));
			this.oImgList16.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// oBtnGenres
			// 
			this.oBtnGenres.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnGenres.ForeColor = System.Drawing.Color.Black;
			this.oBtnGenres.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.oBtnGenres.ImageIndex = 1;
			this.oBtnGenres.ImageList = this.oImgList16;
			this.oBtnGenres.Location = new System.Drawing.Point(83, 3);
			this.oBtnGenres.Name = "oBtnGenres";
			this.oBtnGenres.Size = new System.Drawing.Size(84, 22);
			this.oBtnGenres.TabIndex = 3;
			this.oBtnGenres.Text = "Organiser";
			this.oBtnGenres.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.oBtnGenres, "Click here to view your media using a classified view");
			this.oBtnGenres.Click += new System.EventHandler(this.oBtnGenres_Click);
			// 
			// oBtnCancel
			// 
			this.oBtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnCancel.ForeColor = System.Drawing.Color.Red;
			this.oBtnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.oBtnCancel.ImageIndex = 4;
			this.oBtnCancel.ImageList = this.oImgList16;
			this.oBtnCancel.Location = new System.Drawing.Point(218, 3);
			this.oBtnCancel.Name = "oBtnCancel";
			this.oBtnCancel.Size = new System.Drawing.Size(96, 22);
			this.oBtnCancel.TabIndex = 5;
			this.oBtnCancel.Text = "Cancel Scan";
			this.oBtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.oBtnCancel, "Cancel the current folder scanning operation");
			this.oBtnCancel.Click += new System.EventHandler(this.oBtnCancel_Click);
			// 
			// oImgLV60
			// 
			this.oImgLV60.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.oImgLV60.ImageSize = new System.Drawing.Size(60, 60);
			this.oImgLV60.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("oImgLV60.ImageStream")));
			this.oImgLV60.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// oSpltV
			// 
			this.oSpltV.BackColor = System.Drawing.SystemColors.Control;
			this.oSpltV.Location = new System.Drawing.Point(318, 0);
			this.oSpltV.Name = "oSpltV";
			this.oSpltV.Size = new System.Drawing.Size(3, 584);
			this.oSpltV.TabIndex = 1;
			this.oSpltV.TabStop = false;
			// 
			// oPnlFill
			// 
			this.oPnlFill.BackColor = System.Drawing.Color.White;
			this.oPnlFill.Controls.Add(this.oPnlDetails);
			this.oPnlFill.Controls.Add(this.oPnlFillBottomSmall);
			this.oPnlFill.Controls.Add(this.oSpltH);
			this.oPnlFill.Controls.Add(this.oPnlFillTop);
			this.oPnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oPnlFill.Location = new System.Drawing.Point(321, 0);
			this.oPnlFill.Name = "oPnlFill";
			this.oPnlFill.Size = new System.Drawing.Size(687, 584);
			this.oPnlFill.TabIndex = 2;
			// 
			// oPnlDetails
			// 
			this.oPnlDetails.Controls.Add(this.oPnlDetailsFill);
			this.oPnlDetails.Controls.Add(this.oPnlDetailsL);
			this.oPnlDetails.Controls.Add(this.oPnlDetails_Top);
			this.oPnlDetails.Controls.Add(this.oPnlDetailsbanner);
			this.oPnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oPnlDetails.Location = new System.Drawing.Point(0, 333);
			this.oPnlDetails.Name = "oPnlDetails";
			this.oPnlDetails.Size = new System.Drawing.Size(687, 218);
			this.oPnlDetails.TabIndex = 3;
			// 
			// oPnlDetailsFill
			// 
			this.oPnlDetailsFill.Controls.Add(this.oLblCommentTXT);
			this.oPnlDetailsFill.Controls.Add(this.oLblYearTXT);
			this.oPnlDetailsFill.Controls.Add(this.oLnkGenreTXT);
			this.oPnlDetailsFill.Controls.Add(this.oLnkArtistTXT);
			this.oPnlDetailsFill.Controls.Add(this.oLnkAlbumTXT);
			this.oPnlDetailsFill.Controls.Add(this.oLblTitleTXT);
			this.oPnlDetailsFill.Controls.Add(this.oLnkLocationTXT);
			this.oPnlDetailsFill.Controls.Add(this.oPnlDetailsFillR);
			this.oPnlDetailsFill.Controls.Add(this.oPnlDetailsFillL);
			this.oPnlDetailsFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oPnlDetailsFill.Location = new System.Drawing.Point(135, 62);
			this.oPnlDetailsFill.Name = "oPnlDetailsFill";
			this.oPnlDetailsFill.Size = new System.Drawing.Size(552, 156);
			this.oPnlDetailsFill.TabIndex = 13;
			// 
			// oLblCommentTXT
			// 
			this.oLblCommentTXT.BackColor = System.Drawing.Color.LightSteelBlue;
			this.oLblCommentTXT.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLblCommentTXT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblCommentTXT.ForeColor = System.Drawing.Color.Blue;
			this.oLblCommentTXT.Location = new System.Drawing.Point(94, 120);
			this.oLblCommentTXT.Name = "oLblCommentTXT";
			this.oLblCommentTXT.Size = new System.Drawing.Size(386, 20);
			this.oLblCommentTXT.TabIndex = 24;
			this.oLblCommentTXT.Text = "Comment";
			this.oLblCommentTXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oLblYearTXT
			// 
			this.oLblYearTXT.BackColor = System.Drawing.Color.WhiteSmoke;
			this.oLblYearTXT.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLblYearTXT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblYearTXT.ForeColor = System.Drawing.Color.Blue;
			this.oLblYearTXT.Location = new System.Drawing.Point(94, 100);
			this.oLblYearTXT.Name = "oLblYearTXT";
			this.oLblYearTXT.Size = new System.Drawing.Size(386, 20);
			this.oLblYearTXT.TabIndex = 23;
			this.oLblYearTXT.Text = "Year";
			this.oLblYearTXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oLnkGenreTXT
			// 
			this.oLnkGenreTXT.BackColor = System.Drawing.Color.LightSteelBlue;
			this.oLnkGenreTXT.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLnkGenreTXT.Location = new System.Drawing.Point(94, 80);
			this.oLnkGenreTXT.Name = "oLnkGenreTXT";
			this.oLnkGenreTXT.Size = new System.Drawing.Size(386, 20);
			this.oLnkGenreTXT.TabIndex = 22;
			this.oLnkGenreTXT.TabStop = true;
			this.oLnkGenreTXT.Text = "linkLabel1";
			this.oLnkGenreTXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.oLnkGenreTXT, "Click here to navigate to the Genre folder for this MP3");
			this.oLnkGenreTXT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.oLnkGenreTXT_LinkClicked);
			// 
			// oLnkArtistTXT
			// 
			this.oLnkArtistTXT.BackColor = System.Drawing.Color.WhiteSmoke;
			this.oLnkArtistTXT.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLnkArtistTXT.Location = new System.Drawing.Point(94, 60);
			this.oLnkArtistTXT.Name = "oLnkArtistTXT";
			this.oLnkArtistTXT.Size = new System.Drawing.Size(386, 20);
			this.oLnkArtistTXT.TabIndex = 18;
			this.oLnkArtistTXT.TabStop = true;
			this.oLnkArtistTXT.Text = "linkLabel1";
			this.oLnkArtistTXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.oLnkArtistTXT, "Click here to navigate to the Artist folder for this MP3");
			this.oLnkArtistTXT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.oLnkArtistTXT_LinkClicked);
			// 
			// oLnkAlbumTXT
			// 
			this.oLnkAlbumTXT.BackColor = System.Drawing.Color.LightSteelBlue;
			this.oLnkAlbumTXT.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLnkAlbumTXT.Location = new System.Drawing.Point(94, 40);
			this.oLnkAlbumTXT.Name = "oLnkAlbumTXT";
			this.oLnkAlbumTXT.Size = new System.Drawing.Size(386, 20);
			this.oLnkAlbumTXT.TabIndex = 17;
			this.oLnkAlbumTXT.TabStop = true;
			this.oLnkAlbumTXT.Text = "linkLabel1";
			this.oLnkAlbumTXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.oLnkAlbumTXT, "Click here to navigate to the Album folder for this MP3");
			this.oLnkAlbumTXT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.oLnkAlbumTXT_LinkClicked);
			// 
			// oLblTitleTXT
			// 
			this.oLblTitleTXT.BackColor = System.Drawing.Color.WhiteSmoke;
			this.oLblTitleTXT.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLblTitleTXT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblTitleTXT.ForeColor = System.Drawing.Color.Blue;
			this.oLblTitleTXT.Location = new System.Drawing.Point(94, 20);
			this.oLblTitleTXT.Name = "oLblTitleTXT";
			this.oLblTitleTXT.Size = new System.Drawing.Size(386, 20);
			this.oLblTitleTXT.TabIndex = 16;
			this.oLblTitleTXT.Text = "Title";
			this.oLblTitleTXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oLnkLocationTXT
			// 
			this.oLnkLocationTXT.BackColor = System.Drawing.Color.LightSteelBlue;
			this.oLnkLocationTXT.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLnkLocationTXT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLnkLocationTXT.Location = new System.Drawing.Point(94, 0);
			this.oLnkLocationTXT.Name = "oLnkLocationTXT";
			this.oLnkLocationTXT.Size = new System.Drawing.Size(386, 20);
			this.oLnkLocationTXT.TabIndex = 15;
			this.oLnkLocationTXT.TabStop = true;
			this.oLnkLocationTXT.Text = "linkLabel1";
			this.oLnkLocationTXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.oLnkLocationTXT, "Click here to navigate to the Location folder for this MP3");
			this.oLnkLocationTXT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.oLnkLocationTXT_LinkClicked);
			// 
			// oPnlDetailsFillR
			// 
			this.oPnlDetailsFillR.Dock = System.Windows.Forms.DockStyle.Right;
			this.oPnlDetailsFillR.Location = new System.Drawing.Point(480, 0);
			this.oPnlDetailsFillR.Name = "oPnlDetailsFillR";
			this.oPnlDetailsFillR.Size = new System.Drawing.Size(72, 156);
			this.oPnlDetailsFillR.TabIndex = 14;
			// 
			// oPnlDetailsFillL
			// 
			this.oPnlDetailsFillL.Controls.Add(this.oLblComment);
			this.oPnlDetailsFillL.Controls.Add(this.oLblYear);
			this.oPnlDetailsFillL.Controls.Add(this.oLblGenre);
			this.oPnlDetailsFillL.Controls.Add(this.oLblArtist);
			this.oPnlDetailsFillL.Controls.Add(this.oLblAlbum);
			this.oPnlDetailsFillL.Controls.Add(this.oLblTitle);
			this.oPnlDetailsFillL.Controls.Add(this.oLblLocation);
			this.oPnlDetailsFillL.Dock = System.Windows.Forms.DockStyle.Left;
			this.oPnlDetailsFillL.Location = new System.Drawing.Point(0, 0);
			this.oPnlDetailsFillL.Name = "oPnlDetailsFillL";
			this.oPnlDetailsFillL.Size = new System.Drawing.Size(94, 156);
			this.oPnlDetailsFillL.TabIndex = 13;
			// 
			// oLblComment
			// 
			this.oLblComment.BackColor = System.Drawing.Color.LightSteelBlue;
			this.oLblComment.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLblComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblComment.Location = new System.Drawing.Point(0, 120);
			this.oLblComment.Name = "oLblComment";
			this.oLblComment.Size = new System.Drawing.Size(94, 20);
			this.oLblComment.TabIndex = 6;
			this.oLblComment.Text = "Comment";
			this.oLblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oLblYear
			// 
			this.oLblYear.BackColor = System.Drawing.Color.WhiteSmoke;
			this.oLblYear.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLblYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblYear.Location = new System.Drawing.Point(0, 100);
			this.oLblYear.Name = "oLblYear";
			this.oLblYear.Size = new System.Drawing.Size(94, 20);
			this.oLblYear.TabIndex = 5;
			this.oLblYear.Text = "Year";
			this.oLblYear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oLblGenre
			// 
			this.oLblGenre.BackColor = System.Drawing.Color.LightSteelBlue;
			this.oLblGenre.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLblGenre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblGenre.Location = new System.Drawing.Point(0, 80);
			this.oLblGenre.Name = "oLblGenre";
			this.oLblGenre.Size = new System.Drawing.Size(94, 20);
			this.oLblGenre.TabIndex = 4;
			this.oLblGenre.Text = "Genre";
			this.oLblGenre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oLblArtist
			// 
			this.oLblArtist.BackColor = System.Drawing.Color.WhiteSmoke;
			this.oLblArtist.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLblArtist.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblArtist.Location = new System.Drawing.Point(0, 60);
			this.oLblArtist.Name = "oLblArtist";
			this.oLblArtist.Size = new System.Drawing.Size(94, 20);
			this.oLblArtist.TabIndex = 3;
			this.oLblArtist.Text = "Artist";
			this.oLblArtist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oLblAlbum
			// 
			this.oLblAlbum.BackColor = System.Drawing.Color.LightSteelBlue;
			this.oLblAlbum.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLblAlbum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblAlbum.Location = new System.Drawing.Point(0, 40);
			this.oLblAlbum.Name = "oLblAlbum";
			this.oLblAlbum.Size = new System.Drawing.Size(94, 20);
			this.oLblAlbum.TabIndex = 2;
			this.oLblAlbum.Text = "Album";
			this.oLblAlbum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oLblTitle
			// 
			this.oLblTitle.BackColor = System.Drawing.Color.WhiteSmoke;
			this.oLblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblTitle.Location = new System.Drawing.Point(0, 20);
			this.oLblTitle.Name = "oLblTitle";
			this.oLblTitle.Size = new System.Drawing.Size(94, 20);
			this.oLblTitle.TabIndex = 1;
			this.oLblTitle.Text = "Title";
			this.oLblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oLblLocation
			// 
			this.oLblLocation.BackColor = System.Drawing.Color.LightSteelBlue;
			this.oLblLocation.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLblLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblLocation.Location = new System.Drawing.Point(0, 0);
			this.oLblLocation.Name = "oLblLocation";
			this.oLblLocation.Size = new System.Drawing.Size(94, 20);
			this.oLblLocation.TabIndex = 0;
			this.oLblLocation.Text = "Location";
			this.oLblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oPnlDetailsL
			// 
			this.oPnlDetailsL.Controls.Add(this.oPnlDetailsLogo);
			this.oPnlDetailsL.Dock = System.Windows.Forms.DockStyle.Left;
			this.oPnlDetailsL.Location = new System.Drawing.Point(0, 62);
			this.oPnlDetailsL.Name = "oPnlDetailsL";
			this.oPnlDetailsL.Size = new System.Drawing.Size(135, 156);
			this.oPnlDetailsL.TabIndex = 12;
			// 
			// oPnlDetailsLogo
			// 
			this.oPnlDetailsLogo.Image = ((System.Drawing.Image)(resources.GetObject("oPnlDetailsLogo.Image")));
			this.oPnlDetailsLogo.Location = new System.Drawing.Point(16, 21);
			this.oPnlDetailsLogo.Name = "oPnlDetailsLogo";
			this.oPnlDetailsLogo.Size = new System.Drawing.Size(100, 100);
			this.oPnlDetailsLogo.TabIndex = 0;
			this.oPnlDetailsLogo.TabStop = false;
			// 
			// oPnlDetails_Top
			// 
			this.oPnlDetails_Top.Controls.Add(this.oPnlDetails_TopTXT);
			this.oPnlDetails_Top.Dock = System.Windows.Forms.DockStyle.Top;
			this.oPnlDetails_Top.Location = new System.Drawing.Point(0, 18);
			this.oPnlDetails_Top.Name = "oPnlDetails_Top";
			this.oPnlDetails_Top.Size = new System.Drawing.Size(687, 44);
			this.oPnlDetails_Top.TabIndex = 11;
			// 
			// oPnlDetails_TopTXT
			// 
			this.oPnlDetails_TopTXT.BackColor = System.Drawing.Color.White;
			this.oPnlDetails_TopTXT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oPnlDetails_TopTXT.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oPnlDetails_TopTXT.ForeColor = System.Drawing.Color.Black;
			this.oPnlDetails_TopTXT.Location = new System.Drawing.Point(0, 0);
			this.oPnlDetails_TopTXT.Name = "oPnlDetails_TopTXT";
			this.oPnlDetails_TopTXT.Size = new System.Drawing.Size(687, 44);
			this.oPnlDetails_TopTXT.TabIndex = 0;
			this.oPnlDetails_TopTXT.Text = "label1";
			this.oPnlDetails_TopTXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// oPnlDetailsbanner
			// 
			this.oPnlDetailsbanner.BackColor = System.Drawing.Color.CornflowerBlue;
			this.oPnlDetailsbanner.Controls.Add(this.oLblDetailsTitle);
			this.oPnlDetailsbanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.oPnlDetailsbanner.Location = new System.Drawing.Point(0, 0);
			this.oPnlDetailsbanner.Name = "oPnlDetailsbanner";
			this.oPnlDetailsbanner.Size = new System.Drawing.Size(687, 18);
			this.oPnlDetailsbanner.TabIndex = 10;
			// 
			// oLblDetailsTitle
			// 
			this.oLblDetailsTitle.BackColor = System.Drawing.Color.Transparent;
			this.oLblDetailsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblDetailsTitle.ForeColor = System.Drawing.Color.White;
			this.oLblDetailsTitle.Location = new System.Drawing.Point(4, -1);
			this.oLblDetailsTitle.Name = "oLblDetailsTitle";
			this.oLblDetailsTitle.Size = new System.Drawing.Size(319, 21);
			this.oLblDetailsTitle.TabIndex = 6;
			this.oLblDetailsTitle.Text = "Details View";
			// 
			// oPnlFillBottomSmall
			// 
			this.oPnlFillBottomSmall.BackColor = System.Drawing.SystemColors.Control;
			this.oPnlFillBottomSmall.Controls.Add(this.oBtnShares);
			this.oPnlFillBottomSmall.Controls.Add(this.oBtnAddFolder);
			this.oPnlFillBottomSmall.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.oPnlFillBottomSmall.Location = new System.Drawing.Point(0, 551);
			this.oPnlFillBottomSmall.Name = "oPnlFillBottomSmall";
			this.oPnlFillBottomSmall.Size = new System.Drawing.Size(687, 33);
			this.oPnlFillBottomSmall.TabIndex = 2;
			// 
			// oBtnShares
			// 
			this.oBtnShares.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnShares.ForeColor = System.Drawing.Color.Black;
			this.oBtnShares.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.oBtnShares.ImageIndex = 2;
			this.oBtnShares.ImageList = this.oImgList16;
			this.oBtnShares.Location = new System.Drawing.Point(7, 6);
			this.oBtnShares.Name = "oBtnShares";
			this.oBtnShares.Size = new System.Drawing.Size(100, 22);
			this.oBtnShares.TabIndex = 6;
			this.oBtnShares.Text = "Share Files...";
			this.oBtnShares.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.oBtnShares, "Click here to add folders to your database logged files");
			this.oBtnShares.Click += new System.EventHandler(this.oBtnShares_Click);
			// 
			// oBtnAddFolder
			// 
			this.oBtnAddFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnAddFolder.ForeColor = System.Drawing.Color.Black;
			this.oBtnAddFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.oBtnAddFolder.ImageIndex = 3;
			this.oBtnAddFolder.ImageList = this.oImgList16;
			this.oBtnAddFolder.Location = new System.Drawing.Point(111, 6);
			this.oBtnAddFolder.Name = "oBtnAddFolder";
			this.oBtnAddFolder.Size = new System.Drawing.Size(88, 22);
			this.oBtnAddFolder.TabIndex = 5;
			this.oBtnAddFolder.Text = "Add Folder";
			this.oBtnAddFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.oBtnAddFolder, "Click here to add a single folder to your database logged files");
			this.oBtnAddFolder.Click += new System.EventHandler(this.oBtnAddFolder_Click);
			// 
			// oSpltH
			// 
			this.oSpltH.BackColor = System.Drawing.SystemColors.Control;
			this.oSpltH.Dock = System.Windows.Forms.DockStyle.Top;
			this.oSpltH.Location = new System.Drawing.Point(0, 330);
			this.oSpltH.Name = "oSpltH";
			this.oSpltH.Size = new System.Drawing.Size(687, 3);
			this.oSpltH.TabIndex = 1;
			this.oSpltH.TabStop = false;
			// 
			// oPnlFillTop
			// 
			this.oPnlFillTop.BackColor = System.Drawing.SystemColors.Control;
			this.oPnlFillTop.Controls.Add(this.oLvTracks);
			this.oPnlFillTop.Controls.Add(this.panel1);
			this.oPnlFillTop.Controls.Add(this.oPnlFillBanner);
			this.oPnlFillTop.Controls.Add(this.oPnlRTT);
			this.oPnlFillTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.oPnlFillTop.Location = new System.Drawing.Point(0, 0);
			this.oPnlFillTop.Name = "oPnlFillTop";
			this.oPnlFillTop.Size = new System.Drawing.Size(687, 330);
			this.oPnlFillTop.TabIndex = 0;
			// 
			// oLvTracks
			// 
			this.oLvTracks.AllowColumnReorder = true;
			this.oLvTracks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3,
																						this.columnHeader4});
			this.oLvTracks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oLvTracks.FullRowSelect = true;
			this.oLvTracks.LargeImageList = this.oImgLV98;
			this.oLvTracks.Location = new System.Drawing.Point(0, 130);
			this.oLvTracks.MultiSelect = false;
			this.oLvTracks.Name = "oLvTracks";
			this.oLvTracks.Size = new System.Drawing.Size(687, 200);
			this.oLvTracks.SmallImageList = this.oImgLV16;
			this.oLvTracks.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.oLvTracks.TabIndex = 9;
			this.toolTip1.SetToolTip(this.oLvTracks, "Currently selected track view");
			this.oLvTracks.View = System.Windows.Forms.View.Details;
			this.oLvTracks.SelectedIndexChanged += new System.EventHandler(this.oLvTracks_SelectedIndexChanged);
			this.oLvTracks.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.oLvTracks_ColumnClick);
			// 
			// oImgLV98
			// 
			this.oImgLV98.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.oImgLV98.ImageSize = new System.Drawing.Size(98, 98);
			this.oImgLV98.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("oImgLV98.ImageStream")));
			this.oImgLV98.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// oImgLV16
			// 
			this.oImgLV16.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.oImgLV16.ImageSize = new System.Drawing.Size(17, 18);
			this.oImgLV16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("oImgLV16.ImageStream")));
			this.oImgLV16.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.oBtnShowDetails);
			this.panel1.Controls.Add(this.oBtnDetails);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 103);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(687, 27);
			this.panel1.TabIndex = 10;
			// 
			// oBtnShowDetails
			// 
			this.oBtnShowDetails.BackColor = System.Drawing.SystemColors.Control;
			this.oBtnShowDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnShowDetails.ForeColor = System.Drawing.Color.Black;
			this.oBtnShowDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.oBtnShowDetails.ImageIndex = 11;
			this.oBtnShowDetails.ImageList = this.oImgList16;
			this.oBtnShowDetails.Location = new System.Drawing.Point(116, 2);
			this.oBtnShowDetails.Name = "oBtnShowDetails";
			this.oBtnShowDetails.Size = new System.Drawing.Size(112, 24);
			this.oBtnShowDetails.TabIndex = 6;
			this.oBtnShowDetails.Text = "Show Details";
			this.toolTip1.SetToolTip(this.oBtnShowDetails, "Show the details for a selected track");
			this.oBtnShowDetails.Click += new System.EventHandler(this.oBtnShowDetails_Click);
			// 
			// oBtnDetails
			// 
			this.oBtnDetails.BackColor = System.Drawing.SystemColors.Control;
			this.oBtnDetails.ContextMenu = this.oCtxtDetails;
			this.oBtnDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnDetails.ForeColor = System.Drawing.Color.Black;
			this.oBtnDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.oBtnDetails.ImageIndex = 7;
			this.oBtnDetails.ImageList = this.oImgList16;
			this.oBtnDetails.Location = new System.Drawing.Point(0, 2);
			this.oBtnDetails.Name = "oBtnDetails";
			this.oBtnDetails.Size = new System.Drawing.Size(112, 24);
			this.oBtnDetails.TabIndex = 12;
			this.oBtnDetails.Text = "Detail View";
			this.oBtnDetails.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.oBtnDetails, "Change the view of the currently shown tracks");
			this.oBtnDetails.Click += new System.EventHandler(this.oBtnDetails_Click);
			// 
			// oCtxtDetails
			// 
			this.oCtxtDetails.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.oMnuDetails,
																						 this.oMnuList,
																						 this.oMnuIcon,
																						 this.oMnuThumb});
			// 
			// oMnuDetails
			// 
			this.oMnuDetails.Index = 0;
			this.oMnuIcons1.SetMenuIcons(this.oMnuDetails, "7");
			this.oMnuDetails.OwnerDraw = true;
			this.oMnuDetails.Text = "Detail View";
			this.oMnuDetails.Click += new System.EventHandler(this.oMnuDetails_Click);
			// 
			// oMnuList
			// 
			this.oMnuList.Index = 1;
			this.oMnuIcons1.SetMenuIcons(this.oMnuList, "8");
			this.oMnuList.OwnerDraw = true;
			this.oMnuList.Text = "List View";
			this.oMnuList.Click += new System.EventHandler(this.oMnuList_Click);
			// 
			// oMnuIcon
			// 
			this.oMnuIcon.Index = 2;
			this.oMnuIcons1.SetMenuIcons(this.oMnuIcon, "9");
			this.oMnuIcon.OwnerDraw = true;
			this.oMnuIcon.Text = "Icon View";
			this.oMnuIcon.Click += new System.EventHandler(this.oMnuIcon_Click);
			// 
			// oMnuThumb
			// 
			this.oMnuThumb.Index = 3;
			this.oMnuIcons1.SetMenuIcons(this.oMnuThumb, "10");
			this.oMnuThumb.OwnerDraw = true;
			this.oMnuThumb.Text = "Thumbnail View";
			this.oMnuThumb.Click += new System.EventHandler(this.oMnuThumb_Click);
			// 
			// oPnlFillBanner
			// 
			this.oPnlFillBanner.BackColor = System.Drawing.Color.CornflowerBlue;
			this.oPnlFillBanner.Controls.Add(this.oPicShareLarge);
			this.oPnlFillBanner.Controls.Add(this.oPnlFillBannerTitle1);
			this.oPnlFillBanner.Controls.Add(this.oPnlFillBannerTitle2);
			this.oPnlFillBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.oPnlFillBanner.Location = new System.Drawing.Point(0, 50);
			this.oPnlFillBanner.Name = "oPnlFillBanner";
			this.oPnlFillBanner.Size = new System.Drawing.Size(687, 53);
			this.oPnlFillBanner.TabIndex = 9;
			// 
			// oPicShareLarge
			// 
			this.oPicShareLarge.Image = ((System.Drawing.Image)(resources.GetObject("oPicShareLarge.Image")));
			this.oPicShareLarge.Location = new System.Drawing.Point(6, 1);
			this.oPicShareLarge.Name = "oPicShareLarge";
			this.oPicShareLarge.Size = new System.Drawing.Size(48, 48);
			this.oPicShareLarge.TabIndex = 9;
			this.oPicShareLarge.TabStop = false;
			// 
			// oPnlFillBannerTitle1
			// 
			this.oPnlFillBannerTitle1.BackColor = System.Drawing.Color.Transparent;
			this.oPnlFillBannerTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oPnlFillBannerTitle1.ForeColor = System.Drawing.Color.White;
			this.oPnlFillBannerTitle1.Location = new System.Drawing.Point(61, 4);
			this.oPnlFillBannerTitle1.Name = "oPnlFillBannerTitle1";
			this.oPnlFillBannerTitle1.Size = new System.Drawing.Size(319, 21);
			this.oPnlFillBannerTitle1.TabIndex = 6;
			this.oPnlFillBannerTitle1.Text = "Welcome To Your Media Library !";
			// 
			// oPnlFillBannerTitle2
			// 
			this.oPnlFillBannerTitle2.BackColor = System.Drawing.Color.Transparent;
			this.oPnlFillBannerTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oPnlFillBannerTitle2.ForeColor = System.Drawing.Color.White;
			this.oPnlFillBannerTitle2.Location = new System.Drawing.Point(64, 27);
			this.oPnlFillBannerTitle2.Name = "oPnlFillBannerTitle2";
			this.oPnlFillBannerTitle2.Size = new System.Drawing.Size(319, 14);
			this.oPnlFillBannerTitle2.TabIndex = 10;
			this.oPnlFillBannerTitle2.Text = "Feel free to explore the Media Library";
			// 
			// oPnlRTT
			// 
			this.oPnlRTT.Controls.Add(this.oLblScan);
			this.oPnlRTT.Controls.Add(this.oPicShareSmall);
			this.oPnlRTT.Dock = System.Windows.Forms.DockStyle.Top;
			this.oPnlRTT.Location = new System.Drawing.Point(0, 0);
			this.oPnlRTT.Name = "oPnlRTT";
			this.oPnlRTT.Size = new System.Drawing.Size(687, 50);
			this.oPnlRTT.TabIndex = 6;
			// 
			// oLblScan
			// 
			this.oLblScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oLblScan.Location = new System.Drawing.Point(26, 8);
			this.oLblScan.Name = "oLblScan";
			this.oLblScan.Size = new System.Drawing.Size(653, 41);
			this.oLblScan.TabIndex = 5;
			this.oLblScan.Text = "label1";
			// 
			// oPicShareSmall
			// 
			this.oPicShareSmall.Image = ((System.Drawing.Image)(resources.GetObject("oPicShareSmall.Image")));
			this.oPicShareSmall.Location = new System.Drawing.Point(5, 7);
			this.oPicShareSmall.Name = "oPicShareSmall";
			this.oPicShareSmall.Size = new System.Drawing.Size(16, 16);
			this.oPicShareSmall.TabIndex = 7;
			this.oPicShareSmall.TabStop = false;
			// 
			// oMnuIcons1
			// 
			this.oMnuIcons1.ImageList = this.oImgList16;
			// 
			// oMnuAddToTrackListFromFT
			// 
			this.oMnuAddToTrackListFromFT.Index = 0;
			this.oMnuIcons1.SetMenuIcons(this.oMnuAddToTrackListFromFT, "5");
			this.oMnuAddToTrackListFromFT.OwnerDraw = true;
			this.oMnuAddToTrackListFromFT.Text = "Add Selected Folder To Track List";
			this.oMnuAddToTrackListFromFT.Click += new System.EventHandler(this.oMnuAddToTrackList_Click);
			// 
			// oMnuDeleteFolder
			// 
			this.oMnuDeleteFolder.Index = 1;
			this.oMnuIcons1.SetMenuIcons(this.oMnuDeleteFolder, "6");
			this.oMnuDeleteFolder.OwnerDraw = true;
			this.oMnuDeleteFolder.Text = "Delete Selected Folder";
			this.oMnuDeleteFolder.Click += new System.EventHandler(this.oMnuDeleteFolder_Click);
			// 
			// oCtxtMenuFT
			// 
			this.oCtxtMenuFT.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.oMnuAddToTrackListFromFT,
																						this.oMnuDeleteFolder});
			// 
			// uctMediaLibrary
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.oPnlFill);
			this.Controls.Add(this.oSpltV);
			this.Controls.Add(this.oPnlLeft);
			this.Name = "uctMediaLibrary";
			this.Size = new System.Drawing.Size(1008, 584);
			this.Load += new System.EventHandler(this.uctMediaLibrary_Load);
			this.Resize += new System.EventHandler(this.uctMediaLibrary_Resize);
			this.oPnlLeft.ResumeLayout(false);
			this.oPnlLeftTop.ResumeLayout(false);
			this.oPnlFill.ResumeLayout(false);
			this.oPnlDetails.ResumeLayout(false);
			this.oPnlDetailsFill.ResumeLayout(false);
			this.oPnlDetailsFillL.ResumeLayout(false);
			this.oPnlDetailsL.ResumeLayout(false);
			this.oPnlDetails_Top.ResumeLayout(false);
			this.oPnlDetailsbanner.ResumeLayout(false);
			this.oPnlFillBottomSmall.ResumeLayout(false);
			this.oPnlFillTop.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.oPnlFillBanner.ResumeLayout(false);
			this.oPnlRTT.ResumeLayout(false);
			this.ResumeLayout(false);

			}
		
		#endregion

		#region Event Handling
		/// <summary>
		/// Stops the folder tree's scan and restores the controls that otvFolders_Scan disabled;
		/// the message tells the user that only folders scanned so far are available.
		/// </summary>
		private void oBtnCancel_Click(object sender, System.EventArgs e)
			{
			otvFolders.CancelFolderScanning(false);
			
			oBtnCancel.Visible=false;
			oBtnShares.Enabled=true;
			oBtnAddFolder.Enabled=true;
			oBtnFolders.Enabled=true;
			oBtnGenres.Enabled=true;
			otvFolders.Enabled=true;
			
			oLblScan.Text="You have cancelled the folder scanning operation, \nSo only those folders that were scanned up until you cancelled are now available";
			}
		
		private void oBtnAddFolder_Click(object sender, System.EventArgs e)
			{
			try
				{
				System.Windows.Forms.DialogResult res=oFolderDialog1.ShowDialog(this);
				if (res==System.Windows.Forms.DialogResult.OK && !oFolderDialog1.SelectedPath.Equals(String.Empty))
					{
					// Two checks follow: paths starting with a backslash (UNC network paths) are
					// refused, then the root, e.g. "D:\" trimmed to "D:", must be one of the local
					// disk names in localDrives.
					DirectoryInfo di=new DirectoryInfo (oFolderDialog1.SelectedPath);
						//Check locations
					if (di.FullName.StartsWith(@"\"))
						{
						MessageBox.Show("The folder "+ di.FullName +"\ncan not be used by the Media Library\r\n\r\n" +
							"Only local directories may be used",
							"Invalid Folder",
							MessageBoxButtons.OK,
							MessageBoxIcon.Stop);
						return;
						}
						//Check the root of the folder path is a local drive,
						//like "?:" where "?" is a local drive
					if (!localDrives.Contains(di.Root.FullName.TrimEnd('\\')))
						{
						MessageBox.Show("The folder "+ di.FullName +"\ncan not be used by the Media Library\r\n\r\n" +
							"Only local directories may be used",
							"Invalid Folder",
							MessageBoxButtons.OK,
							MessageBoxIcon.Stop);
						return;
						}
					
					//Scan the folder just added
					double Mb=(DirectorySize(di)/(Math.Pow(1024,2)));
					// The size is bytes divided by 1024², so 1,610,612,736 bytes shows as "1,536
					// MB "; the custom format rounds to whole megabytes and prints no digits for a
					// value under 0.5.
					DialogResult msgRes=MessageBox.Show(
						"You are about to scan "+ Mb.ToString("###,###,###,### MB ") +"of disk space, " +
						"this may take some time, are you sure you wish to proceed", 
						"CONFIRMATION Required",
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question);
					if(msgRes==DialogResult.Yes)
						{
						// Only after confirmation is the path appended; setTreeTopLevelFolders
						// passes the whole list to the tree, not just the new folder.
						TopLevelFolders.Add(oFolderDialog1.SelectedPath);
						setTreeTopLevelFolders();
						foldersJustAdded=true;
						}
					}
				}
			catch (Exception /*exc*/)
				{
				// Any exception in the dialog, the checks or the sizing ends the add without
				// changing the folder list.
				MessageBox.Show("File handle error","oBtnAddFolder_Click",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		
		/// <summary>
		/// Sums file lengths recursively, in bytes. An exception at any level, such as an
		/// unreadable folder, shows a message and makes that level return 0, dropping what was
		/// counted there and below it, while sibling folders keep their totals.
		/// </summary>
		private static long DirectorySize(DirectoryInfo dirInfo)
			{
			try
				{
				long size = 0; 

				// Add file sizes.
				FileInfo[] fis = dirInfo.GetFiles();
				foreach (FileInfo fi in fis) 
					{
					size += fi.Length;
					}

				// Add subdirectory sizes.
				DirectoryInfo[] dis = dirInfo.GetDirectories();
				foreach (DirectoryInfo di in dis) 
					{
					size += DirectorySize(di);
					}
				return size;
				}
			catch (Exception /*exc*/)
				{
				MessageBox.Show("File handle error","DirectorySize",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				return 0;
				}
			}
		#endregion
		
		/// <summary>
		/// Clears the highlight a location link left on a folder node; setting SelectedNode from
		/// code also raises this event.
		/// </summary>
		private void otvFolders_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
			{
			if (tvnFolderSelect!=null)
				tvnFolderSelect.BackColor=Color.White;
			
			newFolderNodeSelected();
			}
		
		/// <summary>
		/// The menu opens only on a right click while the selected node is an MP3TreeNode, which
		/// the delete and add handlers rely on for their casts; the click does not move the
		/// selection.
		/// </summary>
		private void otvFolders_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
			if (e.Button==MouseButtons.Right && otvFolders.SelectedNode is MP3TreeNode )
				oCtxtMenuFT.Show(otvFolders,new Point(e.X,e.Y));
			}

		/// <summary>
		/// Hides the details panel, takes the node off the tree, then removes database entries for
		/// the node and, through removeLoggedFolder, for each MP3TreeNode below it, whose children
		/// stay attached after Remove; the static list loses only an entry equal to the node's
		/// text.
		/// </summary>
		private void oMnuDeleteFolder_Click(object sender, System.EventArgs e)
			{
			displayDetailPanel(false);
			
			TreeNode deletedNode=otvFolders.SelectedNode;
			otvFolders.SelectedNode.Remove();
			db.RemoveFolder(((MP3TreeNode)deletedNode).FullPath.Trim());
			removeLoggedFolder(deletedNode);
			TopLevelFolders.Remove(deletedNode.Text);
			}

		/// <summary>
		/// Names of local disks such as "C:", appended by getLocalDrives on each Load; static, so
		/// every instance shares it.
		/// </summary>
		public static System.Collections.ArrayList localDrives = new System.Collections.ArrayList();

		/// <summary>
		/// Keeps the top panel at full height minus the bottom button strip, or at half height
		/// while details are shown; a 584-pixel-high control gives 551 or 292.
		/// </summary>
		private void uctMediaLibrary_Resize(object sender, System.EventArgs e)
			{
			if (!ShowDetails)
				oPnlFillTop.Height=this.Height-oPnlFillBottomSmall.Height;
			else
				oPnlFillTop.Height=this.Height/2;
			
			Application.DoEvents();
			}

		/// <summary>
		/// Toggles the details panel for the selected track; only an .mp3 extension, in any letter
		/// case, is accepted.
		/// </summary>
		private void oBtnShowDetails_Click(object sender, System.EventArgs e)
			{
			try
				{
				if (oLvTracks.SelectedItems.Count==0)
					{
					MessageBox.Show("You must have a track selected to view details",
						"Selection ERROR",
						MessageBoxButtons.OK ,
						MessageBoxIcon.Stop  
						);
					return;
					}
				// Column 0 holds the file name, which is enough for the extension check.
				FileInfo details=new FileInfo(oLvTracks.SelectedItems[0].Text);
				if (!details.Extension.ToLower().Equals(".mp3"))
					{
					MessageBox.Show("The details view is for MP3 files only",
						"Incorrect Filetype",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					// A non-MP3 selection hides the panel but leaves ShowDetails unchanged.
					displayDetailPanel(false);
					return;
					}
				
				// The flag flips before the panel call, so a second click on an MP3 hides the
				// panel again.
				ShowDetails=!ShowDetails;
				displayDetailPanel(ShowDetails);
				}
			catch (Exception /*exc*/)
				{
				MessageBox.Show("File handle error","oBtnShowDetails_Click",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				}
			}

		/// <summary>
		/// Showing needs a selected item and a successful setupDetails, otherwise nothing changes;
		/// hiding needs no selection. The heights match the Resize handler so the layout survives a
		/// resize.
		/// </summary>
		private void displayDetailPanel(bool display)
			{
			if (display)
				{
				//show the data stuff for the currently selected track
				if (setupDetails(oLvTracks.SelectedItems[0].Text))
					{
					setMP3Details();
					// show the detail view panel
					oPnlFillTop.Height=this.Height/2;
					oPnlDetails.Visible=true;
					oSpltH.Visible=true;
					}
				}
			else
				{
				oPnlFillTop.Height=this.Height-oPnlFillBottomSmall.Height;
				oPnlDetails.Visible=false;
				oSpltH.Visible=false;
				}
			}

		private void oBtnDetails_Click(object sender, System.EventArgs e)
			{
			// Opens the view menu at the button's left edge, two pixels above its bottom.
			oBtnDetails.ContextMenu.Show(oBtnDetails,new Point(0,oBtnDetails.Height-2));
			}
		
		/// <summary>
		/// Each view handler pairs an image list with a view and gives the button the icon index
		/// its menu item uses (7 to 10 in oImgList16).
		/// </summary>
		private void oMnuDetails_Click(object sender, System.EventArgs e)
			{
			oLvTracks.SmallImageList=oImgLV16;
			setButton(7,(sender as MenuItem).Text);
			oLvTracks.View=View.Details;
			}

		private void oMnuList_Click(object sender, System.EventArgs e)
			{
			// List view shows only the first column, so it is widened from 400 to 415; switching
			// back to Details keeps the new width.
			columnHeader1.Width=415;
			oLvTracks.SmallImageList=oImgLV16;
			setButton(8,(sender as MenuItem).Text);
			oLvTracks.View=View.List;
			oLvTracks.Invalidate();
			oLvTracks.Refresh();
			}

		private void oMnuIcon_Click(object sender, System.EventArgs e)
			{
			// Icon and thumbnail views both use LargeIcon and differ only in the large image list,
			// 60 or 98 pixels square.
			oLvTracks.LargeImageList=oImgLV60;
			setButton(9,(sender as MenuItem).Text);
			oLvTracks.View=View.LargeIcon;
			}

		private void oMnuThumb_Click(object sender, System.EventArgs e)
			{
			oLvTracks.LargeImageList=oImgLV98;
			setButton(10,(sender as MenuItem).Text);
			oLvTracks.View=View.LargeIcon;
			}
		
		/// <summary>
		/// A new comparer per click sorts ascending by the clicked column's text; clicking the same
		/// column again gives the same order, not a reversed one.
		/// </summary>
		private void oLvTracks_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
			{
			// Set the ListViewItemSorter property to a new ListViewItemComparer 
			// object.
			oLvTracks.ListViewItemSorter = new ListViewItemComparer(e.Column);
			// Call the sort method to manually sort.
			oLvTracks.Sort();
			}

		 /// <summary>
		 /// Orders list items by a culture-sensitive string comparison of one sub-item's text.
		 /// </summary>
		 class ListViewItemComparer : IComparer 
			{
			private int col;
			/// <summary>
			/// Defaults to the first column, the file name.
			/// </summary>
			public ListViewItemComparer() 
				{
				col = 0;
				}
			public ListViewItemComparer(int column) 
				{
				col = column;
				}
			/// <summary>
			/// Sizes compare as text, so "1,024 KB" sorts before "900 KB" because '1' comes before
			/// '9'.
			/// </summary>
			public int Compare(object x, object y) 
				{
				return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
				}
			}

		private void oMnuAddToTrackList_Click(object sender, System.EventArgs e)
			{
			// The cast holds because the folder menu only opens over an MP3TreeNode.
			string[] arrFiles=((MP3TreeNode)otvFolders.SelectedNode).PlayableFiles;
			addNodeFiles(arrFiles);
			}

		/// <summary>
		/// MultiSelect is off, so the loop runs at most once; the detail labels are refilled even
		/// while the panel is hidden.
		/// </summary>
		private void oLvTracks_SelectedIndexChanged(object sender, System.EventArgs e)
			{
			ListView.SelectedListViewItemCollection reference=oLvTracks.SelectedItems;
			
			foreach (ListViewItem item in reference)
				{
				setupDetails(item.Text);
				setMP3Details();
				}
			}

		private void oBtnFolders_Click(object sender, System.EventArgs e)
			{
			otvFolders.Visible=true;
			oTvGenres.Visible=false;
			}

		private void oBtnGenres_Click(object sender, System.EventArgs e)
			{
			otvFolders.Visible=false;
			oTvGenres.Visible=true;
			// The genre tree is rebuilt from scratch on every click.
			oTvGenres.Nodes.Clear();
			oTvGenres.InitTree();
			oTvGenres.ExpandAll();
			}

		/// <summary>
		/// Rebuilds the genre tree only if a scan was started since the last rebuild, then searches
		/// below the first root node for a node whose text matches the album, ignoring case and
		/// surrounding spaces.
		/// </summary>
		private void oLnkAlbumTXT_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
			{
				// if we have entered a new dir, we need to regen the genre tree
			if (foldersJustAdded)
				{
				oTvGenres.Nodes.Clear();
				oTvGenres.InitTree();
				oTvGenres.ExpandAll();
				foldersJustAdded=false;
				}
			// The search starts at Nodes[0], so the genre tree must have at least one root node.
			selectLinkGenreTreeNode(oTvGenres.Nodes[0],oLnkAlbumTXT.Text);
			otvFolders.Visible=false;
			oTvGenres.Visible=true;
			}

		/// <summary>
		/// Same flow as the album link, matching on the artist text.
		/// </summary>
		private void oLnkArtistTXT_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
			{
				// if we have entered a new dir, we need to regen the genre tree
			if (foldersJustAdded)
				{
				oTvGenres.Nodes.Clear();
				oTvGenres.InitTree();
				oTvGenres.ExpandAll();
				foldersJustAdded=false;
				}
			selectLinkGenreTreeNode(oTvGenres.Nodes[0],oLnkArtistTXT.Text);
			otvFolders.Visible=false;
			oTvGenres.Visible=true;
			}

		/// <summary>
		/// Same flow as the album link, matching on the genre name shown.
		/// </summary>
		private void oLnkGenreTXT_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
			{
				// if we have entered a new dir, we need to regen the genre tree
			if (foldersJustAdded)
				{
				oTvGenres.Nodes.Clear();
				oTvGenres.InitTree();
				oTvGenres.ExpandAll();
				foldersJustAdded=false;
				}
			selectLinkGenreTreeNode(oTvGenres.Nodes[0],oLnkGenreTXT.Text);
			otvFolders.Visible=false;
			oTvGenres.Visible=true;
			}

		/// <summary>
		/// Mirrors newFolderNodeSelected for classified nodes: the add menu item is enabled only
		/// when the node has playable files, and the list is cleared either way.
		/// </summary>
		private void oTvGenres_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
			{
			if (tvnGenreSelect!=null)
				tvnGenreSelect.BackColor=Color.White;
				
			bool tagged=(oTvGenres.SelectedNode is ClassifiedTreeNode) && 
				((ClassifiedTreeNode)oTvGenres.SelectedNode).hasPlayableFiles();

			oMnuAddToTrackListFromGT.Enabled=tagged;
			if (tagged)
				{
				ClassifiedTreeNode ctn=(ClassifiedTreeNode)oTvGenres.SelectedNode;
				oLvTracks.Items.Clear();
				oLblScan.Text="Exploring "+  ctn.Text;
				showFilesForNode(ctn.PlayableFiles);
				}
			else
				{
				oLvTracks.Items.Clear();
				oLblScan.Text="Exploring "+  oTvGenres.SelectedNode.Text;
				}
			}

		private void oTvGenres_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
			// Opens only while the selected node is a ClassifiedTreeNode, which the add handler's
			// cast relies on.
			if (e.Button==MouseButtons.Right && oTvGenres.SelectedNode is ClassifiedTreeNode )
				oCtxtMenuGT.Show(oTvGenres,new Point(e.X,e.Y));
			}

		private void oMnuAddToTrackListFromGT_Click(object sender, System.EventArgs e)
			{
			string[] arrFiles=((ClassifiedTreeNode)oTvGenres.SelectedNode).PlayableFiles;
			addNodeFiles(arrFiles);
			}

		private void oLnkLocationTXT_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
			{
			// Matching is by exact full path; if no node matches, the current selection is listed
			// again by newFolderNodeSelected.
			selectLinkFolderTreeNode(otvFolders.Nodes[0],oLnkLocationTXT.Text);
			otvFolders.Visible=true;
			oTvGenres.Visible=false;
			newFolderNodeSelected();
			}

		/// <summary>
		/// Empties NewShares first, so only shares present after this dialog closes are summed and
		/// scanned.
		/// </summary>
		private void oBtnShares_Click(object sender, System.EventArgs e)
			{
			try
				{
				// Get the new shares
				NewShares.Clear();
				FrmShares sh=new FrmShares();
				DialogResult res=sh.ShowDialog(this);
				// The form is disposed as soon as ShowDialog returns; only its result is kept.
				sh.Dispose();

				if (res==System.Windows.Forms.DialogResult.OK && 
					NewShares.Count>0)
					{
					// get the size of all new directories
					long lngByteSize=0;
					foreach (string strNewShare in NewShares)
						{
						DirectoryInfo oDirXtra=new DirectoryInfo(strNewShare);
						lngByteSize+=DirectorySize(oDirXtra);
						}
					// Total of all new shares in MB, with the same formatting as the single-folder
					// path.
					double Mb=lngByteSize/(Math.Pow(1024,2));
					DialogResult Msgres=MessageBox.Show(
						"You are about to scan "+ Mb.ToString("###,###,###,### MB ") +"of disk space, " +
						"this may take some time, are you sure you wish to proceed", 
						"CONFIRMATION Required",
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question);
					if(Msgres==DialogResult.Yes)
						{
						// Scan the folders
						TopLevelFolders.AddRange(NewShares);
						setTreeTopLevelFolders();
						foldersJustAdded=true;
						}
					}
				}
			catch (Exception /*exc*/)
				{
				MessageBox.Show("File handle error","oBtnShares_Click",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		
		/// <summary>
		/// Rewrites each path in place as a UNC path to this machine's drive share, then raises
		/// addFiles with the same array. For host HOST, "C:\Music\a.mp3" becomes "C$\Music\a.mp3"
		/// and then "\\HOST\C$\Music\a.mp3"; paths without a colon pass unchanged.
		/// </summary>
		private void addNodeFiles(string[] files)
			{
			try
				{
				// create UNC paths
				for (int i=0;i<files.Length;i++)
					{
					// Only the first colon, the one after the drive letter, is replaced.
					int marker=files[i].IndexOf(":",0);
					if (marker<0)
						continue;	// no drive, no share path
					files[i]=files[i].Substring(0,marker)+ "$" + files[i].Substring(marker+1);
					files[i]=@"\\" + Dns.GetHostName() + @"\" + files[i];
					}
					// The event is raised even for an empty array.
					AddFilesEventArgs e=new AddFilesEventArgs(files);
					OnAddFiles(e);
				}
			catch (Exception /*exc*/)
				{
				MessageBox.Show("File handle error","addNodeFiles",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		
		private void setupTrees()
			{
			otvFolders.InitTree();
			oTvGenres.Nodes.Clear();
			oTvGenres.InitTree();
			}
		
		/// <summary>
		/// Load order: local drives first, needed by the add-folder check, then layout, database
		/// connection, root folders for this host name, and finally the scan.
		/// </summary>
		private void uctMediaLibrary_Load(object sender, System.EventArgs e)
			{
			getLocalDrives();
				//Setup the display
			oPnlFillTop.Height=this.Height-oPnlFillBottomSmall.Height;

			db=new DBAccess();

			// Get the logged folders
			try
				{
				// Each folderName in the Folders table is appended to whatever the static list
				// already holds.
				DataSet dsFolders=db.GetRootFolders(Dns.GetHostName());
				foreach(DataRow dr in dsFolders.Tables["Folders"].Rows)
					TopLevelFolders.Add(dr["folderName"].ToString());
				}
			catch(Exception exc)
				{
				// A database failure is reported with the exception text, and Load goes on to scan
				// whatever folders the list holds.
				MessageBox.Show("Problem with DB access-\n\n   connection: \r\n\r\n            query: \r\n\r\n\r\n"+
					exc.ToString(),
					"Database Access ERROR",
					MessageBoxButtons.OK ,
					MessageBoxIcon.Error  
					);
				}
			setTreeTopLevelFolders();
			// Marks the genre tree for a rebuild on the first link click.
			foldersJustAdded=true;
			} // end of load event
		
		/// <summary>
		/// Queries WMI for every logical disk and keeps the Name, e.g. "C:", of those with
		/// DriveType 3, local disks; entries are appended on each call.
		/// </summary>
		private void getLocalDrives()
			{
			//using system.management
			ManagementObjectSearcher query=new ManagementObjectSearcher ("SELECT * From Win32_LogicalDisk ");
			ManagementObjectCollection queryCollection=query.Get();

			foreach (ManagementObject disk in queryCollection)
				{
                    if (int.Parse(disk["DriveType"].ToString()) == 3)
                        {
						localDrives.Add(disk["Name"].ToString());
						}
				}
			}

		/// <summary>
		/// Disables the view buttons at once; the Scan event re-enables them when scanning ends.
		/// </summary>
		private void setTreeTopLevelFolders()
			{
			otvFolders.ScanFolders(TopLevelFolders);
			oBtnFolders.Enabled=false;
			oBtnGenres.Enabled=false;
			}
		
		/// <summary>
		/// Raised by the folder tree as scanning starts and stops; e.Scanning drives every toggle,
		/// so nothing can be added, switched or browsed mid-scan. The label shows the folder name,
		/// and the tree is expanded once scanning ends.
		/// </summary>
		private void otvFolders_Scan(object sender, ScanningEventArgs e)
			{
			oBtnCancel.Visible=e.Scanning;
			oBtnShares.Enabled=!e.Scanning;
			oBtnAddFolder.Enabled=!e.Scanning;
			oBtnFolders.Enabled=!e.Scanning;
			oBtnGenres.Enabled=!e.Scanning;
			otvFolders.Enabled=!e.Scanning;
			
			oLblScan.Text=e.FolderName;
			if (!e.Scanning)
				otvFolders.ExpandAll();
			}

		/// <summary>
		/// Only MP3TreeNodes with playable files fill the list; any other node just clears it and
		/// shows its text.
		/// </summary>
		private void newFolderNodeSelected()
			{
			bool tagged=(otvFolders.SelectedNode is MP3TreeNode) && 
				((MP3TreeNode)otvFolders.SelectedNode).hasPlayableFiles();

			oMnuAddToTrackListFromFT.Enabled=tagged;
			if (tagged)
				{
				MP3TreeNode mtn=(MP3TreeNode)otvFolders.SelectedNode;
				oLvTracks.Items.Clear();
				oLblScan.Text="Exploring "+  mtn.FullPath;
				showFilesForNode(mtn.PlayableFiles);
				}
			else
				{
				oLvTracks.Items.Clear();
				oLblScan.Text="Exploring "+  otvFolders.SelectedNode.Text;
				}
			}

		/// <summary>
		/// Builds one row per file: name, type name from the map, size in KB and directory.
		/// 4,718,592 bytes gives "4,608 KB", and a file under 512 bytes shows only " KB".
		/// </summary>
		private void showFilesForNode(string [] files)
			{
			try
				{
				foreach (string filepath in files)
					{
					FileInfo fi=new FileInfo(filepath);
					float filesize=(fi.Length)/1024f;
						
					string [] col=new string[4];
					col[0]=fi.Name;
					col[1]=getFileTypeName(fi.Extension);
					col[2]=filesize.ToString("###,###,###")+" KB";
					col[3]=fi.DirectoryName;

					// Image index 0 is used for every row.
					System.Windows.Forms.ListViewItem lvt=new ListViewItem(col,0);
					oLvTracks.Items.Add(lvt);
					}
				}
			catch (Exception /*exc*/)
				{
				// Any failure, such as a missing file or an extension not in the type map, stops
				// the loop, and rows already added stay.
				MessageBox.Show("The files could not be found","showFilesForNode",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				}
			}

		private void setupFileTypesMap()
			{
			// Keys are lower-case extensions with the dot, as FileInfo.Extension gives them after
			// lowering; SortedList.Add throws on a duplicate key.
			fileTypes.Add(".wav","Windows Audio File");
			fileTypes.Add(".snd","Windows Audio File");
			fileTypes.Add(".au" ,"Windows Audio File");
			fileTypes.Add(".aif","Windows Audio File");
			fileTypes.Add(".aifc","Windows Audio File");
			fileTypes.Add(".aiff","Windows Audio File");
			fileTypes.Add(".wma","Windows Audio File");
			fileTypes.Add(".mp3","Windows Audio File");
			fileTypes.Add(".asf","Windows Media File");
			fileTypes.Add(".wm" ,"Windows Media File");
			}

		/// <summary>
		/// An unknown extension gives index -1, and GetByIndex then throws
		/// ArgumentOutOfRangeException, which the caller's catch reports.
		/// </summary>
		private string getFileTypeName(string key)
			{
			int sub=fileTypes.IndexOfKey(key.ToLower());
			return (string)fileTypes.GetByIndex(sub);
			}

		/// <summary>
		/// Walks all descendants depth-first, removing the database entry for each MP3TreeNode;
		/// children of other node types are still visited.
		/// </summary>
		private void removeLoggedFolder(TreeNode n)
			{
			foreach (TreeNode nd in n.Nodes)
				{
				if (nd is MP3TreeNode)
					db.RemoveFolder(((MP3TreeNode)nd).FullPath.Trim());
					
				removeLoggedFolder(nd);
				}    
			}
		
		/// <summary>
		/// Copies tags from workingMP3 into the labels, turning null strings into empty text and
		/// trimming the rest; genre 0 shows nothing, and any other number is named by the folder
		/// tree.
		/// </summary>
		private void setMP3Details()
			{
			try
				{

				// local file details
				oPnlDetails_TopTXT.Text=(workingMP3.fileFileName==null)?String.Empty:workingMP3.fileFileName.Trim();
				oLnkLocationTXT.Text=(workingMP3.filePath==null)?String.Empty:workingMP3.filePath.Trim();

				// id3 details
				oLblTitleTXT.Text=(workingMP3.id3Title==null)?String.Empty:workingMP3.id3Title.Trim();
				oLnkAlbumTXT.Text=(workingMP3.id3Album==null)?String.Empty:workingMP3.id3Album.Trim();
				oLnkArtistTXT.Text=(workingMP3.id3Artist==null)?String.Empty:workingMP3.id3Artist.Trim();

				int gen=workingMP3.id3Genre; // 0 maps to unknown
				oLnkGenreTXT.Text=(gen==0)?String.Empty:otvFolders.getGenreName(gen);

				oLblYearTXT.Text=(workingMP3.id3Year==null)?String.Empty:workingMP3.id3Year.Trim();
				oLblCommentTXT.Text=(workingMP3.id3Comment==null)?String.Empty:workingMP3.id3Comment.Trim();

				// Links are enabled by null checks only, so an empty but non-null album or artist
				// leaves its link clickable.
				oLnkAlbumTXT.Enabled=!(workingMP3.id3Album==null);
				oLnkArtistTXT.Enabled=!(workingMP3.id3Artist==null);
				oLnkGenreTXT.Enabled=!(gen==0);
				}
			catch (Exception /*exc*/)
				{
				MessageBox.Show("File handle error","setMP3Details",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				}
			}

		private void setButton(int imgIdx, string NewCaption)
			{
			oBtnDetails.ImageIndex=imgIdx;
			oBtnDetails.Text=NewCaption;
			// Invalidate followed by Refresh repaints the button at once.
			oBtnDetails.Invalidate();
			oBtnDetails.Refresh();
			}

		/// <summary>
		/// Depth-first search for a node whose text matches. A match returns only from the current
		/// level, so the calling level keeps looping and a later match can take over the selection
		/// and highlight.
		/// </summary>
		private void selectLinkGenreTreeNode(TreeNode tree,string nodetext)
			{
			foreach (TreeNode nd in tree.Nodes)
				{
				if (nd.Text.ToLower().Trim().Equals(nodetext.ToLower().Trim()))
					{
					oTvGenres.SelectedNode=nd;
					oTvGenres.SelectedNode.BackColor=SystemColors.Highlight;
					tvnGenreSelect=nd;
					return;
					}
				else
					{
					selectLinkGenreTreeNode(nd,nodetext);
					}
				}
			}

		/// <summary>
		/// Descends only through MP3TreeNodes and compares FullPath with the link text exactly.
		/// Setting SelectedNode raises AfterSelect, which clears the previous highlight before this
		/// node is highlighted and remembered.
		/// </summary>
		private void selectLinkFolderTreeNode(TreeNode tree,string nodetext)
			{
			foreach (TreeNode nd in tree.Nodes)
				{
				if (nd is MP3TreeNode)
					{
					if (((MP3TreeNode)nd).FullPath.Equals(nodetext))
						{
						otvFolders.SelectedNode=nd;
						otvFolders.SelectedNode.BackColor=SystemColors.Highlight;
						tvnFolderSelect=nd;
						return;
						}
					else
						{
						selectLinkFolderTreeNode(nd,nodetext);
						}
					}
				}
			}
	}
}

/*
 * A fixed dialog for building a list of folder paths. Add appends the path chosen in a folder
 * browser. Remove drops the selected entry. OK copies the list into the static
 * uctMediaLibrary.newShares, and the form then closes with DialogResult.OK. Cancel leaves that
 * field as it was.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SYVILIA.MediaLibrary
{
	/// <summary>
	/// Gathers the folders to share with the Media Library; OK hands them over through uctMediaLibrary.newShares
	/// </summary>
	public class FrmShares : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label oLblShares;
		private System.Windows.Forms.ListBox oLstShares;
		private System.Windows.Forms.Button oBtnAdd;
		private System.Windows.Forms.Button oBtnRemove;
		private System.Windows.Forms.Button oBtnOK;
		private System.Windows.Forms.Button oBtnCancel;
		private System.Windows.Forms.FolderBrowserDialog oFolderDialog1;

		public FrmShares()
			{
			InitializeComponent();
			}

		private void InitializeComponent()
			{
			this.oLblShares = new System.Windows.Forms.Label();
			this.oLstShares = new System.Windows.Forms.ListBox();
			this.oBtnAdd = new System.Windows.Forms.Button();
			this.oBtnRemove = new System.Windows.Forms.Button();
			this.oBtnOK = new System.Windows.Forms.Button();
			this.oBtnCancel = new System.Windows.Forms.Button();
			this.oFolderDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			// 
			// oLblShares
			// 
			this.oLblShares.Location = new System.Drawing.Point(8, 8);
			this.oLblShares.Size = new System.Drawing.Size(300, 16);
			this.oLblShares.Text = "Folders to share with the Media Library:";
			// 
			// oLstShares
			// 
			this.oLstShares.Location = new System.Drawing.Point(8, 28);
			this.oLstShares.Size = new System.Drawing.Size(300, 160);
			// 
			// oBtnAdd
			// 
			this.oBtnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnAdd.Location = new System.Drawing.Point(316, 28);
			this.oBtnAdd.Size = new System.Drawing.Size(80, 22);
			this.oBtnAdd.Text = "Add...";
			this.oBtnAdd.Click += new System.EventHandler(this.oBtnAdd_Click);
			// 
			// oBtnRemove
			// 
			this.oBtnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnRemove.Location = new System.Drawing.Point(316, 56);
			this.oBtnRemove.Size = new System.Drawing.Size(80, 22);
			this.oBtnRemove.Text = "Remove";
			this.oBtnRemove.Click += new System.EventHandler(this.oBtnRemove_Click);
			// 
			// oBtnOK
			// 
			this.oBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.oBtnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnOK.Location = new System.Drawing.Point(228, 198);
			this.oBtnOK.Size = new System.Drawing.Size(80, 22);
			this.oBtnOK.Text = "OK";
			this.oBtnOK.Click += new System.EventHandler(this.oBtnOK_Click);
			// 
			// oBtnCancel
			// 
			this.oBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.oBtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.oBtnCancel.Location = new System.Drawing.Point(316, 198);
			this.oBtnCancel.Size = new System.Drawing.Size(80, 22);
			this.oBtnCancel.Text = "Cancel";
			// 
			// FrmShares
			// 
			this.AcceptButton = this.oBtnOK;
			this.CancelButton = this.oBtnCancel;
			this.ClientSize = new System.Drawing.Size(404, 228);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.oLblShares, this.oLstShares, this.oBtnAdd, this.oBtnRemove, this.oBtnOK, this.oBtnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Share Files";
			}

		private void oBtnAdd_Click(object sender, System.EventArgs e)
			{
			// Contains compares strings exactly, so the same folder spelled with different letter
			// case is listed twice.
			if (oFolderDialog1.ShowDialog(this)==System.Windows.Forms.DialogResult.OK && 
				!oFolderDialog1.SelectedPath.Equals(String.Empty) && !oLstShares.Items.Contains(oFolderDialog1.SelectedPath))
				oLstShares.Items.Add(oFolderDialog1.SelectedPath);
			}

		private void oBtnRemove_Click(object sender, System.EventArgs e)
			{
			if (oLstShares.SelectedItem!=null)
				oLstShares.Items.Remove(oLstShares.SelectedItem);
			}

		private void oBtnOK_Click(object sender, System.EventArgs e)
			{
			// The ArrayList constructor copies the items, so the shared field no longer tracks the
			// list box.
			uctMediaLibrary.newShares=new ArrayList(oLstShares.Items);
			}
	}
}

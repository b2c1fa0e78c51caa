/*
 * Hosts uctMediaLibrary in a shown Form and reaches its private fields and handlers by reflection.
 * After each step it pumps the message loop, so handlers and the scan thread's Invoke calls run on
 * the test thread. Static helpers make folders and tagged MP3s under Root and reset this host's
 * logged top-level folders. That reset must happen before a Library is built, since its Load reads
 * them. WaitForScan and PumpUntil poll with a 20-second limit, and Answer clicks through modal
 * dialogs from a timer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SYVILIA.DatabaseAccess;

// one display, one database: the tests run one at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SYVILIA.MediaLibrary.Tests
{
    // The control in a form, as the media player hosts it, over folders that the tests make on disk
    public class Library : IDisposable
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "MediaLibraryTests");
        public static readonly DBAccess Db = new DBAccess();
        public readonly uctMediaLibrary Control = new uctMediaLibrary();
        readonly Form form = new Form();

        // opens the control, whose Load reads the logged folders and starts their scan
        public Library(bool waitForScan = true)
        {
            // TopFolders is static, so the previous test's folders are dropped before Load fills
            // it.
            uctMediaLibrary.TopFolders.Clear();
            Control.Dock = DockStyle.Fill;
            form.Controls.Add(Control);
            // Showing the form creates the control's handle, which showScanned's Invoke needs.
            form.Show();
            if (waitForScan)
                WaitForScan();
        }

        // these folders become this host's only logged top-level folders
        public static void Log(params string[] topFolders)
        {
            // RemoveFolder deletes by this host's name itself, so every top-level row of this host
            // goes.
            foreach (DataRow row in Db.GetRootFolders(Dns.GetHostName()).Tables["Folders"].Rows)
                Db.RemoveFolder(row["folderName"].ToString());
            foreach (string folder in topFolders)
                Db.AddFolder(Dns.GetHostName(), folder, true);
        }

        public static Library OpenWith(params string[] topFolders)
        {
            Log(topFolders);
            return new Library();
        }

        // a new folder with these files (relative paths); names ending in .mp3 get audio bytes
        public static string Folder(params string[] files)
        {
            // A new GUID-named folder on each call, so tests never share files.
            string folder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in files)
            {
                string path = Path.Combine(folder, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // 300 zero bytes are long enough for MP3 to read a 128-byte tail. That tail does
                // not start with TAG, so the file is untagged.
                File.WriteAllBytes(path, new byte[300]);
            }
            return folder;
        }

        // an MP3 with an ID3v1 tag, or none when title is null
        public static string Mp3(string path, string title = null, string artist = "", string album = "", string year = "", string comment = "", byte genre = 0)
        {
            // The tag follows 300 zero bytes, so it is the file's last 128 bytes: 3 + 30 + 30 + 30
            // + 4 + 30 + 1.
            var bytes = new List<byte>(new byte[300]);
            if (title != null)
            {
                bytes.AddRange(Encoding.ASCII.GetBytes("TAG"));
                foreach (var field in new[] { Tuple.Create(title, 30), Tuple.Create(artist, 30), Tuple.Create(album, 30), Tuple.Create(year, 4), Tuple.Create(comment, 30) })
                    bytes.AddRange(Encoding.ASCII.GetBytes(field.Item1.PadRight(field.Item2, '\0')));
                bytes.Add(genre);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes.ToArray());
            return path;
        }

        public T Get<T>(string field)
        {
            return (T)Field(Control, field);
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public void Call(string method, params object[] args)
        {
            // Pumping after the call lets the events that the handler queued run before the test
            // checks.
            typeof(uctMediaLibrary).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control, args);
            Pump();
        }

        public FolderTree Folders { get { return Get<FolderTree>("otvFolders"); } }
        public GenreTree Organiser { get { return Get<GenreTree>("oTvGenres"); } }
        public ListView Tracks { get { return Get<ListView>("oLvTracks"); } }

        public string[] Listed()
        {
            return Tracks.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray();
        }

        public MP3TreeNode FolderNode(string path)
        {
            // Matches MP3TreeNode.FullPath, the path on disk. The root node is a plain TreeNode
            // and never matches, and null means the folder is not in the tree yet.
            return (MP3TreeNode)Find(Folders.Nodes, n => n is MP3TreeNode && ((MP3TreeNode)n).FullPath == path);
        }

        public static TreeNode Find(TreeNodeCollection nodes, Predicate<TreeNode> match)
        {
            foreach (TreeNode node in nodes)
            {
                // Depth first, a node before its children, so the first match wins.
                TreeNode found = match(node) ? node : Find(node.Nodes, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        public void Select(TreeView tree, TreeNode node)
        {
            tree.SelectedNode = node;
            Pump();
        }

        public void SelectTrack(string name)
        {
            Tracks.Items.Cast<ListViewItem>().Single(i => i.Text == name).Selected = true;
            Pump();
        }

        // the scan is over once the closing Scan event gives the Folders button back
        public void WaitForScan()
        {
            PumpUntil(() => Get<Button>("oBtnFolders").Enabled);
        }

        // answers the modal dialogs that open next, one step each, as a user would
        public static void Answer(params Action<Form>[] steps)
        {
            var left = new Queue<Action<Form>>(steps);
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            Form answered = null;
            timer.Tick += (sender, e) =>
            {
                // The last open form is the newest. Each modal, visible form gets one step, and
                // the same form is never answered twice.
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                if (top == answered || !top.Modal || !top.Visible)
                    return;
                answered = top;
                left.Dequeue()(top);
                // The timer stops after the last step; if fewer dialogs open, it keeps ticking.
                if (left.Count == 0)
                    timer.Dispose();
            };
            timer.Start();
        }

        public static void Click(Form dialog, string text)
        {
            // Ampersands are dropped so that a mnemonic caption such as &OK matches OK.
            dialog.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Pump();
                // Sleeping between pumps gives the scan thread time to work.
                Thread.Sleep(5);
            }
        }

        public static void Pump()
        {
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Disposing the form disposes the control, and FolderTree.Dispose changes scanId so
            // that a running scan stops adding nodes.
            form.Dispose();
        }
    }
}

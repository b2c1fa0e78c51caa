/*
 * Each test drives uctMediaLibrary through Library as a user would. It makes folders and MP3s on
 * disk, logs top-level folders in the database, opens the control and waits for or cancels the
 * background folder scan. Then it clicks buttons and menus and checks the trees, the track list
 * and the details panel. Tests that open a second Library check what the database kept, because
 * each new Library reloads the logged folders. xUnit builds a new JobTests for every test, so the
 * constructor's cleanup runs before each one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SYVILIA.MediaLibrary.Tests
{
    // One test a job of the control, through the control as the media player hosts it
    public class JobTests
    {
        public JobTests()
        {
            // Deletes every folder that an earlier test made under Library.Root, so a scan sees
            // only this test's files.
            if (Directory.Exists(Library.Root))
                Directory.Delete(Library.Root, true);
        }

        [Fact]
        public void LoadShowsTheFoldersLoggedForThisHostAndItsLocalDrives()
        {
            // A top folder with one mp3 and a subfolder, so the check below shows that the scan
            // went past the top level.
            string music = Library.Folder("a.mp3", "Sub/b.mp3");
            using (var lib = Library.OpenWith(music))
            {
                // OpenWith waited for the scan, so TopFolders already holds exactly the one folder
                // that Log wrote.
                Assert.Equal(new[] { music }, uctMediaLibrary.TopFolders.Cast<string>());
                Assert.Equal(music, lib.FolderNode(music).Text);
                Assert.NotNull(lib.FolderNode(Path.Combine(music, "Sub")));
                // the Add Folder check takes a folder whose root is a local drive
                Assert.Contains(new DirectoryInfo(music).Root.FullName.TrimEnd('\\'), uctMediaLibrary.localDrives.Cast<string>());
            }
        }

        [Fact]
        public void AnAddedFolderIsScannedAndLoggedSoTheNextLoadShowsIt()
        {
            string music = Library.Folder("Sub/a.mp3");
            string declined = Library.Folder("b.mp3");
            using (var lib = Library.OpenWith())
            {
                // Share Files... with a folder whose scan is then declined leaves it out
                Library.Answer(shares => { ((ListBox)Library.Field(shares, "oLstShares")).Items.Add(declined); Library.Click(shares, "OK"); },
                    confirmation => Library.Click(confirmation, "No"));
                // PerformClick blocks while the shares dialog and then the confirmation run
                // modally. The Answer queued above fills in the folder and presses OK, then
                // declines the scan with No.
                lib.Get<Button>("oBtnShares").PerformClick();
                Assert.Empty(uctMediaLibrary.TopFolders);

                // what Add Folder does once its dialogs said yes
                uctMediaLibrary.TopFolders.Add(music);
                // Called by reflection and then pumped. The test expects it to scan the newly
                // added top folder, since it next waits for the scan to end and looks for the
                // subfolder node.
                lib.Call("setTreeTopLevelFolders");
                lib.WaitForScan();
                Assert.NotNull(lib.FolderNode(Path.Combine(music, "Sub")));
            }
            // A fresh Library reads the database again. scanFolder logged music as top level
            // because its parent was the plain root node, while the declined folder was never
            // scanned or logged.
            using (var lib = new Library())
            {
                Assert.Equal(music, lib.FolderNode(music).Text);
                Assert.Null(lib.FolderNode(declined));
            }
        }

        [Fact]
        public void CancelScanKeepsWhatWasScannedAndGivesTheButtonsBack()
        {
            // Thirty subfolders keep the scan running long enough for the cancel to land partway.
            string music = Library.Folder(Enumerable.Range(0, 30).Select(i => "Sub" + i + "/a.mp3").ToArray());
            Library.Log(music);
            // Log and then Library(false): the constructor returns without waiting, so the scan is
            // still running.
            using (var lib = new Library(false))
            {
                // Nodes reach the tree only through showScanned's Invoke, which runs when the
                // message loop is pumped.
                Library.PumpUntil(() => lib.FolderNode(music) != null);
                Assert.True(lib.Get<Button>("oBtnCancel").Visible);
                lib.Get<Button>("oBtnCancel").PerformClick();
                // Pumping lets queued Invoke calls run. Those from the cancelled scan see a
                // changed scanId and return without adding a node.
                for (int i = 0; i < 50; i++)
                    Library.Pump();

                Assert.NotNull(lib.FolderNode(music));
                // Fewer than 30 subfolder nodes shows that the scan stopped early, while the nodes
                // already added stay.
                Assert.True(lib.FolderNode(music).Nodes.Count < 30);
                Assert.False(lib.Get<Button>("oBtnCancel").Visible);
                Assert.True(lib.Get<Button>("oBtnFolders").Enabled && lib.Get<Button>("oBtnGenres").Enabled && lib.Get<Button>("oBtnAddFolder").Enabled);
            }
        }

        [Fact]
        public void SelectingAFolderListsExactlyItsPlayableFiles()
        {
            // b.WAV checks that extensions match in any case, since scanFolder lowercases them
            // before the FileTypes lookup. notes.txt is not playable, and c.wma sits only in Sub.
            string music = Library.Folder("a.mp3", "b.WAV", "notes.txt", "Sub/c.wma");
            using (var lib = Library.OpenWith(music))
            {
                lib.Select(lib.Folders, lib.FolderNode(music));
                Assert.Equal(new[] { "a.mp3", "b.WAV" }, lib.Listed());
                ListViewItem wav = lib.Tracks.Items.Cast<ListViewItem>().Single(i => i.Text == "b.WAV");
                Assert.Equal("Windows Audio File", wav.SubItems[1].Text);
                // Column 3 holds the directory that setupDetails combines with the file name to
                // open the track.
                Assert.Equal(music, wav.SubItems[3].Text);

                lib.Select(lib.Folders, lib.FolderNode(Path.Combine(music, "Sub")));
                Assert.Equal(new[] { "c.wma" }, lib.Listed());
            }
        }

        [Fact]
        public void OrganiserClassifiesTheMp3sByGenreArtistAndAlbum()
        {
            string music = Library.Folder();
            // Genre bytes 17 and 8 index Rock and Jazz in MP3's Genres table.
            Library.Mp3(Path.Combine(music, "one.mp3"), "One", "The Band", "First", genre: 17);
            Library.Mp3(Path.Combine(music, "Sub/two.mp3"), "Two", "The Band", "Second", genre: 17);
            Library.Mp3(Path.Combine(music, "Sub/three.mp3"), "Three", "", "", genre: 8);
            // No tag at all, so id3Title is null and classifyFolder files it under a top-level
            // Unknown genre.
            Library.Mp3(Path.Combine(music, "untagged.mp3"));
            // Genre 0 is Blues. Since this file can't be opened while it is locked below, no Blues
            // node may appear.
            string locked = Library.Mp3(Path.Combine(music, "locked.mp3"), "Locked", genre: 0);
            using (var lib = Library.OpenWith(music))
            {
                // a file that another program holds is left out
                using (File.Open(locked, FileMode.Open, FileAccess.Read, FileShare.None))
                    lib.Get<Button>("oBtnGenres").PerformClick();
                Assert.True(lib.Organiser.Visible);
                Assert.Null(Library.Find(lib.Organiser.Nodes, n => n.Text == "Blues"));

                TreeNode rock = lib.Organiser.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Rock");
                // Files from the top folder and from Sub meet under one artist node, because
                // classifyFolder hangs every file under the same Organiser root.
                Assert.Equal(new[] { "First", "Second" }, rock.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                Assert.Equal("The Band", rock.Nodes[0].Text);
                Assert.NotNull(Library.Find(lib.Organiser.Nodes, n => n.Text == "Jazz" && n.Nodes[0].Text == "Unknown" && n.Nodes[0].Nodes[0].Text == "Unknown"));
                Assert.NotNull(Library.Find(lib.Organiser.Nodes, n => n.Text == "Unknown" && n.Parent == lib.Organiser.Nodes[0]));

                // A genre node lists every file below it, because each file is added to its genre,
                // artist and album node alike.
                lib.Select(lib.Organiser, rock);
                Assert.Equal(new[] { "one.mp3", "two.mp3" }, lib.Listed());
                lib.Select(lib.Organiser, rock.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Second"));
                Assert.Equal(new[] { "two.mp3" }, lib.Listed());
            }
        }

        [Fact]
        public void TheViewMenuSwitchesTheTrackViewAndAColumnClickSorts()
        {
            string music = Library.Folder("b.mp3", "a.wav");
            using (var lib = Library.OpenWith(music))
            {
                lib.Select(lib.Folders, lib.FolderNode(music));
                lib.Get<MenuItem>("oMnuList").PerformClick();
                Assert.Equal(View.List, lib.Tracks.View);
                Assert.Equal("List View", lib.Get<Button>("oBtnDetails").Text);
                lib.Get<MenuItem>("oMnuThumb").PerformClick();
                Assert.Equal(View.LargeIcon, lib.Tracks.View);
                lib.Get<MenuItem>("oMnuDetails").PerformClick();
                Assert.Equal(View.Details, lib.Tracks.View);

                // The private ColumnClick handler is called directly. Column 0 sorts by file name,
                // so a.wav comes first.
                lib.Call("oLvTracks_ColumnClick", lib.Tracks, new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "a.wav", "b.mp3" }, lib.Tracks.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void ShowDetailsShowsTheTagOfTheSelectedMp3()
        {
            string music = Library.Folder();
            // The artist's trailing spaces are trimmed by tagField, so the panel shows Artist.
            Library.Mp3(Path.Combine(music, "song.mp3"), "Title", "Artist  ", "Album", "1999", "Comment", 8);
            Library.Mp3(Path.Combine(music, "plain.mp3"));
            using (var lib = Library.OpenWith(music))
            {
                lib.Select(lib.Folders, lib.FolderNode(music));
                lib.SelectTrack("song.mp3");
                lib.Get<Button>("oBtnShowDetails").PerformClick();
                Assert.True(lib.Get<Panel>("oPnlDetails").Visible);
                Assert.Equal(new[] { "song.mp3", music, "Title", "Album", "Artist", "Jazz", "1999", "Comment" }, DetailTexts(lib));

                lib.SelectTrack("plain.mp3");
                // An untagged file still shows its name and folder, which MP3 takes from FileInfo
                // before it checks the tag, and every tag label is empty.
                Assert.Equal(new[] { "plain.mp3", music, "", "", "", "", "", "" }, DetailTexts(lib));
            }
        }

        static string[] DetailTexts(Library lib)
        {
            return new[] { "oPnlDetails_TopTXT", "oLnkLocationTXT", "oLblTitleTXT", "oLnkAlbumTXT", "oLnkArtistTXT", "oLnkGenreTXT", "oLblYearTXT", "oLblCommentTXT" }
                .Select(name => lib.Get<Label>(name).Text).ToArray();
        }

        [Fact]
        public void DetailLinksSelectTheFolderAndTheOrganiserNode()
        {
            string music = Library.Folder();
            Library.Mp3(Path.Combine(music, "Sub/song.mp3"), "Title", "Artist", "Album", genre: 17);
            using (var lib = Library.OpenWith(music))
            {
                string sub = Path.Combine(music, "Sub");
                lib.Select(lib.Folders, lib.FolderNode(sub));
                lib.SelectTrack("song.mp3");
                lib.Select(lib.Folders, lib.Folders.Nodes[0]);

                lib.Call("oLnkLocationTXT_LinkClicked", null, null);
                Assert.Same(lib.FolderNode(sub), lib.Folders.SelectedNode);
                Assert.Equal(new[] { "song.mp3" }, lib.Listed());

                // The track is selected again in the list the link left, so the artist link reads
                // this track's tag.
                lib.SelectTrack("song.mp3");
                lib.Call("oLnkArtistTXT_LinkClicked", null, null);
                Assert.True(lib.Organiser.Visible);
                Assert.Equal("Artist", lib.Organiser.SelectedNode.Text);
                Assert.Equal("Rock", lib.Organiser.SelectedNode.Parent.Text);
            }
        }

        [Fact]
        public void AddSelectedFolderHandsItsFilesToThePlayer()
        {
            string music = Library.Folder("a.mp3", "b.wav", "Sub/c.mp3");
            using (var lib = Library.OpenWith(music))
            {
                string[] handed = null;
                // The control hands its files out through the addFiles event, and this handler
                // keeps e.PlayableFiles for the check.
                lib.Control.addFiles += (sender, e) => handed = e.PlayableFiles;
                lib.Select(lib.Folders, lib.FolderNode(music));
                lib.Get<MenuItem>("oMnuAddToTrackListFromFT").PerformClick();
                // Only the selected folder's own files are handed over, not Sub/c.mp3. Sorting
                // removes any dependence on order.
                Assert.Equal(new[] { "a.mp3", "b.wav" }.Select(f => Path.Combine(music, f)), handed.OrderBy(f => f));
            }
        }

        [Fact]
        public void DeleteSelectedFolderRemovesItForGood()
        {
            string kept = Library.Folder("a.mp3");
            string music = Library.Folder("Sub/b.mp3");
            using (var lib = Library.OpenWith(kept, music))
            {
                lib.Select(lib.Folders, lib.FolderNode(music));
                lib.Get<MenuItem>("oMnuDeleteFolder").PerformClick();
                // The node and the TopFolders entry go at once, and the second Library shows that
                // the database row went too.
                Assert.Null(lib.FolderNode(music));
                Assert.Equal(new[] { kept }, uctMediaLibrary.TopFolders.Cast<string>());
            }
            using (var lib = new Library())
            {
                Assert.NotNull(lib.FolderNode(kept));
                Assert.Null(lib.FolderNode(music));
            }
        }
    }
}

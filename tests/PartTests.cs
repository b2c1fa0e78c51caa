/*
 * Checks the parts the jobs rest on, one at a time. These are MP3's reading of the ID3v1 tag,
 * DBAccess's logging of folders, a menu item's measured size and the shares dialog's handing over
 * of folders. The database test writes straight to this host's rows through Library.Db, so it
 * clears them first and removes what it added.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using SYVILIA.MP3Lib;
using Xunit;

namespace SYVILIA.MediaLibrary.Tests
{
    // The rules that the jobs rest on, in the parts behind the control
    public class PartTests
    {
        [Fact]
        public void Mp3TagFieldsAreCutAtTheirPaddingAndShortOrUntaggedFilesHaveNone()
        {
            string folder = Library.Folder();
            // ID3v1.1: a NUL, then the track number, closes the comment
            MP3 mp3 = new MP3(Library.Mp3(Path.Combine(folder, "a.mp3"), "Title  ", "", "Album", "2001", "Comment\0\u0007", 200));
            Assert.Equal(new[] { "Title", "", "Album", "2001", "Comment" }, new[] { mp3.id3Title, mp3.id3Artist, mp3.id3Album, mp3.id3Year, mp3.id3Comment });
            Assert.Equal("Unknown", MP3.getGenreName(mp3.id3Genre));
            // 79, the last index, still has a name.
            Assert.Equal("Hard Rock", MP3.getGenreName(79));

            string shortFile = Path.Combine(folder, "short.mp3");
            File.WriteAllBytes(shortFile, new byte[10]);
            // A 10-byte file is shorter than a tag and returns before reading, and b.mp3 has 300
            // bytes but no TAG. Either way the fields stay null and the genre stays 0, while the
            // name and folder are set.
            foreach (MP3 untagged in new[] { new MP3(shortFile), new MP3(Library.Mp3(Path.Combine(folder, "b.mp3"))) })
            {
                Assert.Null(untagged.id3Title);
                Assert.Equal(0, untagged.id3Genre);
                Assert.Equal(folder, untagged.filePath);
            }
        }

        [Fact]
        public void AFolderIsLoggedOnceAndStaysTopLevelOnceLoggedSo()
        {
            string host = Dns.GetHostName();
            // Only strings go to the database, so these folders need not exist on disk.
            string top = Path.Combine(Library.Root, "top"), sub = Path.Combine(Library.Root, "top", "sub");
            Library.Log();
            Library.Db.AddFolder(host, sub, false);
            Assert.Empty(RootFolders());

            Library.Db.AddFolder(host, top, true);
            // A folder logged top level stays so: topLevel is ORed on conflict, so true OR false
            // stays true, and the three adds leave one row.
            Library.Db.AddFolder(host, top, false);
            Library.Db.AddFolder(host, top, true);
            Assert.Equal(new[] { top }, RootFolders());

            Library.Db.RemoveFolder(top);
            Assert.Empty(RootFolders());
            // The sub row is not top level, so Log would not clear it; it is removed here.
            Library.Db.RemoveFolder(sub);
        }

        static string[] RootFolders()
        {
            return Library.Db.GetRootFolders(Dns.GetHostName()).Tables["Folders"].Rows.Cast<DataRow>().Select(r => r["folderName"].ToString()).ToArray();
        }

        [Fact]
        public void MenuIconsMeasuresItsItemsToAUsableSize()
        {
            using (var lib = new Library(false))
            using (var g = Graphics.FromImage(new Bitmap(1, 1)))
            {
                MenuItem item = lib.Get<MenuItem>("oMnuThumb");
                var e = new MeasureItemEventArgs(g, 0);
                typeof(MenuItem).GetMethod("OnMeasureItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { e });
                // The test expects room for the text plus a 16-pixel image.
                Assert.True(e.ItemWidth > g.MeasureString(item.Text, SystemInformation.MenuFont).Width + 16);
                Assert.True(e.ItemHeight >= 16);
            }
        }

        [Fact]
        public void TheSharesDialogHandsOverItsFoldersOnOkOnly()
        {
            Assert.Empty(CloseShares("oBtnCancel", "/music/a"));
            Assert.Equal(new[] { "/music/a", "/music/b" }, CloseShares("oBtnOK", "/music/a", "/music/b"));
        }

        // the shares that the dialog hands over, closed with that button
        static object[] CloseShares(string button, params string[] folders)
        {
            // newShares is reset so that only this dialog's folders count.
            uctMediaLibrary.newShares = new ArrayList();
            using (FrmShares sh = new FrmShares())
            {
                sh.Show();
                ((ListBox)Library.Field(sh, "oLstShares")).Items.AddRange(folders);
                ((Button)Library.Field(sh, button)).PerformClick();
            }
            return ((ArrayList)typeof(uctMediaLibrary).GetField("NewShares", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).ToArray();
        }
    }
}

using System;
using System.IO;
using System.Text;

namespace SYVILIA.MP3Lib
{
	/// <summary>
	/// An MP3 file: its name, its folder and its ID3v1 tag (the last 128 bytes of the file, starting "TAG")
	/// </summary>
	public class MP3
	{
		// the ID3v1 genres, by their genre byte
		private static string[] Genres=new string[] {
			"Blues","Classic Rock","Country","Dance","Disco","Funk","Grunge","Hip-Hop","Jazz","Metal",
			"New Age","Oldies","Other","Pop","R&B","Rap","Reggae","Rock","Techno","Industrial",
			"Alternative","Ska","Death Metal","Pranks","Soundtrack","Euro-Techno","Ambient","Trip-Hop","Vocal","Jazz+Funk",
			"Fusion","Trance","Classical","Instrumental","Acid","House","Game","Sound Clip","Gospel","Noise",
			"AlternRock","Bass","Soul","Punk","Space","Meditative","Instrumental Pop","Instrumental Rock","Ethnic","Gothic",
			"Darkwave","Techno-Industrial","Electronic","Pop-Folk","Eurodance","Dream","Southern Rock","Comedy","Cult","Gangsta",
			"Top 40","Christian Rap","Pop/Funk","Jungle","Native American","Cabaret","New Wave","Psychadelic","Rave","Showtunes",
			"Trailer","Lo-Fi","Tribal","Acid Punk","Acid Jazz","Polka","Retro","Musical","Rock & Roll","Hard Rock"};

		// local file details
		public string fileFileName;
		public string filePath;

		// id3 details, null where the file has no tag
		public string id3Title;
		public string id3Artist;
		public string id3Album;
		public string id3Year;
		public string id3Comment;
		public int id3Genre;

		public MP3(string fileName)
			{
			FileInfo fi=new FileInfo(fileName);
			fileFileName=fi.Name;
			filePath=fi.DirectoryName;

			byte[] tag=new byte[128];
			using (FileStream fs=fi.OpenRead())
				{
				if (fs.Length<tag.Length)
					return;
				fs.Seek(-tag.Length,SeekOrigin.End);
				fs.Read(tag,0,tag.Length);
				}
			if (!tagField(tag,0,3).Equals("TAG"))
				return;

			id3Title=tagField(tag,3,30);
			id3Artist=tagField(tag,33,30);
			id3Album=tagField(tag,63,30);
			id3Year=tagField(tag,93,4);
			id3Comment=tagField(tag,97,30);
			id3Genre=tag[127];
			}

		public static string getGenreName(int genre)
			{
			return (genre<Genres.Length)?Genres[genre]:"Unknown";
			}

		// a text field of the tag, cut at its padding (ID3v1.1 keeps a track number behind a NUL in the comment)
		private static string tagField(byte[] tag,int start,int length)
			{
			return Encoding.GetEncoding("iso-8859-1").GetString(tag,start,length).Split('\0')[0].Trim();
			}
	}
}

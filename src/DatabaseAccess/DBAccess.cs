using System;
using System.Configuration;
using System.Data;
using System.Net;
using Npgsql;

namespace SYVILIA.DatabaseAccess
{
	/// <summary>
	/// The logged folders of each host, in the PostgreSQL database that the host program's
	/// connection string "MediaLibrary" names (schema: Folders.sql)
	/// </summary>
	public class DBAccess
	{
		// the top level folders logged for a host, as table "Folders", column "folderName"
		public DataSet GetRootFolders(string hostName)
			{
			using (NpgsqlConnection conn=getConnection())
				{
				NpgsqlDataAdapter da=new NpgsqlDataAdapter("SELECT folderName FROM Folders WHERE hostName=@host AND topLevel",conn);
				da.SelectCommand.Parameters.AddWithValue("host",hostName);
				DataSet ds=new DataSet();
				da.Fill(ds,"Folders");
				return ds;
				}
			}

		// log a scanned folder; a folder logged twice stays one row, top level once it was logged as such
		public void AddFolder(string hostName,string folderName,bool topLevel)
			{
			execute("INSERT INTO Folders (hostName,folderName,topLevel) VALUES (@host,@folder,@top) " +
				"ON CONFLICT (hostName,folderName) DO UPDATE SET topLevel=Folders.topLevel OR EXCLUDED.topLevel",
				hostName,folderName,topLevel);
			}

		// this host's folder leaves the database
		public void RemoveFolder(string folderName)
			{
			execute("DELETE FROM Folders WHERE hostName=@host AND folderName=@folder",Dns.GetHostName(),folderName,false);
			}

		private void execute(string sql,string hostName,string folderName,bool topLevel)
			{
			using (NpgsqlConnection conn=getConnection())
				{
				NpgsqlCommand cmd=new NpgsqlCommand(sql,conn);
				cmd.Parameters.AddWithValue("host",hostName);
				cmd.Parameters.AddWithValue("folder",folderName);
				cmd.Parameters.AddWithValue("top",topLevel);
				cmd.ExecuteNonQuery();
				}
			}

		private NpgsqlConnection getConnection()
			{
			NpgsqlConnection conn=new NpgsqlConnection(ConfigurationManager.ConnectionStrings["MediaLibrary"].ConnectionString);
			conn.Open();
			return conn;
			}
	}
}

// Stand-in for Windows' WMI (System.Management) on hosts that lack it: Mono's own System.Management throws
// NotImplementedException for every query. It answers the one query that the Media Library makes,
// "SELECT * From Win32_LogicalDisk", from this machine's real drives (System.IO.DriveInfo), with the two
// properties read: Name, the drive's root without a trailing backslash, and DriveType, whose numbers are
// DriveInfo's (3: local disk).
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
	public class ManagementObjectSearcher
	{
		private string queryString;

		public ManagementObjectSearcher(string queryString)
			{
			this.queryString=queryString;
			}

		public ManagementObjectCollection Get()
			{
			if (queryString.IndexOf("Win32_LogicalDisk",StringComparison.OrdinalIgnoreCase)<0)
				throw new NotSupportedException("Only Win32_LogicalDisk is answered here: "+queryString);
			ManagementObjectCollection disks=new ManagementObjectCollection();
			foreach (DriveInfo drive in DriveInfo.GetDrives())
				{
				ManagementObject disk=new ManagementObject();
				disk["Name"]=drive.Name.TrimEnd('\\');
				disk["DriveType"]=(int)drive.DriveType;
				disks.Add(disk);
				}
			return disks;
			}
	}

	public class ManagementObjectCollection : List<ManagementObject>
	{
	}

	// a WMI object: its properties by name
	public class ManagementObject : Hashtable
	{
	}
}

/*
 * Reads an assembly identity string from a binary serialized file and splits it into name,
 * version, culture and public key token. Convert rewrites the jobs file under the local
 * application data folder from the older Job layout to the MV6 layout. Convert sets the file path
 * that ConvertMV5toMV6 reads and then overwrites.
 */
#region Using // Generated
using System;
using System.IO;
using System.Xml.Serialization;
#endregion
namespace Cydedor.CLONEdir2
{
	/// <summary>
	/// Summary description for BinaryFormatterFile.
	/// </summary>
	public class BinaryFormatterFile
	{
		public string FullName;
		public string Name;
		public System.Version Version;
		public string Culture;
		public string PublicKeyToken;
		/// <summary>
		/// Set only by Convert, so ConvertMV5toMV6 needs Convert to run first.
		/// </summary>
		private string serFile;

		public BinaryFormatterFile(string filePath)
		{
			using (FileStream serObj = new FileStream(filePath, FileMode.Open))
			{
				using (BinaryReader binReader = new BinaryReader(serObj))
				{
					// ReadString expects a length-prefixed string at this fixed offset of 22
					// bytes.
					binReader.BaseStream.Seek(22, SeekOrigin.Begin);
					this.FullName = binReader.ReadString();
				}
			}
			string[] splitArr=this.FullName.Split(new char[]{',', '='});
			this.Name=splitArr[0];
			this.Version= new Version(splitArr[2]);
			this.Culture=splitArr[4];
			this.PublicKeyToken=splitArr[6];

		}

		public void Convert(Version fromVersion)
		{
			serFile=Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)+@"\Clonedir2\Clonedirjobs.dat";
			// Only minor version 5 is converted; any other version leaves the file unchanged.
			switch(fromVersion.Minor )
				{
				case 5:
						ConvertMV5toMV6();
						break;
				}
		}

		private void ConvertMV5toMV6()
		{
			JobCollection jobs = (JobCollection) Bern.BernSerialize.Serialize.Read(serFile,Bern.BernSerialize.Serialize.FormatterType.BINARY);
			
			MV6.JobCollection jobsv6;
			jobsv6 = new MV6.JobCollection();
			foreach(Job job in jobs.Clondirjobs)
			{
				MV6.Job jobv6 = new MV6.Job();
				jobv6.BackupIntervall = job.BackupIntervall;
				jobv6.BackupRoot = job.BackupDirectory;
				// Every converted job gets sealing enabled and a seal life cycle of 30.
				jobv6.EnableSealing = true;
				jobv6.ExcludePattern = job.ExcludePattern;
				jobv6.GUID = job.JobGUID;
				// The cast keeps the numeric value, so both enums must list their members in the
				// same order.
				jobv6.IntervallType = (MV6.JobIntervallType) job.IntervallType;
				jobv6.IsEnabled = job.AutoMirror;
				jobv6.LastExecutedAt = job.LastExecutedAt;
				jobv6.Name = job.JobName;
				jobv6.RemoveAfterDays = job.RemoveAfterDays;
				jobv6.ScheduledAt = job.ScheduledAt;
				jobv6.SealLifeCycle = 30;
				jobv6.SourceDirectories = job.MirrorDirectories;
				jobsv6.Clondirjobs.Add(jobv6);
			}
			Bern.BernSerialize.Serialize.Write(jobsv6,serFile,Bern.BernSerialize.Serialize.FormatterType.BINARY);
		}
	}
}

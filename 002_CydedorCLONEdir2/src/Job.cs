/*
 * Holds the settings of one job as serializable fields behind plain get/set properties. Clone
 * makes a separate copy by writing the job to a temporary file with binary serialization and
 * reading it back. The job's fields are read by ConvertMV5toMV6 to build MV6 jobs.
 */
#region Using // Generated
using System;
using System.Collections;
using System.Runtime;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
#endregion

namespace Cydedor.CLONEdir2
{
	#region Imports
	#endregion
	#region Class Start
	
	/// <summary>
	/// Loadable and savable job class.
	/// Contains all informations of one job.
	/// </summary>
	[Serializable] 
	public class Job : IDeserializationCallback
	{
		#region Class Level Variables  // Generated
		/// <summary>
		/// Defaults to CopyImmediately, the enum's first member.
		/// </summary>
		private JobIntervallType _intervallType;
		private System.Guid _jobGUID;
		private string _jobName;
		private string _backupDirectory;
		private decimal _backupIntervall;
		private bool _autoMirror;
		private int _removeAfterDays;
		private DateTime _scheduledAt;
		private DateTime _lastExecutedAt;
		/// <summary>
		/// Not carried over by ConvertMV5toMV6.
		/// </summary>
		private bool _absoluteBackupPath;
		
		/// <summary>
		/// Both lists start empty so a new job never returns null from its getters, unless a setter
		/// assigns null.
		/// </summary>
		private System.Collections.ArrayList _mirrorDirectories= new ArrayList();
	
		private ArrayList _excludePattern= new ArrayList();
		#endregion

		#region Constructors/destructors // Generated

		public Job()
		{
			
		}

		/// <summary>
		/// Sets only the name; JobGUID stays Guid.Empty until assigned.
		/// </summary>
		public Job(string jobname)
		{
			this._jobName=jobname;
		}
		#endregion
		#region Public properties// Generated
		
		public JobIntervallType IntervallType
		{
			get 
			{
				return this._intervallType;
			}
			set 
			{
				this._intervallType = value;
			}
		}
		
        public string JobName
		{
			get 
			{
				return this._jobName;
			}
			set 
			{
				this._jobName = value;
			}
		}
		
        /// <summary>
        /// The getter returns the job's own list, so callers that change it change the job.
        /// </summary>
        public System.Collections.ArrayList MirrorDirectories
		{
			get 
			{
				return this._mirrorDirectories;
			}
			set 
			{
				this._mirrorDirectories = value;
			}
		}

		public ArrayList ExcludePattern
		{
			get {return this._excludePattern;}
			set {this._excludePattern = value;}
		}
		
		public string BackupDirectory
		{
			get 
			{
				return this._backupDirectory;
			}
			set 
			{
				this._backupDirectory = value;
			}
		}
		
        public decimal BackupIntervall
		{
			get 
			{
				return this._backupIntervall;
			}
			set 
			{
				this._backupIntervall = value;
			}
		}
		
        public System.Guid JobGUID
		{
			get 
			{
				return this._jobGUID;
			}
			set 
			{
				this._jobGUID = value;
			}
		}
		
		public bool AutoMirror
		{
			get 
			{
				return this._autoMirror;
			}
			set 
			{
				this._autoMirror = value;
			}
		}
		
		public int RemoveAfterDays
		{
			get 
			{
				return this._removeAfterDays;
			}
			set 
			{
				this._removeAfterDays = value;
			}
		}

		public DateTime ScheduledAt
		{
			get 
			{
				return this._scheduledAt;
			}
			set 
			{
				this._scheduledAt = value;
			}
		}

		public DateTime LastExecutedAt
		{
			get 
			{
				return this._lastExecutedAt;
			}
			set 
			{
				this._lastExecutedAt = value;
			}
		}

		public bool AbsoluteBackupPath
		{
			get 
			{
				return this._absoluteBackupPath;
			}
			set 
			{
				this._absoluteBackupPath = value;
			}
		}

		#endregion

		#region Public method // Generated
		/// <summary>
		/// The serialize round trip copies the lists too, so the clone shares no ArrayList with
		/// this job.
		/// </summary>
		public Job Clone()
		{

			// Write via IO and read back into new object.
			Job returnValue=new Job();

			// A bare GUID with no directory places the temporary file in the current working
			// directory.
			string tmpFile=System.Guid.NewGuid().ToString();
			Bern.BernSerialize.Serialize.Write(this, tmpFile,Bern.BernSerialize.Serialize.FormatterType.BINARY);
			returnValue= (Job) Bern.BernSerialize.Serialize.Read(tmpFile,Bern.BernSerialize.Serialize.FormatterType.BINARY);
			// Runs only after Read succeeds; if Write or Read throws, the temporary file is left
			// behind.
			System.IO.File.Delete(tmpFile);

			return returnValue;
		}
		#endregion

		#region IDeserializationCallback for CLONEdirJob data

		/// <summary>
		/// Called once the whole object graph has been deserialized; it does nothing.
		/// </summary>
		public void OnDeserialization(object sender)
		{
		}
		
		#endregion
		
		#region Internal Enumerations // Generated
		// -------------------------------------------------
		/// <summary>
		/// Defines intervall types
		/// </summary>
		public enum JobIntervallType
		{
			/// <summary>
			/// Values are 0, 1 and 2; serialized jobs and the MV6 cast depend on this order.
			/// </summary>
			CopyImmediately,
			CopyDaily,
			CopyAfterMinutes
		}
		#endregion
	}
	#endregion
}

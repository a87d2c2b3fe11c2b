/*
 * Job is a serializable record of one copy job's settings, with no behaviour of its own.
 * JobCollection keeps jobs in an ArrayList and finds them by GUID with a linear scan.
 */
using System;
using System.Collections;

namespace Cydedor.CLONEdir2.MV6
{
    /// <summary>
    /// Item in CLONEdir's Job collection
    /// </summary>
    [Serializable()]
    public class Job
    {
        // Contains all properties, and no methods

        public JobIntervallType IntervallType;
        /// <summary>
        /// This is the key that JobCollection's indexer matches on.
        /// </summary>
        public Guid GUID;
        public string Name;
        public string BackupRoot;
        public decimal BackupIntervall;
        public bool IsEnabled;
        public int RemoveAfterDays;
        public DateTime ScheduledAt;
        public DateTime LastExecutedAt;
        public bool EnableSealing;
        public int SealLifeCycle;

        // Collections
        public ArrayList SourceDirectories = new ArrayList();
        public ArrayList ExcludePattern = new ArrayList();

        // Constructors
        public Job()
        {
        }

        /// <summary>
        /// Only Name is set here; GUID and the other fields keep their type defaults.
        /// </summary>
        public Job(string jobname)
        {
            this.Name = jobname;
        }
        
    }

    /// <summary>
    /// Functional collection of CLONEdir Jobs
    /// </summary>
    [Serializable()]
    public class JobCollection
    {
         /// <summary>
         /// Both indexer paths cast each element to Job, so an element of any other type throws
         /// InvalidCastException.
         /// </summary>
         public ArrayList Clondirjobs;

         public JobCollection()
        {
            this.Clondirjobs = new ArrayList();
        }


         // Indexer by GUID
         public Job this[Guid JobGUID]
         {
             get
             {
                 foreach (Job nextjob in this.Clondirjobs)
                 {
                     if (nextjob.GUID == JobGUID)
                         return nextjob;
                 }
                 // Returned when no job's GUID matches. With duplicate GUIDs, the first match
                 // wins.
                 return null;
             }

             set
             {
                // Every entry with a matching GUID is replaced, and nothing is added if none
                // matches. The GUID of value itself is not checked.
                for (int jobitem = 0; jobitem<this.Clondirjobs.Count; jobitem++)
                {
                    Job temp = (Job)this.Clondirjobs[jobitem];
                    if (temp.GUID == JobGUID)
                        this.Clondirjobs[jobitem] = value;
                }
             }
         }

    }

    public enum JobIntervallType
    {
        CopyImmediately = 0,
        CopyDaily,
        /// <summary>
        /// Takes the implicit value 2.
        /// </summary>
        CopyAfterMinutes
    }


}

/*
 * Holds Job objects in an ArrayList that is serialized with the collection and exposed whole
 * through Clondirjobs; the indexer looks jobs up by JobGUID.
 */
using System;
using System.Collections;
namespace Cydedor.CLONEdir2
{
    [Serializable]
    public class JobCollection
    {
        ArrayList _clondirjobs;

        public JobCollection()
        {
            _clondirjobs = new ArrayList();
        }

        public ArrayList Clondirjobs
        {
            get { return _clondirjobs; }
            set { _clondirjobs = value; }
        }

        public Job this[System.Guid JobGUID]
        {
            get
            {
                // Linear search that returns the first match, or null when no job has this GUID.
                foreach (Job job in _clondirjobs)
                {
                    if (job.JobGUID == JobGUID)
                        return job;
                }
                return null;
            }
            set
            {
                // Replaces every entry with a matching GUID; when nothing matches, nothing is
                // added.
                for (int i = 0; i < _clondirjobs.Count; i++)
                {
                    Job jb = (Job)_clondirjobs[i];
                    if (jb.JobGUID == JobGUID)
                    {
                        _clondirjobs[i] = value;
                    }
                }
            }
        }


    }
}

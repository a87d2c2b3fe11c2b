/*
 * Declares shared types: a delegate for message events, a struct carrying one directory copy's
 * source, destination, backup root, sealing flag and exclude patterns, and a queue state enum.
 */
using System.Collections;
using System.Windows.Forms;

namespace Cydedor.CLONEdir2
{
    public delegate void MessageEventHandler(object sender, MessageEventArgs cde);

    #region Structures and auxiliary classes

    public struct DirectoryCopyArgsStruct
    {
        public string source;
        public string destination;
        public string backupRoot;
        public bool enableSealing;
        public ArrayList excludePattern;
    }

    public enum QueueState
    {
        Processing = 0,
        Waiting = 1,
        /// <summary>
        /// Takes the implicit value 2.
        /// </summary>
        SuspendRequested
    }
    #endregion

}

/*
 * Checks that both directories exist and otherwise reports Identical without looking at their
 * contents.
 */
#region Using // Generated
using System.IO;
using System.Security.Cryptography;
#endregion
namespace Cydedor.CLONEdir2
{
    // --------------------------------------------
    /// <summary>
    /// CLONEdir directory comparer
    /// </summary>
    internal class DirectoryComparer
	{
		#region Internal method
        
        public static CompareResult Compare(string directory1, string directory2)
		{
		
			// directory1 is checked first, so when both are missing the result is
			// Directory1NotFound.
			if(Directory.Exists(directory1)==false)
			{
				return CompareResult.Directory1NotFound;
			}

			if(Directory.Exists(directory2)==false)
			{
				return CompareResult.Directory2NotFound;
			}

			return CompareResult.Identical;
		}
        #endregion

        #region Internal Enumerations // Generated
		// -------------------------------------------------
        /// <summary>
        /// Enumerates possible results of directory comparisons
        /// </summary>
		public enum CompareResult
		{
			Identical,
			Directory1NotFound,
			Directory2NotFound
		}
		#endregion
	}
}

/*
 * Compares two files in three ways: by length and last write time, byte by byte in 20480-byte
 * blocks, or by SHA-1 hash. All three report through CompareResult, and all three check file1
 * before file2, so a missing file1 wins when both are absent.
 */
#region Using // Generated
using System;
using System.IO;
using System.Security.Cryptography;
#endregion
namespace Cydedor.CLONEdir2
{
    // --------------------------------------------
    /// <summary>
    /// CLONEdir file comparer
    /// </summary>
    internal static class FileComparer
	{
		#region Internal method
        
        public static CompareResult Compare(string file1, string file2)
		{
			// FileInfo objects can be built for missing files; their Length is read only after
			// both existence checks pass.
			System.IO.FileInfo fi1=new FileInfo(file1);
			System.IO.FileInfo fi2=new FileInfo(file2);
		
			if(System.IO.File.Exists(file1)==false)
			{
				return CompareResult.File1NotFound;
			}

			if(System.IO.File.Exists(file2)==false)
			{
				return CompareResult.File2NotFound;
			}

			if(fi1.Length!=fi2.Length) return CompareResult.Differ;
			if(fi1.Length==fi2.Length && fi1.LastWriteTime<fi2.LastWriteTime) return CompareResult.NewerSameSize;
			if(fi1.LastWriteTime==fi2.LastWriteTime && fi1.Length==fi2.Length) return CompareResult.Identical;
			return CompareResult.OlderSameSize;
		}

        public static CompareResult CompareBinary(string file1, string file2)
        {
            int file1byte=0;
            int file2byte=0;
			System.IO.FileStream fs1;
			System.IO.FileStream fs2;

			try
			{
				if(System.IO.File.Exists(file1)==false)
				{
					return CompareResult.File1NotFound;
				}

				// Only file1's size is checked: above 50,000,000 bytes the comparison returns
				// Skipped without reading.
				if (new FileInfo(file1).Length > 50000000)// >50mb
				{
					return CompareResult.Skipped;
				}

				try
				{
					fs1 = new FileStream(file1,FileMode.Open,FileAccess.Read);
				}
				catch
				{
					return CompareResult.File1NotFound;
				}

				try
				{
					fs2=new FileStream(file2,FileMode.Open,FileAccess.Read);
				}
				catch
				{
					// Closes the first stream so its handle is not left open when the second open
					// fails.
					fs1.Close();
					return CompareResult.File2NotFound;
				}
			}
			catch
			{
				// Catches failures outside the two opens, such as FileInfo rejecting the path.
				return CompareResult.Error;
			}

            byte[] buf1=new byte[20480];
            byte[] buf2=new byte[20480];
            // Files of different lengths differ, even where the shorter one matches the start.
            bool filesareequal=fs1.Length==fs2.Length;
            try
            {
                do
                {
                    file1byte=fs1.Read(buf1,0,buf1.Length);
                    file2byte=fs2.Read(buf2,0,buf2.Length);
                    for(int i=0;i<buf1 .Length ;i++ )
                    {
                        if(buf1[i] !=buf2[i])
                        {
                            filesareequal=false;
                            break;
                        }
                    }
                    // Stops reading at the first mismatching block.
                    if(filesareequal==false) break;
                } while ( fs1.Position != fs1.Length && fs2.Position != fs2.Length );
            }
            catch(Exception ex)
            {
                // A read error gives Error, not the result of the blocks compared so far.
                System.Console.WriteLine("CompareBinary: " + ex.Message);
                fs1.Close();
                fs2.Close();
                return CompareResult.Error;
            }
            // Both streams are closed on the normal path as well as in the catch block above.
            fs1.Close();
			fs2.Close();
            if(filesareequal==false) return CompareResult.Differ;
            return CompareResult.Identical;

        }

        public static CompareResult SHA1Compare(string file1, string file2)
        {
            if(File.Exists(file1)==false)
			{
				return CompareResult.File1NotFound;
			}

			if(File.Exists(file2)==false)
			{
				return CompareResult.File2NotFound;
			}
            // Each file is read in full by CalculateSHA1, which returns null on any exception.
            string sha1file1 = CalculateSHA1(file1);
            string sha1file2 = CalculateSHA1(file2);
            // A hash that cannot be computed (a file held open by another program) gives Error,
            // so the caller does not take the files for identical.
            if (sha1file1 == null || sha1file2 == null) return CompareResult.Error;
            if (sha1file1 != sha1file2) return CompareResult.Differ;
            return CompareResult.Identical;
        }

        #endregion

		#region Private method

        private static string CalculateSHA1(string file) 
        { 
            try
            {
				
				// FileShare.Read lets other readers open the file while it is hashed; 8192 is the
				// stream buffer size.
				System.IO.FileStream fs = new FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 8192); 

                SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
                try
                {
                    sha1.ComputeHash(fs);
                }
                finally
                {
                    // Closing in finally releases the file even when hashing throws.
                    fs.Close();
                }

                // SHA-1 gives 20 bytes, so the string built below has 40 hex digits.
                byte[] hashBytes = sha1.Hash; 
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach(byte hashByte in hashBytes) 
                {
                    // X2 writes two uppercase hex digits per byte, so 0x0A gives "0A" and 0xAB
                    // gives "AB", and different hashes never give the same string.
                    sb.Append( String.Format("{0:X2}",hashByte)); 
                } 

                return sb.ToString();
            }
            catch (Exception ex)
            {
                // After logging, the method falls through to return null.
                System.Console.WriteLine("CalculateSHA1: " + ex.Message);
            }

            return null; 
        }
		#endregion

        #region Internal Enumerations // Generated
		// -------------------------------------------------
		/// <summary>
        /// Enumerates possible results of file comparisons
		/// </summary>
		public enum CompareResult
		{
			Identical,
			NewerSameSize,
			OlderSameSize,
			Differ,
			/// <summary>
			/// Returned only by CompareBinary, when file1 is larger than 50,000,000 bytes.
			/// </summary>
			Skipped,
			File1NotFound,
			File2NotFound,
			/// <summary>
			/// Returned by CompareBinary and SHA1Compare; Compare never returns it.
			/// </summary>
			Error
		}
		#endregion
	}
}

/*
 * File helpers that log failures through HSDebug instead of throwing. CompressToZip uses the other
 * two to create the target folder and remove any old archive before it writes a new one.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace RALVEREL
{
public static class FileUtils
{

	/// <summary>
	/// Returns null after logging when the folder can't be created; a folder that already exists is
	/// returned without error.
	/// </summary>
	public static DirectoryInfo CreateDirectoryS(string folder_)
	{
		DirectoryInfo di = null;
		try 
		{
			di = Directory.CreateDirectory(folder_);
		}
		catch(Exception e)
		{
			HSDebug.ErrLog("FileUtils", "path:" + folder_ + " ec:" + e.Message);
		}
		return di;
	}
	private static bool DeleteFile(string path_)
	{
		try
		{
			if (!File.Exists(path_))
				return true;

			File.Delete(path_);
		}
		catch (Exception e)
		{
			return HSDebug.ErrLog("FileUtils", "path:" + path_ + " ec:" + e.Message);
		}
		return true;
	}
	/// <summary>
	/// Returns false for a null list or any failure. Entries are named by file name only, with no
	/// folder part, and empty or missing paths are skipped silently.
	/// </summary>
	public static bool CompressToZip(string[] files_, string target_file_)
	{
		try 
		{
			if (files_ == null)
				return false;

			if (CreateDirectoryS(Path.GetDirectoryName(target_file_)) == null)
				return false;

			if (!DeleteFile(target_file_))
				return false;

			using (FileStream target_stream = new FileStream(target_file_, FileMode.Create))
			{
				using (ZipArchive archive = new ZipArchive(target_stream, ZipArchiveMode.Create))
				{
					foreach (var file in files_)
					{
						if (string.IsNullOrEmpty(file) || !File.Exists(file))
							continue;

						var file_name = Path.GetFileName(file);

						using (Stream entry_stream = archive.CreateEntry(file_name).Open())
						{
							using (FileStream file_stream = File.OpenRead(file))
								file_stream.CopyTo(entry_stream);
						}
					}
				}
			}
			return true;
		} 
		catch (Exception e) 
		{
			HSDebug.ErrLog("FileUtils", e.Message);
		}
		return false;
	}
}
}

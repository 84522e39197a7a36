/*
 * Keeps the persistent "avatar" and "club" download folders trimmed, and offers static helpers
 * that write, delete and load files and build image paths for each category. The constructor runs
 * one cleanup pass straight away. ManualUpdate runs another pass each time the DateTimer reports
 * ready, then restarts the timer. A pass first deletes the oldest files above 100 in each folder,
 * then removes older numbered versions from the avatar folder only. The static helpers share no
 * state with the instance.
 */
using System;
using System.IO;
using System.Collections.Generic;

using UnityEngine;
using Cysharp.Threading.Tasks;

using RALVEREL;

namespace RALVEREL
{
public class FileManager : LazySingleton<FileManager>, IManualUpdate, ILifeCycleUnit
{
    private DateTimer _dateTimer;

    /// <summary>
    /// Resolved under the persistent data path; only "avatar" also gets the version cleanup.
    /// </summary>
    private readonly string[] _managedFolderNames = new string[]{ "avatar", "club"};

    public FileManager()
    {
        this._dateTimer = new DateTimer(86400,true,true);
        ManageFolders();
    }

    public void ManualUpdate(float deltaTime)
    {
        if (!this._dateTimer.IsReady())
            return;

        ManageFolders();
        this._dateTimer.SetNow();
    }
    private void ManageFolders()
    {
        for(int i = 0, num = _managedFolderNames.Length; i < num ; i++)
        {
            // Trimming runs first, so the 100-file count includes older avatar versions that the
            // next step deletes.
            ManagerDownloadFolder(GlobalFunction.GetPersistentDataPath(_managedFolderNames[i]), 100);
            if (_managedFolderNames[i].Equals("avatar"))
            {
                ManageAvatarPrevVersion(GlobalFunction.GetPersistentDataPath(_managedFolderNames[i]));
            }
        }
    }


	/// <summary>
	/// Replaces the file with the first bufferSize bytes of buffer and creates its folder if
	/// needed. It returns true on success. For the three caught exception kinds it returns whatever
	/// HSDebug.ErrLog returns, and other exceptions reach the caller.
	/// </summary>
	public static bool WriteFile(string fileFullPath,byte[] buffer, int bufferSize)
	{
		// FileNotFoundException derives from IOException, so it has to be caught before it.
		try
		{
			var dir = Path.GetDirectoryName(fileFullPath);
			if(!Directory.Exists(dir))
				Directory.CreateDirectory(dir);

			if(File.Exists(fileFullPath))
				File.Delete(fileFullPath);

			using (FileStream fs = new FileStream(fileFullPath, FileMode.Create))
			{
				fs.Write(buffer, 0,bufferSize);
				fs.Close();
			}
		}
		catch (UnauthorizedAccessException e)
		{
			return HSDebug.ErrLog("FileIO", $"UnauthorizedAccessException : err:{e.Message}, fileName:{fileFullPath}");
		}
		catch (FileNotFoundException e)
		{
			return HSDebug.ErrLog("FileIO", $"FileNotFoundException : err:{e.Message}, fileName:{fileFullPath}");
		}
		catch (IOException e)
		{
			return HSDebug.ErrLog("FileIO", $"IOException : err:{e.Message}, fileName:{fileFullPath}");
		}
		return true;
	}


	/// <summary>
	/// Same steps as WriteFile, but the write is awaited inside the using block, so the stream is
	/// disposed only after the write finishes.
	/// </summary>
	public static async UniTask<bool> WriteFileAsync(string fileFullPath,byte[] buffer, int bufferSize)
	{
		try
		{
			var dir = Path.GetDirectoryName(fileFullPath);
			if(!Directory.Exists(dir))
				Directory.CreateDirectory(dir);

			if(File.Exists(fileFullPath))
				File.Delete(fileFullPath);

			using (FileStream fs = new FileStream(fileFullPath, FileMode.Create))
			{
				await fs.WriteAsync(buffer, 0,bufferSize);
				fs.Close();
			}
		}
		catch (UnauthorizedAccessException e)
		{
			return HSDebug.ErrLog("FileIO", $"UnauthorizedAccessException : err:{e.Message}, fileName:{fileFullPath}");
		}
		catch (FileNotFoundException e)
		{
			return HSDebug.ErrLog("FileIO", $"FileNotFoundException : err:{e.Message}, fileName:{fileFullPath}");
		}
		catch (IOException e)
		{
			return HSDebug.ErrLog("FileIO", $"IOException : err:{e.Message}, fileName:{fileFullPath}");
		}
		return true;
	}

	/// <summary>
	/// A missing file counts as success.
	/// </summary>
	public static bool DeleteFile(string fileFullPath)
	{
		try
		{
			if(File.Exists(fileFullPath))
				File.Delete(fileFullPath);
		}
		catch (UnauthorizedAccessException e)
		{
			return HSDebug.ErrLog("FileIO", $"UnauthorizedAccessException : err:{e.Message}, fileName:{fileFullPath}");
		}
		catch (FileNotFoundException e)
		{
			return HSDebug.ErrLog("FileIO", $"FileNotFoundException : err:{e.Message}, fileName:{fileFullPath}");
		}
		catch (IOException e)
		{
			return HSDebug.ErrLog("FileIO", $"IOException : err:{e.Message}, fileName:{fileFullPath}");
		}
		return true;
	}
	/// <summary>
	/// Returns null when no file exists. Otherwise it loads the image through NativeGallery,
	/// limited by maxSize, names the texture after its path and wraps the whole texture in a sprite
	/// with a centred pivot.
	/// </summary>
	public static Sprite LoadSprite(string fullPath, int maxSize = 1000, bool generateMipmaps = false)
	{
		if (File.Exists(fullPath))
		{
			Texture2D texture = NativeGallery.LoadImageAtPath(fullPath, maxSize, generateMipmaps, true, false);
			texture.name = fullPath;
			var rect = new Rect(0, 0, texture.width, texture.height);
			return Sprite.Create(texture, rect, new Vector2(0.5f, 0.5f));
		}
		return null;
	}

	/// <summary>
	/// Loads the image as LoadSprite does but returns the bytes produced by SystemManager's
	/// Gallery, or null when the file is missing.
	/// </summary>
	public static byte[] LoadImageData(string fullPath, int maxSize = 1000, bool generateMipmaps = false)
	{
		if (File.Exists(fullPath))
		{
			Texture2D texture = NativeGallery.LoadImageAtPath(fullPath, maxSize, generateMipmaps, true, false);
			return LazySingleton<SystemManager>.Instance.Gallery.GetTextureBytes(texture, true);			
		}
		return null;
	}

	/// <summary>
	/// Appends, depth first, every file path under di to files_ without clearing it; files in
	/// subfolders come before the folder's own files.
	/// </summary>
	public static void GainFileLists(DirectoryInfo di, ref List<string> files_)
	{
		foreach (var di2 in di.GetDirectories())
            GainFileLists(di2, ref files_);

		foreach (var fi in di.GetFiles())
			files_.Add(fi.FullName);
	}

	/// <summary>
	/// Looks only at top-level names of the form first_middle_number, groups them by the middle
	/// part and keeps the highest number in map.
	/// </summary>
	public static void ManageAvatarPrevVersion(string folder)
	{
		if(false == Directory.Exists(folder))
			return;
		
		var map = new Dictionary<string, int>();

		try
		{
			var di = new DirectoryInfo(folder);

			foreach (var fi in di.GetFiles())
			{
				string extension	= fi.Extension;
				//파일명
				string[] names		= Path.GetFileNameWithoutExtension(fi.Name).Split('_');
				// Names such as "a_b" or "a_b_c_d" are skipped.
				if (names.Length != 3) continue;
				if (int.TryParse(names[2], out int fileNumber))
				{
					if (map.ContainsKey(names[1]) == false)
					{
						map.Add(names[1], fileNumber);
					}
					else
					{
						// If the number is not higher than the stored one, this is the current
						// file's own name, and the current file is deleted. For example, with
						// "p_x_5" already seen, "p_x_3" is deleted, and so is a second "p_x_5".
						string sameFileName = Path.GetFileNameWithoutExtension(fi.Name);

						if (fileNumber > map[names[1]])
						{
							// 같은 이름를 가진 파일있는데 새로운 버전의 파일 일 때 - 새로운 파일 남기고 기존파일 지우기
							sameFileName = string.Format("{0}_{1}_{2}", names[0], names[1], map[names[1]]);
							map[names[1]] = fileNumber;
						}
						
						// The path is rebuilt from the current file's first part and extension,
						// which includes the leading dot.
						sameFileName = Path.Combine(folder, sameFileName + extension);
						
						if (File.Exists(sameFileName))
							File.Delete(sameFileName);
					}
				}
			}
		}
		catch (IOException e)
		{
			// Only the low 16 bits of the HRESULT are logged.
			int hr = e.HResult & 0xFFFF;
			HSDebug.ErrLog("ManagerDownloadFolder", $"An exception occurred:\nError code: { hr }" +
			          $"\nMessage: { e.Message }");		
		}
		catch (Exception e)
		{
			HSDebug.ErrLog("ManagerDownloadFolder.PopupRequested_callback", $"Exception : {e.Message}");
		}
	}

	/// <summary>
	/// Keeps at most maxFiles top-level files. For example, 105 files with maxFiles 100 give
	/// overCount 5, and the five earliest-created files are deleted.
	/// </summary>
	public static void ManagerDownloadFolder(string folder, int maxFiles = 100)
	{
		if(false == Directory.Exists(folder))
			return;
		
		try
		{
			var di = new DirectoryInfo(folder);
			FileInfo[] fileInfos = di.GetFiles();

			int overCount = fileInfos.Length - maxFiles;

			if(maxFiles < fileInfos.Length)
			{				
				Array.Sort(fileInfos, delegate(FileInfo x, FileInfo y) 
				{ return x.CreationTime.CompareTo(y.CreationTime);});

				for(int i = 0; i < overCount; i++)
				{
					// Catching per file lets the loop go on when one deletion fails.
					try
					{
						if(fileInfos[i].Exists)
							fileInfos[i].Delete();
					}
					catch(Exception e)
					{
						HSDebug.ErrLog("ManagerDownloadFolder", $"1 Exception : {e.Message}");
					}
				}
			}


		}
		catch (IOException e)
		{
			int hr = e.HResult & 0xFFFF;
			HSDebug.ErrLog("ManagerDownloadFolder", $"An exception occurred:\nError code: { hr }" +
			          $"\nMessage: { e.Message }");		
		}
		catch (Exception e)
		{
			HSDebug.ErrLog("ManagerDownloadFolder", $"2 Exception : {e.Message}");
		}
	}

	/// <summary>
	/// isMine picks the "persistent" folder; otherwise the path is in the "avatar" folder that
	/// ManageFolders trims.
	/// </summary>
	public static string GetCustomAvatarPath (string avatarName, bool isMine)
	{
		var dir = "avatar";
		
		// Caching된 이미지가 아닌 직접 등록한 이미지
		if (isMine)
		{
			dir = "persistent";
		}
		
		return GlobalFunction.GetPersistentDataPath(dir, avatarName);
	}
	
	public static string GetCustomNftPath (string imageName, bool isMine)
	{
		var dir = "nft";
		
		// Caching된 이미지가 아닌 직접 등록한 이미지
		if (isMine)
		{
			dir = "persistent";
		}
		
		return GlobalFunction.GetPersistentDataPath(dir, imageName);
	}
	
	public static string GetClubImagePath(string imageName)
	{
		var dir = "club_image";
		
		// Names made by GetTempClubImageName start with "club_image", so they resolve under
		// "persistent".
		if (imageName.StartsWith("club_image"))
		{
			dir = "persistent";
		}
		
		return GlobalFunction.GetPersistentDataPath(dir, imageName);
	}

	public static string GetBannerImagePath(string imageName)
	{
		var dir = "banner";
		
		return GlobalFunction.GetPersistentDataPath(dir, imageName);
	}

	public static string GetBrandImagePath(string imageName)
	{
		var dir = "brand";
		
		return GlobalFunction.GetPersistentDataPath(dir, imageName);
	}

	public static string GetCommonImagePath(string imageName)
	{
		var dir = "common";
		
		return GlobalFunction.GetPersistentDataPath(dir, imageName);
	}

	/// <summary>
	/// 0 gives "club_image"; 42 gives "club_image_42".
	/// </summary>
	public static string GetTempClubImageName(int clubNo = 0)
	{
		if (clubNo == 0) return "club_image";
		return string.Format("club_image_{0}", clubNo);
	}

}
}

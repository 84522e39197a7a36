/*
 * Downloads changed asset bundle files and a color CSV into the persistent "assetbundle" folder,
 * then loads sprites from the bundles into SpriteAtlasUGUIManager. GetBrandInfoListAsync fetches
 * the expected file list and compares each local file's SHA-256 with the server hash. It fills
 * Bundles with only the mismatches. OnGetBrandInfoList then starts AssetBundleDownloadRoutine in
 * background or popup mode. The coroutine downloads Bundles in order, writes each file, reloads
 * the CSV when it changed, resets loaded-bundle state and, in foreground mode, loads the Login
 * scene. LoadAssetBundle reads a platform-prefixed bundle and remembers its name, so later calls
 * return early.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using RALVEREL;

public class AssetBundleManager : FSMonoSingleton<AssetBundleManager>
{
    /// <summary>
    /// Expected hash, size in bytes (-1 until set), local file name and remote file name for one
    /// download.
    /// </summary>
    public class bundle_list
    {
        public string hash { get; set; } = "";
        public int size_byte { get; set; } = -1;
        public string filenm { get; set; } = "";
		public string filenm_cdn { get; set; } = "";
    }

    /// <summary>
    /// Lowercased names of bundles already read; InitAssetBundle clears it, so a bundle is read
    /// again after a download.
    /// </summary>
    private List<string> load_bundle_list = new List<string>();
    public readonly List<bundle_list> Bundles = new List<bundle_list>();
    public int _bundle_version = 0;
    /// <summary>
    /// Turned off at the end of the download routine, and on a failed list request in background
    /// mode.
    /// </summary>
    bool _is_background_download = false;

	public void SetBundleVersion(int version_)
	{
		_bundle_version = version_;
	}
	public int GetBundleVersion()
	{
		return _bundle_version;
	}
	public void SetBackground_download(bool is_background_download_)
	{
		_is_background_download = is_background_download_;
	}

	public bool GetBackground_download()
	{
		return _is_background_download;
	}

	public void ClearList()
	{
		Bundles.Clear();
	}

	public void AddList(string hash_, int size_byte_, string filenm_,string filenm_cdn_)
	{
		bundle_list item = new bundle_list();
		item.hash = hash_;
		item.size_byte = size_byte_;
		item.filenm = filenm_;
		item.filenm_cdn = filenm_cdn_;

		Bundles.Add(item);
	}

	/// <summary>
	/// Starts in foreground mode, so unused resources are also unloaded.
	/// </summary>
	void Awake()
    {
        InitAssetBundle(false);
    }

    private void InitAssetBundle(bool background_yn_)
    {
        load_bundle_list.Clear();
        SpriteAtlasUGUIManager.Instance.InitialAssetBundle();

        // Background runs skip Resources.UnloadUnusedAssets.
        if (background_yn_ == false)
        {
            Resources.UnloadUnusedAssets();
        }
    }

    public void AssetBundleDownload(bool background_yn_)
    {
        StartCoroutine(AssetBundleDownloadRoutine(background_yn_));
    }

    public async UniTaskVoid GetBrandInfoListAsync(bool doBackground = false)
	{
		var apiResult = await Api.Conf.BrandInfoList.PostAsync((byte)GlobalFunction.GetPlatform());
        // On failure Bundles is not rebuilt and keeps its previous entries.
        if (apiResult.IsDone == false || apiResult.Resp.result != 0)
        {
            OnGetBrandInfoList(doBackground, apiResult);
            return;
        }

		var result = apiResult.Resp;

		ClearList();
		// Only files whose local hash differs from the server's are queued, and the CSV always
		// comes first when queued.
		if (GlobalFunction.file_to_sha256_hashcode(GetCsvColorFileFullPath()).Equals(result.csv_hash) == false)
		{
			AddList(result.csv_hash, result.csv_size, GetCsvColorFileName(),result.csv);
		}

		if (result.list != null && result.list.Count > 0)
		{
			for (int i = 0, imax = result.list.Count; i < imax; i++)
			{
				if (GlobalFunction.file_to_sha256_hashcode(GetFileFullpath(result.list[i].filenm)).Equals(result.list[i].hash) == false)
				{
					AddList(result.list[i].hash, result.list[i].size_byte, result.list[i].filenm, result.list[i].filenm_cdn);
				}
			}
		}

        OnGetBrandInfoList(doBackground, apiResult);
	}

    /// <summary>
    /// Result 0 counts as success, and so does -400011. The latter returns early from
    /// GetBrandInfoListAsync, so the download starts with whatever Bundles already held.
    /// </summary>
    private void OnGetBrandInfoList(bool doBackground, Api.ApiResultJson<Api.Conf.BrandInfoList.Response> apiResult)
    {
        if (apiResult.IsDone == false ||
            (apiResult.Resp.result != 0 && apiResult.Resp.result != -400011))
        {
            if (doBackground == true)
            {
                SetBackground_download(false);
            }
            else if (PopupManager.Instance.TryGetPopupByGCKey<AssetBundleDownloadPopup>(PopupController.PopupType.AssetBundle_Download_Popup, out var pop, gc_key_: -1))
            {
                pop.OnUpdateCheckFailed();
            }
        }
        else
        {
            if (doBackground == true)
            {
                AssetBundleDownload(true);
            }
            else
            {
                // In foreground mode the download starts only if the popup is found.
                if (PopupManager.Instance.TryGetPopupByGCKey<AssetBundleDownloadPopup>(PopupController.PopupType.AssetBundle_Download_Popup, out var pop, gc_key_: -1))
                {
                    pop.OnDownloadStart();
                    AssetBundleDownload(false);
                }
            }
        }        
    }

    IEnumerator AssetBundleDownloadRoutine(bool background_yn_)
    {
        int bundleCount = 0;
        AssetBundleDownloadPopup assetBundlePop = (AssetBundleDownloadPopup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.AssetBundle_Download_Popup, gc_key_: -1);
        // Bundles.Count is read on every pass.
        while (bundleCount < Bundles.Count)
        {
            // Aborting here closes the popup and skips InitAssetBundle, the scene load and the
            // reset of the background flag.
            if (SecurityManager.Instance.IsKillReady == true)
            {
                if (null != assetBundlePop)
                    assetBundlePop.OnClosePopup();
                yield break;
            }
            // The CSV is recognised by its local name and fetched from a separate path type.
            bool csvFileYn = Bundles[bundleCount].filenm == GetCsvColorFileName();
            var pathType = csvFileYn == true ? Api.PathType.AkamaiCsv : Api.PathType.AkamaiAssetbundle;
            var path = Api.ToUri(Api.DomainType.Akamai).Append(Api.ToPath(pathType), Bundles[bundleCount].filenm_cdn);
            using (UnityWebRequest request = UnityWebRequest.Get(path))
            {
                request.SendWebRequest();
                while (request.isDone == false)
                {
                    if(background_yn_ == false && null != assetBundlePop)
					{
						// Progress is shown as complete past 95%. For example, with size 1000 and
						// 960 bytes received, it reports 1000 of 1000. A size of -1 makes the
						// ratio negative, so raw bytes are shown.
						if((float)request.downloadedBytes/Bundles[bundleCount].size_byte > 0.95f )
						{
							assetBundlePop.DownloadData(bundleCount, Bundles[bundleCount].size_byte, Bundles[bundleCount].size_byte);
						}
						else
						{
							assetBundlePop.DownloadData(bundleCount, (long)request.downloadedBytes, Bundles[bundleCount].size_byte);
						}
					}
                    // Waits one frame between progress checks.
                    yield return 0;
                }

                // Failures are only logged; bundleCount still advances, so one bad file doesn't
                // stop the rest.
                switch (request.result)
                {
                    case UnityWebRequest.Result.ConnectionError:
                    case UnityWebRequest.Result.DataProcessingError:
                        HSDebug.ErrLog("assetbundle_test", "{0} Error:{1}", Bundles[bundleCount].filenm_cdn, request.error);
                        break;
                    case UnityWebRequest.Result.ProtocolError:
                        HSDebug.ErrLog("assetbundle_test", "{0} HTTP Error:{1}", Bundles[bundleCount].filenm_cdn, request.error);
                        break;
                    case UnityWebRequest.Result.Success:
                        string bundlePath = GetFileFullpath(Bundles[bundleCount].filenm);
                        // Rejects names that resolve outside the folder, e.g. "../x.assetbundle".
                        if (IsInsideBundleFolder(bundlePath) == false)
                        {
                            HSDebug.ErrLog("assetbundle_test", "{0} Invalid file name:{1}", Bundles[bundleCount].filenm_cdn, Bundles[bundleCount].filenm);
                            break;
                        }
                        if (FileManager.WriteFile(bundlePath, request.downloadHandler.data, (int)request.downloadedBytes))
                        {
							// The CSV is parsed again only after its file was written
							// successfully.
							if(csvFileYn)
							{
								Theme.CsvColor.LoadCsvInitialize();
							}
                        }
                        break;
                }
                bundleCount++;
            }
        }

		// State is reset only if at least one entry was processed.
		if(0 < bundleCount)
		{
			InitAssetBundle(background_yn_);
		}
        
        // Foreground mode loads the Login scene, waits a frame, then closes the popup.
        if (background_yn_ == false)
        {
            SceneSystem.Instance.Load(E_SCENE_TYPE.Login);
            yield return 0;
            if (null != assetBundlePop)
                assetBundlePop.OnClosePopup();
        }
        yield return null;
        SetBackground_download(false);
    }

    public string GetFileFullpath(string file_name_)
    {
        return GlobalFunction.GetPersistentDataPath("assetbundle") + "/" + file_name_;
    }

    private bool IsInsideBundleFolder(string path_)
    {
        try
        {
            // The trailing separator keeps a sibling such as "assetbundle2" from matching the
            // root; Ordinal makes the match case-sensitive.
            string root = Path.GetFullPath(GlobalFunction.GetPersistentDataPath("assetbundle")).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path_);
            return full.StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            // Any path that Path.GetFullPath cannot resolve is treated as outside.
            return false;
        }
    }

	public string GetCsvColorFileName()
	{
		return Theme.CsvColor.CsvColorData + ".csv";
	}

	public string GetCsvColorFileFullPath()
	{
		return GlobalFunction.GetPersistentDataPath("assetbundle") + "/" + GetCsvColorFileName();
	}


	/// <summary>
	/// Reads the whole file as UTF-8; the file must already exist.
	/// </summary>
	public Dictionary<string, string> CsvColorFileLoad()
	{
		StreamReader streamReader = new StreamReader(GetCsvColorFileFullPath(), Encoding.UTF8);
		string fileContents = streamReader.ReadToEnd();
        streamReader.Close();

		return CsvColor.ParseCsvColorFile(CSVReader.SplitCsvGrid(fileContents));
	}
	
	public bool LoadAssetBundle(string bundle_name_)
    {
		// Case-insensitive, since names are stored lowercased.
		foreach (string name_ in load_bundle_list)
		{
			if(name_.Equals(bundle_name_, StringComparison.OrdinalIgnoreCase) == true)
			{
				return true;
			}
		}

		string lower_bundle_name = bundle_name_.ToLower();
		// For example, on iOS "Icons" becomes "ios_icons.assetbundle".
		string bundle_filenm = string.Format("{0}_{1}.assetbundle", Prefix_platform(), lower_bundle_name);

        try
		{
			if (!File.Exists(Path.Combine(GetFileFullpath(bundle_filenm))))
				return false;

			AssetBundle loaded_asset = AssetBundle.LoadFromFile(Path.Combine(GetFileFullpath(bundle_filenm)));
			if (null != loaded_asset)
			{
				Sprite[] assets = loaded_asset.LoadAllAssets<Sprite>();
				foreach (Sprite spr in assets)
				{
                    // Stored under the bundle name as passed and the lowercased sprite name, using
                    // a copy made before the bundle is unloaded.
                    SpriteAtlasUGUIManager.Instance.SetAssetBundleSprite(bundle_name_, spr.name.ToLower(), GameObject.Instantiate(spr));
				}

				loaded_asset.Unload(false);

				//한번 로딩한 번들은 중복 로딩이 안되는 문제가 있어서. Manager 내에서 따로 서칭한 후에 리턴 시키면서 문제점 해결.
                load_bundle_list.Add(lower_bundle_name);
			}
		}
		catch (Exception e)
		{
			// 번들 파일 깨짐 현상 추가 됨.
			HSDebug.ErrLog("load_assetbundle", e.Message ?? "");
			// A corrupt file returns false and is not recorded, so the next call tries again.
			return false;
		}

		// Also reached when LoadFromFile returns null; the name is then not recorded.
		return true;
	}

    /// <summary>
    /// Any platform not listed falls back to "aos".
    /// </summary>
    private string Prefix_platform()
    {
        string return_platform = "aos";
        switch (GlobalFunction.GetPlatform())
        {
            case _e_platform.android_apk:
                return_platform = "aos";
                break;
            case _e_platform.pc:
                return_platform = "pc";
                break;
            case _e_platform.ios:
                return_platform = "ios";
                break;
        }
        return return_platform;
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Describes one bundle. Parent and children link bundles into a tree by name.
/// </summary>
public class BundleData
{
    public string name = "";
    public bool sceneBundle;
    public int priority;
    public List<string> includs = new List<string>();
    public List<string> dependAssets = new List<string>();
    public List<string> includeGUIDs = new List<string>();
    public List<string> dependGUIDs = new List<string>();

    public string parent = "";
    // AssetBundle data and dependency tree from the root.
    public List<string> children = new List<string>();
}

// information associate with build a AssetBundle.
public class BundleBuildState
{
    public string bundleName = "";
    public uint crc;
    // last buildState
    public int version = -1;
    // AssetBundle data info.
    public long size = -1;
    /// <summary>
    /// Like version and size, this starts at -1 until a build records it, which marks a state with
    /// no prior build.
    /// </summary>
    public long changeTime = -1;
    // last buildState
    public string[] lastBuildDependencies;
}


public class BMConfiger
{
    // 确保bundle打包结果一致性
    public bool deterministicBundle = false;
    public bool useCRC = false;
    public int bmVersion = 0;
    // 是否压缩AssetBundle. you can use it to change decompress time for assets in unity.
    public bool compress = true;
    public string bundleSuffix = "assetBundle";
    public string buildOutputPath = "";
    // when next build, 将仅build发生变化的部分
    public bool useCache = true;
    /// <summary>
    /// Download defaults are a single thread and two retries.
    /// </summary>
    public int downloadThreadsCount = 1;
    public int downloadRetryTime = 2;
}

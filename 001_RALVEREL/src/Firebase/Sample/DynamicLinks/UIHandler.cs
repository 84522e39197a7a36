/*
 * Handles incoming Firebase Dynamic Links and shares the links it generates through NativeShare.
 * Once InitializeFirebase attaches OnDynamicLink, each new link URL is recorded in the DataManager
 * singleton's dlink_old list, and one query value is stored in its dlink under the link's type.
 * The create methods build DynamicLinkComponents from the caller's base link, title, description
 * and image URI. They then take the long link directly or request a short link asynchronously, and
 * both hand the link and the caller's text to ClubShare. DebugLog keeps a size-capped text log,
 * which GUIDisplayLog draws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Firebase.Extensions;
using Firebase.DynamicLinks;
using Application = UnityEngine.Application;

namespace Firebase.Sample.DynamicLinks
{
  public class UIHandler : RALVEREL.FSMonoSingleton<UIHandler>
  {
    /// <summary>
    /// Upper bound, in characters, on logText; DebugLog drops the oldest lines to stay within it.
    /// </summary>
    const int kMaxLogSize = 16382;
    const string kInvalidDomainUriPrefix = "THIS_IS_AN_INVALID_DOMAIN";

    // Link shortening will fail if the kDomainUriPrefix is invalid.
    // You can find your URI prefix using the Firebase console
    // https://firebase.google.com/console/
    // under the Dynamic Links section.
    // This prefix will be something like
    // "https://16qj9.app.goo.gl" and is often called your "Dynamic Link domain".
    string kDomainUriPrefix = "https://play.appdomain.example/dlink";

    const string kDomainUriPrefixInvalidError =
        "kDomainUriPrefix is not valid, link shortening will fail.\n" +
        "To resolve this:\n" +
        "* Goto the Firebase console https://firebase.google.com/console/\n" +
        "* Click on the Dynamic Links tab\n" +
        "* Copy the domain e.g x20yz.app.goo.gl\n" +
        "* Replace the value of kDomainUriPrefix with the copied domain.\n";
    /// <summary>
    /// Set true only by InitializeFirebase, once the link handler is attached.
    /// </summary>
    public bool firebaseInitialized = false;

    private Vector2 controlsScrollViewVector = Vector2.zero;
    /// <summary>
    /// Scroll position of the log view; DebugLog sets its y very high so the view jumps to the
    /// newest line.
    /// </summary>
    private Vector2 scrollViewVector = Vector2.zero;
    private string logText = "";

    public bool is_init { get; set; }

    public virtual void Start() 
    {          
    }

    // Set up all the Dynamic Links event handlers.
    void InitializeFirebase()
    {

      // When the app starts, check to see if we have an existing
      // dynamic link, if so we will need to show the rewards.
      Firebase.DynamicLinks.DynamicLinks.DynamicLinkReceived += OnDynamicLink;
      firebaseInitialized = true;
    }

    void OnDestroy()
    {
      // Detaches the handler so the static event stops calling into a destroyed object.
      Firebase.DynamicLinks.DynamicLinks.DynamicLinkReceived -= OnDynamicLink;
    }

    void OnDynamicLink(object sender, EventArgs args)
    {
      var dynamicLinkEventArgs = args as ReceivedDynamicLinkEventArgs;
      DebugLog("Received dynamic link " + dynamicLinkEventArgs.ReceivedDynamicLink.Url.OriginalString);

      // A URL already in dlink_old is ignored, so each distinct link is handled once. The URL is
      // recorded before parsing, so a link that lacks the required parameters is still marked as
      // seen.
      if(RALVEREL.FSMonoSingleton<RALVEREL.DataManager>.Instance.dlink_old.Exists((x)=> x == dynamicLinkEventArgs.ReceivedDynamicLink.Url.OriginalString))
      {
        return;
      }
      else RALVEREL.FSMonoSingleton<RALVEREL.DataManager>.Instance.dlink_old.Add(dynamicLinkEventArgs.ReceivedDynamicLink.Url.OriginalString);

      // Splits the query into key/value pairs: ?type=uid&uid=42 becomes {type: uid, uid: 42}. A
      // pair without '=' maps its text to itself, because First and Last return the same piece,
      // and a repeated key makes ToDictionary throw.
      Dictionary<string, string> valuePairs = (new Uri(dynamicLinkEventArgs.ReceivedDynamicLink.Url.OriginalString)).Query.Replace("?", "").Split("&").ToDictionary(pair => pair.Split("=").First(), pair => pair.Split("=").Last()); 

      if(valuePairs.ContainsKey("type"))
      {
        string type = valuePairs["type"];

        // The uid type takes its value from the uid parameter, and every other type takes it from
        // value; the value is stored under the type name.
        if("uid" == type)
        {
          if(!valuePairs.ContainsKey("uid"))
            return;

          RALVEREL.FSMonoSingleton<RALVEREL.DataManager>.Instance.dlink.Set(type, valuePairs["uid"]);
        }
        else
        {
          if(!valuePairs.ContainsKey("value"))
            return;

          RALVEREL.FSMonoSingleton<RALVEREL.DataManager>.Instance.dlink.Set(type, valuePairs["value"]);
        }
      }
    }
    // Output text to the debug log text field, as well as the console.
    public void DebugLog(string s)
    {
      print(s);
      logText += s + "\n";

      // Each pass removes the oldest line. logText always ends in a newline, so IndexOf finds one.
      // A single message longer than kMaxLogSize is removed entirely and leaves an empty log.
      while (logText.Length > kMaxLogSize)
      {
        int index = logText.IndexOf("\n");
        logText = logText.Substring(index + 1);
      }

      // The scroll view clamps an oversized y, which leaves the view at the end of the log.
      scrollViewVector.y = int.MaxValue;
    }

    // Display the dynamic link log.
    void GUIDisplayLog()
    {
      scrollViewVector = GUILayout.BeginScrollView(scrollViewVector);
      GUILayout.Label(logText);
      GUILayout.EndScrollView();
    }

    public Uri CreateAndDisplayLongLink(string drink_, string main_text_, string title_, string description_, string meta_uri_)
    {
      // The long link is built locally from the components, with no network request, so it can be
      // shared at once.
      Uri longDynamicLink = CreateDynamicLinkComponents(drink_, title_, description_, meta_uri_).LongDynamicLink;
      DebugLog("Long dynamic link " + longDynamicLink);
      ClubShare(main_text_, longDynamicLink.OriginalString);

      return longDynamicLink;
    }
    DynamicLinkComponents CreateDynamicLinkComponents( string dlink_, string title_, string description_, string meta_uri_)
    {
      // The app identifier is passed to the iOS and Android parameter constructors, and the iOS
      // block then sets BundleId and IPadBundleId explicitly.
      var bundleID = Application.identifier;

      // Create dynamic link.
      var components = new DynamicLinkComponents(
        // The base Link (will be opened if app is installed).
        new Uri(dlink_),
        // Dynamic Links domain (set this up in the Firebase console)
        kDomainUriPrefix)
      {
        // Set the parameters for Google Analytics.
        GoogleAnalyticsParameters = new GoogleAnalyticsParameters
        {
          Source = "mysource",
          Medium = "mymedium",
          Campaign = "mycampaign",
          Term = "myterm",
          Content = "mycontent"
        },
        // Set the parameters for iOS.
        IOSParameters = new IOSParameters(bundleID)
        {
          FallbackUrl = new Uri("https://fallback.appdomain.example/app"),
          BundleId = "com.example.app",
          MinimumVersion = "1.6.600",
          AppStoreId = "YOUR_APP_STORE_ID",
          IPadBundleId = "com.example.app",
          IPadFallbackUrl = new Uri("https://fallback.appdomain.example/app"),
        },
        // Set the parameters for Android.
        AndroidParameters = new AndroidParameters(bundleID)
        {
          FallbackUrl = new Uri("https://fallback.appdomain.example/app"),
          MinimumVersion = 19
        },
        // Set the parameters for social meta tag.
        SocialMetaTagParameters = new SocialMetaTagParameters
        {
          Title = title_,
          Description = description_,
          ImageUrl = new Uri(meta_uri_)
        }
      };

      return components;
    }
      
    // Create a shortened link.
    public Task<ShortDynamicLink> CreateAndDisplayShortLinkAsync(string drink_, string main_text_, string title_, string description_, string meta_uri_)
    {
      return CreateAndDisplayShortLinkAsync(drink_, main_text_, title_, description_, meta_uri_, new DynamicLinkOptions());
    }
    Task<ShortDynamicLink> CreateAndDisplayShortLinkAsync(string drink_, string main_text_, string title_, string description_, string meta_uri_, DynamicLinkOptions options)
    {
      // With the placeholder prefix, the method returns an already-faulted task instead of calling
      // Firebase, so callers take the same failure path as for a failed request.
      if (kDomainUriPrefix == kInvalidDomainUriPrefix)
      {
        DebugLog(kDomainUriPrefixInvalidError);
        var taskCompletionSource = new TaskCompletionSource<ShortDynamicLink>();
        taskCompletionSource.TrySetException(new Exception(kDomainUriPrefixInvalidError));
        return taskCompletionSource.Task;
      }
      else
      {
        var components = CreateDynamicLinkComponents(drink_, title_, description_, meta_uri_);
        // Use the GetShortLinkOptions to create a shortened URL.
        return Firebase.DynamicLinks.DynamicLinks.GetShortLinkAsync(components, options).ContinueWithOnMainThread(
        task =>
        {
          if (task.IsCanceled)
          {
            DebugLog("Short link creation canceled");
          }
          else if (task.IsFaulted)
          {
            DebugLog("Short link creation failed " + task.Exception.ToString());
          }
          else
          {
            ShortDynamicLink link = task.Result;
            DebugLog(string.Format("Generated short link P{0}P", link.Url));
            ClubShare(main_text_, link.Url.OriginalString);

            List<string> warnings = new List<string>(link.Warnings);
            if (warnings.Count > 0)
            {
              DebugLog("Warnings:");
              foreach (string warning in warnings)
              {
                DebugLog("  " + warning);
              }
            }
          }
          // Returning task.Result rethrows a cancellation or fault, so the returned task carries
          // the failure after it has been logged.
          return task.Result;
        });
      }
    }

    public void ClubShare(string main_text_, string url_)
    {
        // Opens the platform share sheet with the text and URL; the callback only logs the result
        // and the app that was chosen.
        new NativeShare()
           .SetUrl(url_)
           .SetText(main_text_)
           .SetCallback((result, shareTarget) => Debug.Log("Share result: " + result + ", selected app: " + shareTarget))
           .Share();
    }


  }
}

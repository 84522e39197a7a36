#define IOS_NATIVE_PLUGIN

using UnityEngine;
using System.Runtime.InteropServices;


namespace RALVEREL
{
    public class iOSNativePlugin : FSMonoSingleton<iOSNativePlugin>
    {
        public void iOS_App_Settings()
        {
        }

#if UNITY_IOS
        [DllImport("__Internal")]
        public extern static string QRCodeQuickAction();

#else
        public string QRCodeQuickAction()
        {
            return ("");
        }
#endif

        public void qrcode_quick_action(string qr_name_)
        {
        }
    }
}

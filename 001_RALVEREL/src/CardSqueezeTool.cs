/*
 * Debug MonoBehaviour: OnClickShow starts a squeeze of the selected card with a timer ending ten
 * seconds from now, and Escape pauses the editor.
 */
using System;
using AltaLor;
using UnityEngine;
using RALVEREL;

public class CardSqueezeTool : MonoBehaviour
{
    [SerializeField] GGSqueeze _squeeze = null;
    [Range(0, 51)]
    [SerializeField] ushort _card = 0;

    public void OnClickShow()
    {
        _squeeze.InitSqueeze(_card, CardDefine.Category.Basic,  new gcs_base._s_timer{ remain_secs = 10, sv_time_end=GlobalTimeManager.ToSVTime(DateTime.Now.AddSeconds(10),false),total_secs=30});
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Debug.Break();
    }
}

/*
 * Pooled expanded view under a club game list item that shows the table image, the seat layout for
 * the table's seat count and the waiting-list buttons. Init attaches it to a parent transform,
 * resets that transform and hides every part. SetDisp then fills it from the game data and the
 * detail info packet, and the two Draw methods update the buttons from the wait-list add and
 * cancel responses. OnDisable clears the stored data and hides everything again.
 */
using Com.TheFallenGames.OSA.Core;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

namespace RALVEREL
{
   using Util;

   public class Lobby_Club_Game_List_Item_Expand : SharedObject
  {
    [SerializeField]
    private Table_Seat_Waiting_Player[] _table_seat;

    [SerializeField]
    private GameObject _wait_btn_parent;

    [SerializeField]
    private GameObject _join_waiting;

    [SerializeField]
    private GameObject _join_waiting_wp;

    [SerializeField]
    private Text _join_waiting_wp_text;

    [SerializeField]
    private GameObject _cancel_waiting;

    [SerializeField]
    private Text _cancel_waiting_text;

    [SerializeField]
    private Image _table;

    [SerializeField]
    private Image _table_shadow;

    /// <summary>
    /// _pk and _info stay null until SetDisp accepts its inputs; OnClick_Add and OnClick_Cancle
    /// read _pk.table_no, so they rely on SetDisp having run since the last Init or OnDisable.
    /// </summary>
    private lcs._s_club_game_data _pk;
    private lcs_club.P_Club_RG_Detail_Update_INFO _info;

    private int _club_no = 0;

    private Lobby_Club_Game_List_Item _parant;

    public void Init(Lobby_Club_Game_List_Item parent,  Transform pos, _e_si_no siNo)
    {
        _parant = parent;
        transform.SetParent(pos);
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        // 회전된 상태로 남아 있는 경우가 있어 초기화.
        transform.localRotation = Quaternion.Euler(Vector3.zero);

        // Only a RectTransform has an anchored position to zero.
        RectTransform rt = transform as RectTransform;
        if (rt.IsAssigned())
            rt.anchoredPosition = Vector2.zero;

        gameObject.SetActive(true);

        _pk = null;
        _info = null;
        _club_no = 0;

        if (null != _table_shadow)
            _table_shadow.gameObject.SetActive(false);

        // The table image starts hidden; the sprite load callback in GetGameTableSprite shows it.
        _table.gameObject.SetActive(false);
        _wait_btn_parent.SetActive(false);
        _join_waiting.SetActive(false);
        _join_waiting_wp.SetActive(false);
        _cancel_waiting.SetActive(false);

        for (int i = 0; i < _table_seat.Length; i++)
        {
            _table_seat[i].gameObject.SetActive(false);
        }

        SetTableImage(siNo);
    }
    
    private void OnEnable()
    {
        // Hides the table art each time the object is shown again, leaving the sprite load
        // callback or SetDisp to reveal it.
        if (null != _table_shadow)
            _table_shadow.gameObject.SetActive(false);
        _table.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        _pk = null;
        _info = null;
        _club_no = 0;

        if (null != _table_shadow)
            _table_shadow.gameObject.SetActive(false);

        _table.gameObject.SetActive(false);
        _wait_btn_parent.SetActive(false);
        _join_waiting.SetActive(false);
        _join_waiting_wp.SetActive(false);
        _cancel_waiting.SetActive(false);

        for (int i = 0; i < _table_seat.Length; i++)
        {
            _table_seat[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Seat views are ordered from 9 seats down to 2, so max_seat 6 maps to index 3. Any other
    /// count, or no stored data, yields null.
    /// </summary>
    private Table_Seat_Waiting_Player GetTableSeat()
    {
        if (null == _pk)
            return null;

        switch (_pk.max_seat)
        {
            case 2: return _table_seat[7];
            case 3: return _table_seat[6];
            case 4: return _table_seat[5];
            case 5: return _table_seat[4];
            case 6: return _table_seat[3];
            case 7: return _table_seat[2];
            case 8: return _table_seat[1];
            case 9: return _table_seat[0];
            default: return null;
        }
    }

    private void SetTableImage(_e_si_no si_no_)
    {
        // A zero value returns without loading a table image.
        if (si_no_ == 0)
            return;

        string sprite = string.Empty;

        switch (si_no_)
        {
            case _e_si_no.HO_RING:
                sprite = "ggi_HH_Table_NLH";
                break;
            case _e_si_no.OM4_RING:
            case _e_si_no.OM5_RING:
            case _e_si_no.OM6_RING:
            case _e_si_no.OM4HL_RING:
            case _e_si_no.OM5HL_RING:
            case _e_si_no.OM6HL_RING:
                sprite = "ggi_HH_Table_PLO";
                break;
            case _e_si_no.SHO_RING:
                sprite = "ggi_HH_Table_ShortDeck";
                break;
        }

        GetGameTableSprite(sprite, _table);
    }

    private void GetGameTableSprite(string spriteName, Image image)
    {
        // When AddLoaderSprite returns true the image is hidden at once; the callback passed to it
        // shows the image and, if present, its shadow.
        if (LazySingleton<AddressableManager>.Instance.AddLoaderSprite(spriteName, image, () =>
        {
            if (null != _table_shadow)
                _table_shadow.gameObject.SetActive(true);
            image.gameObject.SetActive(true);
        }))
        {
            image.gameObject.SetActive(false);
        }
    }

    public void SetDisp(int club_no_, lcs._s_club_game_data pk_, lcs_club.P_Club_RG_Detail_Update_INFO info_)
    {
        // Null inputs, club number 0 or si_no 0 leave the view unchanged. _pk and _info are still
        // stored once the null and club checks pass, even if si_no then ends the call.
        if (pk_ == null || info_ == null)
            return;

        if (club_no_ == 0)
            return;

        _club_no = club_no_;
        _pk = pk_;
        _info = info_;

        _e_si_no _SiNo_ = pk_.si_no;

        if (_SiNo_ == 0)
            return;

        string sprite = string.Empty;

        switch (_SiNo_)
        {
            case _e_si_no.HO_RING:
                sprite = "ggi_HH_Table_NLH";
                break;
            case _e_si_no.OM4_RING:
            case _e_si_no.OM5_RING:
            case _e_si_no.OM6_RING:
            case _e_si_no.OM4HL_RING:
            case _e_si_no.OM5HL_RING:
            case _e_si_no.OM6HL_RING:
                sprite = "ggi_HH_Table_PLO";
                break;
            case _e_si_no.SHO_RING:
                sprite = "ggi_HH_Table_ShortDeck";
                break;
        }

        GetGameTableSprite(sprite, _table);
        // Shows the table right away when a sprite is already assigned.
        if (null != _table.sprite)
        {
            _table.gameObject.SetActive(true);
        }

        for (int i = 0; i < _table_seat.Length; i++)
        {
            _table_seat[i].gameObject.SetActive(false);
        }

        Table_Seat_Waiting_Player _table_settle_ = GetTableSeat();

        // Seat counts outside 2 to 9 stop here, leaving the waiting buttons as they were.
        if (null == _table_settle_)
            return;

        _wait_btn_parent.SetActive(false);
        _join_waiting.SetActive(false);
        _join_waiting_wp.SetActive(false);
        _cancel_waiting.SetActive(false);

        var playingTable = false;
        // Waiting buttons are offered only when the local player is not already seated at this
        // table.
        if (LazySingleton<TableInfoManager>.Instance.GetTableInfo(_pk.table_no, out var tableInfo))
        {
            if (tableInfo.IsMyPlayerInTable())
                playingTable = true;
        }

        if (playingTable == false)
        {
            // Being registered shows the cancel button with the queue position. Otherwise an open
            // wait list shows the waiting count if anyone waits, or else a plain join button.
            if (info_.is_reg)
            {
                _wait_btn_parent.SetActive(true);
                _cancel_waiting.SetActive(true);
                _cancel_waiting_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_my_position"), GlobalFunction.GetRankOrdinalName(info_.reg_order_num));
            }
            else if (info_.wait_list_on)
            {
                if (0 < info_.wait_user_cnt)
                {
                    _wait_btn_parent.SetActive(true);
                    _join_waiting_wp.SetActive(true);
                    _join_waiting_wp_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_waiting_players"), info_.wait_user_cnt);
                }
                else
                {
                    _wait_btn_parent.SetActive(true);
                    _join_waiting.SetActive(true);
                }
            }
        }

        _table_settle_.gameObject.SetActive(true);
        // The seat view gets a tournament flag derived from si_no, plus the club number and the
        // detail info.
        _table_settle_.SetDisp(ModuleGameType.IsTour(_pk.si_no), _club_no, info_);
    }
    

    public void OnClick_Add()
    {
        LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_RG_Detail_Wait_List_Add_REQ(_club_no, _pk.table_no);
    }

    public void OnClick_Cancle()
    {
        LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_RG_Detail_Wait_List_Cancel_REQ(_pk.table_no);
    }

    public void Draw_P_Club_RG_Detail_Wait_List_Add_RES(lcs_club.P_Club_RG_Detail_Wait_List_Add_RES pk_)
    {
        // Responses that arrive while this view is inactive are ignored.
        if (pk_ == null || !gameObject.activeSelf)
            return;

        _join_waiting.SetActive(false);
        _join_waiting_wp.SetActive(false);
        _cancel_waiting.SetActive(true);
        _cancel_waiting_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_my_position"), GlobalFunction.GetRankOrdinalName(pk_.reg_order_num));
    }

    public void Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(lcs_club.P_Club_RG_Detail_Wait_List_Cancel_RES pk_)
    {
        if (pk_ == null || !gameObject.activeSelf)
            return;

        _join_waiting.SetActive(false);
        _join_waiting_wp.SetActive(false);
        _cancel_waiting.SetActive(false);

        // With the wait list closed, no join button is shown after cancelling.
        if (!pk_.wait_list_on)
            return;

        if (0 < pk_.wait_user_cnt)
        {
            _join_waiting_wp.SetActive(true);
            _join_waiting_wp_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_waiting_players"), pk_.wait_user_cnt);
        }
        else
        {
            _join_waiting.SetActive(true);
        }
    }

    public override bool TryThrowAway<T>(T owner)
    {
        bool threwaway = base.TryThrowAway<T>(owner);
        if (threwaway)
        {
            // Deactivating runs OnDisable, which clears the stored data and hides every part.
            gameObject.SetActive(false);
        }
        return threwaway;
    }

    public void OnClickEnter()
    {
        if (_parant.IsAssigned())
        {
            _parant.OnClickEnter();
        }
    }

    /// <summary>
    /// The values match the _table_seat order used by GetTableSeat, from 9 seats at 0 down to 2
    /// seats at 7.
    /// </summary>
    private enum _e_table_seat_info : ushort
    {
        _9max_ = 0,
        _8max_,
        _7max_,
        _6max_,
        _5max_,
        _4max_,
        _3max_,
        _2max_,
        _invalid_ = ushort.MaxValue
    }
  }
}

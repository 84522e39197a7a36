/*
 * Prompts the player with a message naming someone, then sends their yes or no through
 * game_P_RIT_CONFIRM_REQ with the stored game key. SetData stores the key, timer, nickname and
 * count, fills the message, and starts a DOTween sequence that drains the slider from full to
 * empty; when the sequence finishes, it answers no through OnClickSkip. Either answer disables
 * both buttons. OnDisable kills the sequence and clears the key and timer.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using MPUIKIT;
using Localization;
using RALVEREL;
using Cysharp.Threading.Tasks;

namespace RALVEREL
{
public class RunItMultiTimePopup_ConfirmPanel : MonoBehaviour
{
    [SerializeField] private Button _yes_button;
    [SerializeField] private Button _no_button;
    [SerializeField] private MPImage _time_slider;
    [SerializeField] private Text _msg_text;

    private long _gc_key = 0;

    private gcs_base._s_timer _timer;

    private string _nickname = "";
    private int _times = 0;
    Sequence _sequence;

    void Start()
    {   
        _yes_button.interactable = true;
        _no_button.interactable = true;
        _yes_button.onClick.AddListener(OnClickConfirm);
        _no_button.onClick.AddListener(OnClickSkip);
    }
    
    public void SetData( long gc_key_ , gcs_base._s_timer timer_ , string nickname_ ,int times_)
    {
        _gc_key = gc_key_;
        _timer = timer_;
        _nickname = nickname_;
        _times = times_;
        // Only counts of 3 and 2 have messages; any other value leaves the text from the previous
        // prompt in place.
        if (_times == 3)
        {
            _msg_text.text = string.Format(LocalizationService.Instance.GetTextByKey("msg_rit_agree_3times").ParceNewLine() ,_nickname ,GlobalFunction.GetColor(Theme.Color.COLOR_Agree));

        }else if(_times == 2)
        {
            _msg_text.text = string.Format(LocalizationService.Instance.GetTextByKey("msg_rit_agree_twice").ParceNewLine(), _nickname, GlobalFunction.GetColor(Theme.Color.COLOR_Agree));
        }
        // Used as the tween duration in seconds: a value of 10 drains the fill from 1 to 0 over 10
        // seconds.
        int elapsed_sec_ = GlobalTimeManager.GetSVRemainSecsByTimer(timer_);
        //슬라이드 되도록 타이머 설정해줄것 
        _time_slider.fillAmount = 1f;
        _sequence = DOTween.Sequence();
        _sequence.Append(_time_slider.DOFillAmount(0f, elapsed_sec_));
        _sequence.onComplete = OnClickSkip;
        
    }
    
    private void OnDisable()
    {
        if(_sequence != null)
        {
            // Kill(false) stops the tween without running onComplete, so disabling the panel does
            // not send a decline.
            _sequence.Kill(false);
            _sequence = null;
        }
        _gc_key = 0;
        _timer = null;
    }

    public void OnClickConfirm()//버튼용 , gc_key
    {        
        SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
        SocketManager.Instance.Sender.game_P_RIT_CONFIRM_REQ(_gc_key, true);
        // Killing the tween before it ends keeps its onComplete from sending a second, negative
        // answer after this yes.
        _sequence?.Kill(false);
        _sequence = null;
        _yes_button.interactable = false;
        _no_button.interactable = false;
    }
    public void OnClickSkip()//버튼용 , gc_key
    {
        SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
        SocketManager.Instance.Sender.game_P_RIT_CONFIRM_REQ(_gc_key,false);
        _yes_button.interactable = false;
        _no_button.interactable = false;
    }
}
}

using RALVEREL.UI;
using UnityEngine;

#if UNITY_EDITOR_WIN || UNITY_STANDALONE_WIN
using WinAPI;
#endif

// 화면 키보드를 사용하는 Input Field가 가려지는 것을 방지하는 컴포넌트
[RequireComponent(typeof(BaseInputField))]
public class InputFieldForScreenKeyboardPanelAdjuster : MonoBehaviour
{
    public GameObject panel;
    public bool UseAnchorPosition3D = true;
    
    private BaseInputField inputField;
    private RectTransform panelRectTrans;
    private Vector2 panelOffsetMinOriginal;
    private Vector3 panelAnchor3DOriginal;
    private float panelHeightOriginal;
    
    private float currentKeyboardHeightRatio; // 키보드가 차지하는 비율 (Panel 높이 중 얼마나 차지하는가?)

    public void Start()
    {
        if (panel == null) return;

        inputField = transform.GetComponent<BaseInputField>();
        panelRectTrans = panel.GetComponent<RectTransform>();
        panelOffsetMinOriginal = panelRectTrans.offsetMin;
        panelAnchor3DOriginal = panelRectTrans.anchoredPosition3D;
        panelHeightOriginal = panelRectTrans.rect.height;
    }

    public void LateUpdate()
    {
        if (panel == null) return;

        if (inputField.isFocused)
        {// 포커스된 상태

            float ratio = GetKeyboardHeightRatio();

            // 높이 비율 갱신됨
            if (currentKeyboardHeightRatio != ratio)
            {
                currentKeyboardHeightRatio = ratio;

                SetPanelOffset(currentKeyboardHeightRatio);
            }
        }
        else
        {// 포커스 상태가 아님
            // Panel 원상복구
            if (currentKeyboardHeightRatio != 0)
            {
                if (panelRectTrans.offsetMin != panelOffsetMinOriginal)
                {// 정상 입력을 마치고 화면 전환되는 경우에도 이부분을 밟습니다. 작동에는 지장이 없도록 처리됨
                    Invoke("DelayedReset", 0.5f);
                }

                currentKeyboardHeightRatio = 0;
            }
        }
    }


    private void SetPanelOffset(float ratio)
    {
        if (UseAnchorPosition3D == true)
        {
            panelRectTrans.anchoredPosition3D = new Vector3(panelAnchor3DOriginal.x, (panelHeightOriginal * ratio), panelAnchor3DOriginal.z);
        }
        else
        {
            panelRectTrans.offsetMin = new Vector2(panelOffsetMinOriginal.x, (panelHeightOriginal * ratio));
        }
    }

    private void ResetPanelOffset()
    {
        if (UseAnchorPosition3D == true)
        {
            panelRectTrans.anchoredPosition3D = panelAnchor3DOriginal;
        }
        else
        {
            panelRectTrans.offsetMin = panelOffsetMinOriginal;            
        }
    }

    private bool CheckForOtherUses()
    {
        var cs = panel.GetComponentsInChildren<InputFieldForScreenKeyboardPanelAdjuster>();
        bool isFocused = false;

        foreach (var c in cs)
        {
            if (c.IsFocused == true)
            {
                isFocused = true;
                break;
            }
        }

        return isFocused;
    }

    public bool IsFocused
    {
        get { return inputField.isFocused; }
    }
    
    protected void DelayedReset()
    {
        if (CheckForOtherUses() == true) return;

        ResetPanelOffset();
    }

    private float GetKeyboardHeightRatio()
    {
        return 0.0f;
    }
}

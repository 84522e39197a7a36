/*
 * Game label that shows either a satellite stage or a game type name, plus an optional pin that
 * starts hidden. The two setters share the two text fields: each fills one and clears the other.
 * Only SetSiNo changes the image gradient.
 */
using RALVEREL;
using RALVEREL.tour;
using MPUIKIT;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIGameLabel : MonoBehaviour, ISiNo
{
    [SerializeField] private MPImage _image;
    [SerializeField] private TextMeshProUGUI _text;
    [SerializeField] private Text _satelliteText;
    [SerializeField] private GameObject _pin;

    private void Awake()
    {
        _pin.SetActive(false);
    }

    public void SetSatelliteStage(_e_satellite_stage stage)
    {
        string str = stage.ConvertString();
        // An empty or whitespace stage string leaves both texts as they were.
        if (!string.IsNullOrWhiteSpace(str))
        {
            _text.text = string.Empty;
            _satelliteText.text = str;
        }
    }

    public void SetSiNo(_e_si_no siNo)
    {
        _text.text = ModuleGameType.ToGameString_List(siNo);
        _satelliteText.text = string.Empty;
        _image.GradientEffect = ModuleGameType.ToGradientEffect(siNo);
    }

    public void SetPin(bool pinToTheTop)
    {
        _pin.SetActive(pinToTheTop);
    }
}

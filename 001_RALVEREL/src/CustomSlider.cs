/*
 * Wraps a UI Slider as a stepped selector of whole-number positions, with optional labelled ticks.
 * Set must run first: it stores the callback, sizes the range and builds ticks by cloning a
 * template inside a Grid object. OnSliderClickUp snaps the released value and reports it, and the
 * clones kept in _listPrefabs are destroyed on rebuild and on destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomSlider : MonoBehaviour
{
    public delegate void delegateSliderChanger(int value_);

    [SerializeField] private Slider _slider;

    [SerializeField] private GameObject _goDivision;

    private delegateSliderChanger _funcCallback;

    List<GameObject> _listPrefabs = new List<GameObject>();

    void Start()
    {

    }

    private void OnDestroy()
    {
        ClearPrefabs();
    }

    /// <summary>
    /// Destroys each clone made by Set, skipping any already destroyed, then empties the list so a
    /// later Set starts fresh.
    /// </summary>
    private void ClearPrefabs()
    {
        for (int i = 0; i < _listPrefabs.Count; ++i)
        {
            if (_listPrefabs[i] != null)
            {
                Destroy(_listPrefabs[i]);
            }
        }

        _listPrefabs.Clear();
    }

    /// <summary>
    /// Shows or hides the child named Text and fills it with the label at idx_; an empty label also
    /// hides the child named Image.
    /// </summary>
    private void SetDivText(bool showText_, Transform tf_, int idx_, List<string> divTextFormat_)
    {
        var text_tf = tf_.Find("Text");
        text_tf.gameObject.SetActive(showText_);
        if (showText_)
        {
            if (null != divTextFormat_
                && idx_ < divTextFormat_.Count)
            {
                text_tf.GetComponent<Text>().text = divTextFormat_[idx_];
            }

            if (string.IsNullOrEmpty(divTextFormat_[idx_]))
            {
                var image_tf = tf_.Find("Image");
                if (null != image_tf)
                {
                    image_tf.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Builds count_ ticks: a standalone Division for index 0, the Grid template for index 1 and
    /// clones for the rest. With count_ 4 the slider runs 0 to 3, and two clones carry labels 2 and
    /// 3. If text is requested and the label count differs from count_, it returns after storing
    /// the callback, leaving range and ticks unchanged.
    /// </summary>
    public void Set(delegateSliderChanger funcCallback_, int count_, bool showDiv_, bool showText_= false, List<string> divTextFormat_ = null)
    {
        _funcCallback = funcCallback_;

        if (showText_
            && count_ != divTextFormat_.Count)
        {
            return;
        }

        _slider.maxValue = count_ - 1;
        _slider.value = 0;

        if (null != _goDivision)
        {
            _goDivision.SetActive(showDiv_);
            if (showDiv_)
            {
                Transform tf_one = null;
                var grid_tf = _goDivision.transform.Find("Grid");
                if (null != grid_tf)
                {
                    tf_one = grid_tf.Find("Division");
                }
                var one_tf = _goDivision.transform.Find("Division");


                SetDivText(showText_, one_tf, 0, divTextFormat_);


                if (null != tf_one)
                {
                    ClearPrefabs();
                    for (int i = 0; i < count_ - 1; ++i)
                    {
                        if (0 == i)
                        {
                            SetDivText(showText_, tf_one, i+1, divTextFormat_);
                        }
                        else
                        {
                            GameObject g = Instantiate(tf_one.gameObject);
                            g.transform.SetParent(grid_tf);
                            g.transform.localPosition = Vector3.zero;
                            g.transform.localScale = Vector3.one;
                            _listPrefabs.Add(g);

                            SetDivText(showText_, g.transform, i+1, divTextFormat_);
                        }
                    }
                }
            }
        }
    }

    public void OnSliderClickUp()
    {
        // Snaps to the nearest whole step, so a release at 2.6 becomes 3 before the callback sees
        // it.
        _slider.value = Mathf.Round(_slider.value);
        if (null != _funcCallback)
        {
            _funcCallback((int)_slider.value);
        }
        //ビューの反映はリターン来てからにしたほうが良い
    }

    public void SetValue(int value_)
    {
        _slider.value = value_;
    }

    public int GetValue()
    {
        // Truncates toward zero; after OnSliderClickUp or SetValue the value is already whole.
        return (int)(_slider.value);
    }
}

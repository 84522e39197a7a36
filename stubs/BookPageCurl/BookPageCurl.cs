// Stand-in for the Book - Page Curl plug-in (global namespace): Paper, BookUtility and its customised Tween component.
using System;
using UnityEngine;

[Serializable]
public class Paper
{
    public GameObject Front;
    public GameObject Back;
}

public static class BookUtility
{
    public static void ShowPage(GameObject page)
    {
        CanvasGroup cg = page.GetComponent<CanvasGroup>() ?? page.AddComponent<CanvasGroup>();
        cg.alpha = 1f;
        cg.blocksRaycasts = true;
    }

    public static void HidePage(GameObject page)
    {
        CanvasGroup cg = page.GetComponent<CanvasGroup>() ?? page.AddComponent<CanvasGroup>();
        cg.alpha = 0f;
        cg.blocksRaycasts = false;
        page.transform.SetAsFirstSibling();
    }

    public static void CopyTransform(Transform from, Transform to)
    {
        to.position = from.position;
        to.localEulerAngles = from.localEulerAngles;
        to.localScale = from.localScale;
    }
}

// Moves a Vector3 from one point to another over a duration, reporting each frame's value; the
// customised copy also carries a second move (_from2 to _to2) that the caller runs itself.
public class Tween : MonoBehaviour
{
    public float duration;
    public float elapsedtime;
    public bool _linear_move_yn;
    public Vector3 _from;
    public Vector3 _to;
    public Vector3 _from2;
    public Vector3 _to2;
    bool _twoMoves;
    Action<Vector3, Tween, bool> _onUpdate;
    Action _onFinish;

    public static Tween ValueTo(bool twoMoves, bool linearMove, GameObject go, Vector3 from, Vector3 to, Vector3 to2, Vector3 from2, float duration, Action<Vector3, Tween, bool> onUpdate, Action onFinish)
    {
        Tween t = go.GetComponent<Tween>() ?? go.AddComponent<Tween>();
        t._twoMoves = twoMoves;
        t._linear_move_yn = linearMove;
        t._from = from;
        t._to = to;
        t._from2 = from2;
        t._to2 = to2;
        t.duration = duration;
        t.elapsedtime = 0f;
        t._onUpdate = onUpdate;
        t._onFinish = onFinish;
        t.enabled = true;
        return t;
    }

    public static Tween ValueTo(bool twoMoves, bool linearMove, GameObject go, Vector3 from, Vector3 to, float duration, Action<Vector3, Tween, bool> onUpdate, Action onFinish)
        => ValueTo(twoMoves, linearMove, go, from, to, to, from, duration, onUpdate, onFinish);

    // The value at elapsed of a move from 'from' to 'to' over duration: straight, or easing out.
    public static float GetNextPosF(bool linearMove, float from, float to, float duration, float elapsed)
    {
        float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
        if (!linearMove) t = 1f - (1f - t) * (1f - t);
        return from + (to - from) * t;
    }

    void Update()
    {
        if (_onUpdate == null && _onFinish == null) return;
        elapsedtime += Time.deltaTime;
        var v = new Vector3(GetNextPosF(_linear_move_yn, _from.x, _to.x, duration, elapsedtime),
                            GetNextPosF(_linear_move_yn, _from.y, _to.y, duration, elapsedtime),
                            GetNextPosF(_linear_move_yn, _from.z, _to.z, duration, elapsedtime));
        _onUpdate?.Invoke(v, this, _twoMoves);
        if (elapsedtime >= duration)
        {
            Action finish = _onFinish;
            _onUpdate = null;
            _onFinish = null;
            enabled = false;
            finish?.Invoke();
        }
    }
}

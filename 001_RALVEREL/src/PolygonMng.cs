/*
 * Animates a five-vertex radar polygon, drawn by a fill UIPolygon and an edge UIPolygon found as
 * named children, from a minimum radius toward five target values. SetDisp maps its inputs onto
 * goal radii. DoUpdateTime then redraws the shape, waiting 0.01 seconds between redraws and
 * interpolating by wall-clock progress over _MoveMSecs milliseconds. SetDisp, Init and OnDisable
 * each stop the running coroutine, so only one coroutine writes the vertices at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;
using RALVEREL;

public class PolygonMng : MonoBehaviour {
    [SerializeField]
    private float _c_min_value = 0.2f;

    [SerializeField]
    private int _MoveMSecs = 500;

    private UIPolygon _fill;
    private UIPolygon _edge;

    private float _wtsd;
    private float _pfr;
    private float _vpip;
    private float _afq;
    private float _sf;

    private System.DateTime _timeStart;
    private System.DateTime _timeEnd;

    private bool _show;

    private Coroutine _update_coroutine;

    private void Start() {
        Transform child_tr = null;

        if (null != (child_tr = this.gameObject.transform.Find("FillObject"))) {
            _fill = child_tr.GetComponent<UIPolygon>();
        }

        if (null != (child_tr = this.gameObject.transform.Find("EdgeObject"))) {
            _edge = child_tr.GetComponent<UIPolygon>();
        }

        _show = false;
    }

    private void FixedUpdate() {
        // The first FixedUpdate after Start draws the minimum shape once.
        if (false == _show) {
            _show = true;
            UpdatePolygon(_c_min_value, _c_min_value, _c_min_value, _c_min_value, _c_min_value);
        }
    }

    public void OnDisable() {
        //++ 꺼지면 코루틴 종료.
        if (null != _update_coroutine) StopCoroutine(_update_coroutine);
        //-- 꺼지면 코루틴 종료.
    }

    /// <summary>
    /// Maps 0..10000 onto _c_min_value.._c_min_value+0.8; with the default 0.2, an input of 5000
    /// gives 0.6 and 10000 gives 1.0.
    /// </summary>
    private float ConvertToGoal(int value_) {
        return _c_min_value + 0.8f * value_ / 10000.0f;
    }

    /// <summary>
    /// Progress 0..10000 interpolates from _c_min_value to goal_: a progress of 5000 toward 0.6
    /// gives 0.4.
    /// </summary>
    private float ConvertToPass(int value_, float goal_) {
        return _c_min_value + (goal_ - _c_min_value) * value_ / 10000.0f;
    }

    public void Init() {
        if (null != _update_coroutine) StopCoroutine(_update_coroutine);
        UpdatePolygon(_c_min_value, _c_min_value, _c_min_value, _c_min_value, _c_min_value);
    }

    public void SetDisp(int wtsd_, int pfr_, int vpip_, int afq_, int sf_) {
        if (null != _update_coroutine) StopCoroutine(_update_coroutine);

        _wtsd = ConvertToGoal(wtsd_);
        _pfr = ConvertToGoal(pfr_);
        _vpip = ConvertToGoal(vpip_);
        _afq = ConvertToGoal(afq_);
        _sf = ConvertToGoal(sf_);

        _timeStart = System.DateTime.Now;
        _timeEnd = System.DateTime.Now + System.TimeSpan.FromMilliseconds(_MoveMSecs);

        _update_coroutine = StartCoroutine(DoUpdateTime());
    }

    IEnumerator DoUpdateTime() {
        while (true) {
            // Elapsed time is scaled so the whole duration is 10000: 250 ms into 500 gives 5000.
            int test = (int)((System.DateTime.Now - _timeStart).TotalMilliseconds * 10000 / (_timeEnd - _timeStart).TotalMilliseconds);

            UpdatePolygon(
                ConvertToPass(test, _wtsd),
                ConvertToPass(test, _pfr),
                ConvertToPass(test, _vpip),
                ConvertToPass(test, _afq),
                ConvertToPass(test, _sf)
            );

            // The last tick's progress can pass 10000, so the final draw sets the exact goals
            // before stopping.
            if(System.DateTime.Now > _timeEnd) {
                UpdatePolygon(_wtsd, _pfr, _vpip, _afq, _sf);
                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    private void UpdatePolygon(float f1_, float f2_, float f3_, float f4_, float f5_) {
        if (null != _fill) {
            // Vertex 0 takes the first value and the rest run in reverse: vertex 1 gets f5_, down
            // to vertex 4, which gets f2_.
            _fill.VerticesDistances[0] = f1_;
            _fill.VerticesDistances[1] = f5_;
            _fill.VerticesDistances[2] = f4_;
            _fill.VerticesDistances[3] = f3_;
            _fill.VerticesDistances[4] = f2_;

            _fill.SetAllDirty();
        }

        if (null != _edge) {
            _edge.VerticesDistances[0] = f1_;
            _edge.VerticesDistances[1] = f5_;
            _edge.VerticesDistances[2] = f4_;
            _edge.VerticesDistances[3] = f3_;
            _edge.VerticesDistances[4] = f2_;

            _edge.SetAllDirty();
        }
    }
}

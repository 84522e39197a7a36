using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dynamically resizes itself to fill the remaining space within a parent's VerticalLayoutGroup.
/// </summary>
public class GGLayoutGroupChild : MonoBehaviour {
    private void Start() {

    }

    /// <summary>
    /// Coroutine that resizes this element to fill remaining vertical space in the parent layout group.
    /// Temporarily disables the parent's VerticalLayoutGroup during resize to avoid recalculation.
    /// </summary>
    public IEnumerator VResize() {
        //현재 컨테이너의 Height를 가져온다
        Transform parent_tf = this.gameObject.transform.parent;
        float parent_height = parent_tf.GetComponent<RectTransform>().rect.height;

        // Returns all descendants, so grandchildren are filtered out below.
        var child_trs = parent_tf.GetComponentsInChildren<Transform>();

        float sum_of_height = 0.0f;
        int count_of_child = 0;

        foreach (var child_tr in child_trs) {
            if (child_tr.parent != parent_tf) {
                continue;
            }

            // Counts this element too, so spacing covers every gap between direct children.
            count_of_child++;

            if (child_tr.gameObject == this.gameObject) {
                continue;
            }

            sum_of_height += child_tr.GetComponent<RectTransform>().sizeDelta.y;
        }

        if (1 < count_of_child) {
            //자신의 갯수 -1 간격을 계산해서 빼준다
            sum_of_height += (count_of_child - 1) * parent_tf.GetComponent<VerticalLayoutGroup>().spacing;
        }

        //자신의 높이 재정의
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(
            this.gameObject.GetComponent<RectTransform>().sizeDelta.x,
            parent_height - sum_of_height
            );

        // Toggling the layout group over one frame forces it to re-lay out with the new size.
        parent_tf.GetComponent<VerticalLayoutGroup>().enabled = false;
        yield return new WaitForEndOfFrame();
        parent_tf.GetComponent<VerticalLayoutGroup>().enabled = true;
    }
}

/*
 * Drives a card Animator's "Progress" parameter: while is_anim_start is set, every frame pushes it
 * to 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CardSqueezeTest : MonoBehaviour
{
    [SerializeField] private Animator _card_anim;

    public bool is_anim_start;
    public bool is_card_open;

    void Start()
    {

    }

    void Update()
    {
        if (is_anim_start)
        {
            _card_anim.SetFloat("Progress", 1);
        }
    }
}

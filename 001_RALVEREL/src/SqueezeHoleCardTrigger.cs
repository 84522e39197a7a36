/*
 * Lets the player peel a card open by dragging upward: drag events map the vertical distance from
 * the press point to a 0 to 1 Progress value on the card Animator, and a full drag sets Open.
 * Releasing short of the full distance snaps the card back closed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SqueezeHoleCardTrigger : MonoBehaviour
{
    [SerializeField] private Animator _card_anim;

    void Start()
    {
        // The handlers are wired through an EventTrigger added at startup, one entry per event
        // type; each lambda casts the generic event data to PointerEventData.
        EventTrigger trigger = gameObject.AddComponent<EventTrigger>();

        //OnPointDown
        EventTrigger.Entry IDLE = new EventTrigger.Entry();
        IDLE.eventID = EventTriggerType.PointerDown;
        IDLE.callback.AddListener((data) => { OnPointerDown((PointerEventData)data); });
        trigger.triggers.Add(IDLE);

        //OnPointUp
        EventTrigger.Entry UP = new EventTrigger.Entry();
        UP.eventID = EventTriggerType.PointerUp;
        UP.callback.AddListener((data) => { OnPointerUp((PointerEventData)data); });
        trigger.triggers.Add(UP);

        //OnDrag
        EventTrigger.Entry Drag = new EventTrigger.Entry();
        Drag.eventID = EventTriggerType.Drag;
        Drag.callback.AddListener((data) => { OnDrag((PointerEventData)data); });
        trigger.triggers.Add(Drag);

        //OnEndDrag
        EventTrigger.Entry EndDrag = new EventTrigger.Entry();
        EndDrag.eventID = EventTriggerType.EndDrag;
        EndDrag.callback.AddListener((data) => { OnEndDrag((PointerEventData)data); });
        trigger.triggers.Add(EndDrag);
    }

    void Update()
    {
    }

    public void OnPointerDown(PointerEventData data)
    {
    }

    public void OnPointerUp(PointerEventData data)
    {
    }

    public void OnDrag(PointerEventData data)
    {
        float progress_amount = GetProgressAmount(data);

        _card_anim.SetFloat("Progress", progress_amount);
        // Open becomes true only at exactly 1, which the clamp gives for any rise of 200 units or
        // more.
        _card_anim.SetBool("Open", 1f == progress_amount);
    }

    public void OnEndDrag(PointerEventData data)
    {
        float progress_amount = GetProgressAmount(data);

        // A full drag leaves the card open; anything short resets it to closed.
        if (1f != progress_amount)
        {
            _card_anim.SetFloat("Progress", 0f);
            _card_anim.SetBool("Open", false);
        }
    }

    float GetProgressAmount(PointerEventData data)
    {
        // Upward distance over 200, clamped: a 50-unit rise gives 0.25, any downward drag gives 0.
        return Mathf.Clamp01((data.position.y - data.pressPosition.y) / 200f);
    }

    public void OnPointerEnter()
    {
    }

    public void OnPointerExit()
    {
    }
}

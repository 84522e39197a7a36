using System;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

using RALVEREL;
using Util;

namespace AltaLor
{
    /// <summary>
    /// Works entirely in BookPanel's local space, where the card fills the right half of the panel:
    /// x from 0 to half the panel width and y from minus to plus half the panel height. Subclasses
    /// can replace the shadow's parent through ShadowParent.
    /// </summary>
    public class GGSqueeze : MonoBehaviour
    {
        /// <summary>
        /// The outermost Canvas above this object, found in Start. transformPointMousePosition
        /// reads its render mode, camera and plane distance, so it stays null, and mouse mapping
        /// cannot work, until Start has found a canvas.
        /// </summary>
        private Canvas canvas;

        /// <summary>
        /// The local frame for every position in this class. With a 400×300 panel the card spans x
        /// 0..200 and y -150..150, and its corners are (0,150), (200,150), (200,-150) and (0,-150);
        /// the examples in later comments use this size. Non-board cards keep it hidden until the
        /// open animation ends.
        /// </summary>
        [SerializeField] private RectTransform BookPanel;
        /// <summary>
        /// Shown in place of BookPanel for non-board cards by Start and OnEnable; OnOpenAniEnd
        /// hides it again and shows BookPanel.
        /// </summary>
        [SerializeField] private GameObject _ani_open_obj;
        /// <summary>
        /// Closing animation. AniStartClose restarts it, and OnCloseEnd puts its Image alpha back
        /// to 1 before deactivating this object, so the next opening does not begin faded.
        /// </summary>
        [SerializeField] private DG.Tweening.DOTweenAnimation _ani_close_obj;
        /// <summary>
        /// Parent of the eight hot spots. Start wires their listeners only if this object is active
        /// at that moment. SetTween(true) hides it during a forward tween, so no pointer-enter can
        /// start a drag then, and InitSqueeze shows it again.
        /// </summary>
        [SerializeField] private GameObject _obj_hot_spot;

        /// <summary>
        /// Turned and moved on every layout frame so that its pivot sits on a fold end point. Start
        /// sizes it to (card width × 2 + height, height × 4), which is 700×1200 for a 400×300
        /// panel. The face, the front and, briefly, the shadow become its children during a fold.
        /// </summary>
        public Image ClippingPlane;
        /// <summary>
        /// Shadow along the fold. Each layout frame copies ClippingPlane's pose onto it at local
        /// zero, then moves it under ShadowParent while keeping that world pose.
        /// </summary>
        public Image _img_shadow;
        /// <summary>
        /// RightPageTransform is the card's rest pose. Both paper images are moved to its world
        /// position before each fold layout, and UpdatePages copies its transform onto the front.
        /// </summary>
        public RectTransform LeftPageTransform, RightPageTransform;
        /// <summary>
        /// Backing field of CurrentPaper; the fold code itself only ever works on papers[0].
        /// </summary>
        [HideInInspector] public int currentPaper = 0;
        /// <summary>
        /// Only papers[0] is read here. Its Front is shown at rest and stays under the fold; its
        /// Back is the sheet that turns over and stays shown after a forward flip.
        /// </summary>
        [HideInInspector] public Paper[] papers;
        /// <summary>
        /// True for a board card. Start and OnEnable then do not hide BookPanel behind the open
        /// animation, SetTopButtonDim leaves the top button alone, and OpenCardStart does not add
        /// its extra 0.15 to the duration.
        /// </summary>
        public bool _board_card_yn = false;

        /// <summary>
        /// Receives the decoded suit and number in InitSqueeze when assigned; _cardImage gets the
        /// matching squeeze sprite from the atlas manager.
        /// </summary>
        [SerializeField] private UICardSqueeze _uiCard;
        [SerializeField] private Image _cardImage;

        /// <summary>
        /// Eight hot spots, one per corner and one per edge. Start adds a PointerEnter entry to
        /// each spot's EventTrigger that starts a drag from the matching corner or along the
        /// matching edge.
        /// </summary>
        [SerializeField] private GameObject _obj_spot_rightbottom;
        [SerializeField] private GameObject _obj_spot_right;
        [SerializeField] private GameObject _obj_spot_righttop;
        [SerializeField] private GameObject _obj_spot_top;
        [SerializeField] private GameObject _obj_spot_bottom;
        [SerializeField] private GameObject _obj_spot_leftbottom;
        [SerializeField] private GameObject _obj_spot_left;
        [SerializeField] private GameObject _obj_spot_lefttop;

        /// <summary>
        /// Optional fields that show the current back and forward speeds. They are formatted with
        /// the invariant culture, so the decimal separator is a dot whatever the device locale.
        /// </summary>
        [SerializeField] private InputField _inputfield_back;
        [SerializeField] private InputField _inputfield_forward;

        /// <summary>
        /// Open button. InitSqueeze shows it and passes the timer to it; TweenForward hides it as
        /// soon as any forward tween starts.
        /// </summary>
        [SerializeField] private GGSqueezeOpenBtn _open_btn;

        /// <summary>
        /// Images that cover the card value. InitSqueeze makes them fully opaque, and TweenUpdate2
        /// sets their alpha from 1 toward 0 while a forward flip runs its second movement.
        /// </summary>
        [SerializeField] private Image[] _img_hide_card_value;
        /// <summary>
        /// Card value given to InitSqueeze; CardDefine decodes it into suit and number.
        /// </summary>
        private ushort _value_card = 0;

        /// <summary>
        /// Whether this view's tab has focus, set by RefreshByTabChange. OnEnable and OnDisable
        /// only dim or undim the top button while it is true.
        /// </summary>
        private bool _focused_yn = false;

        /// <summary>
        /// Raised by Flip after InitCardUI, that is at the end of every forward tween, before
        /// _yn_tweening is cleared.
        /// </summary>
        public UnityEvent OnFlip;

        /// <summary>
        /// Together with EndFlippingPaper, this bounds CurrentPaper to the range
        /// [StartFlippingPaper, EndFlippingPaper + 1].
        /// </summary>
        [HideInInspector]
        public int StartFlippingPaper = 0;

        [HideInInspector]
        public int EndFlippingPaper = 1;

        /// <summary>
        /// Static, so it is shared by every instance. While it is true, Update drives no drag and
        /// ReleasePage returns true without clearing the drag or starting a tween.
        /// </summary>
        private static bool nomore_update;

        /// <summary>
        /// Parent that the shadow ends up under after each layout. By default it is the current
        /// face image, so the shadow is drawn with that image and is hidden whenever the image's
        /// object is inactive. It is virtual so a subclass can choose another parent.
        /// </summary>
        protected virtual RectTransform ShadowParent
        {
            get 
            {
                return _img_right.rectTransform;
            }
        }

        /// <summary>
        /// Public paper index. Assigning a different value clamps it and refreshes the pages;
        /// assigning the current value does nothing at all.
        /// </summary>
        public int CurrentPaper
        {
            get { return currentPaper; }
            set
            {
                if (value != currentPaper)
                {
                    // Clamps to [StartFlippingPaper, EndFlippingPaper + 1]. With the defaults 0
                    // and 1, assigning 5 stores 2 and assigning -1 stores 0. UpdatePages still
                    // runs when the clamped result equals the old value, because only the raw
                    // value was compared.
                    if (value < StartFlippingPaper)
                    {
                        currentPaper = StartFlippingPaper;
                    }
                    else if (value > EndFlippingPaper + 1)
                    {
                        currentPaper = EndFlippingPaper + 1;
                    }
                    else
                    {
                        currentPaper = value;
                    }

                    UpdatePages();
                }
            }
        }

        /// <summary>
        /// Exposes _pos_ebl, the card corner at the other end of the dragged corner's horizontal
        /// edge. CalcCurlCriticalPoints sets it, and it is the zero vector before the first drag.
        /// </summary>
        public Vector3 EndBottomLeft
        {
            get { return _pos_ebl; }
        }

        /// <summary>
        /// Exposes _pos_ebr, the rest position of the corner being dragged; like EndBottomLeft it
        /// changes with every new drag.
        /// </summary>
        public Vector3 EndBottomRight
        {
            get { return _pos_ebr; }
        }

        /// <summary>
        /// The full panel height, which is also the card height used by every edge and area
        /// formula.
        /// </summary>
        public float Height
        {
            get { return BookPanel.rect.height; }
        }

        /// <summary>
        /// When false, hot spots cannot start a drag, Update stops following the mouse and
        /// OnMouseRelease does nothing. A tween that is already running still completes, because
        /// the tween callbacks do not read this flag.
        /// </summary>
        public bool interactable = true;

        /// <summary>
        /// When false, the layouts never pose or show the shadow; it is still moved under
        /// ShadowParent at the end of each layout.
        /// </summary>
        public bool enableShadowEffect = true;

        /// <summary>
        /// When true, every UpdatePages call shows the front again and snaps it to
        /// RightPageTransform. When false, the front stays hidden after UpdatePages until a drag
        /// layout shows it.
        /// </summary>
        [Tooltip("Uncheck this if the book does not contain transparent pages to improve the overall performance")]
        public bool hasTransparentPages = true;

        /// <summary>
        /// Image of papers[0].Front. Every drag layout reassigns it, and InitCardUI fills it the
        /// first time if it is still unassigned.
        /// </summary>
        private Image _img_left
        {
            get;
            set;
        }

        /// <summary>
        /// Image of papers[0].Back. It is reassigned by the same methods and is also what
        /// ShadowParent returns.
        /// </summary>
        private Image _img_right
        {
            get;
            set;
        }

        /// <summary>
        /// One-time setup. It finds the canvas, puts the papers at rest, sizes ClippingPlane and
        /// the shadow from the panel, stores the card's reference area, shows the speed values,
        /// wires the hot spots and, for non-board cards, hides the panel behind the open animation.
        /// </summary>
        private void Start()
        {
            // GetComponentsInParent lists this object first and its ancestors after it, so the
            // last entry is the outermost active canvas. If there is none, the error is logged and
            // canvas stays null.
            Canvas[] cs = GetComponentsInParent<Canvas>();
            if (cs.Length > 0)
            {
                canvas = cs[cs.Length - 1];
            }
            else
            {
                UnityEngine.Debug.LogError("Book Must be a child to canvas diectly or indirectly");
            }

            // Puts papers[0] in its rest state before any drag: both faces hidden and, when
            // hasTransparentPages is set, the front shown at RightPageTransform.
            UpdatePages();

            // w is the card width (half the panel) and h the card height: 200 and 300 for a
            // 400×300 panel.
            float w = BookPanel.rect.width / 2;
            float h = BookPanel.rect.height;

            // Size (2w + h, 4h), which is 700×1200 in the example. Each drag layout chooses the
            // pivot; the choice of 0.25 or 0.75 of this height leaves h on one side of the pivot
            // and 3h on the other.
            ClippingPlane.rectTransform.sizeDelta = new Vector2(w * 2 + h, h + h * 3);

            // diagonal is the card diagonal, sqrt(200² + 300²) ≈ 360.6 in the example.
            float diagonal = Mathf.Sqrt(w * w + h * h);
            // The shadow is w wide and 2 × (w/2 + diagonal) tall, about 2 × (100 + 360.6) ≈ 921.1
            // in the example.
            float shadow_size_y = (w / 2 + diagonal) * 2;
            _img_shadow.rectTransform.sizeDelta = new Vector2(w, shadow_size_y);
            // The pivot sits on the right edge at w/2 up the shadow, 100 / 921.1 ≈ 0.109 in the
            // example. Every layout later replaces it with 0.15 or 0.85.
            _img_shadow.rectTransform.pivot = new Vector2(1, (w / 2 / shadow_size_y));

            {
                // calc polygon area

                List<DoublePoint> comparedList = new List<DoublePoint>();
                // The card rectangle, listed clockwise from the top-left, so GetPolygonArea
                // returns a negative value: -60000 for a 200×300 card. CheckRelease only compares
                // absolute values, so a folded area above 60000 / 3 = 20000 completes the flip.
                comparedList.Add(new DoublePoint(0.0, (double)BookPanel.rect.height / 2));
                comparedList.Add(new DoublePoint((double)BookPanel.rect.width / 2, (double)BookPanel.rect.height / 2));
                comparedList.Add(new DoublePoint((double)BookPanel.rect.width / 2, (double)(-BookPanel.rect.height / 2)));
                comparedList.Add(new DoublePoint(0.0, (double)(-BookPanel.rect.height / 2)));

                _polygonArea = GetPolygonArea(comparedList);
            }

            if (null != _inputfield_back)
            {
                // Shows the starting back speed of 0.3; OnSpeedBack later refreshes this text on
                // every step.
                _inputfield_back.text = _speed_back.ToString("G", CultureInfo.InvariantCulture);
            }

            if (null != _inputfield_forward)
            {
                _inputfield_forward.text = _speed_forward.ToString("G", CultureInfo.InvariantCulture);
            }

            // Each entry fires on PointerEnter, so moving the pointer onto a spot starts a drag
            // without a click. Spots that have no EventTrigger are skipped, and nothing is wired
            // if the hot-spot parent is inactive at Start.
            if (true == _obj_hot_spot.activeSelf)
            {  
                // Bottom-right spot: a free drag of the bottom-right corner.
                EventTrigger trigger_rb = _obj_spot_rightbottom.GetComponent<EventTrigger>();
                if(null != trigger_rb)
                {
                    EventTrigger.Entry entry_rb = new EventTrigger.Entry();
                    entry_rb.eventID = EventTriggerType.PointerEnter;
                    entry_rb.callback.AddListener((data) => { OnMouseDragRightBottom(); });
                    trigger_rb.triggers.Add(entry_rb);
                }

                // Right spot: the bottom-right corner is constrained to slide along the bottom
                // edge (FlipMode.Right).
                EventTrigger trigger_r = _obj_spot_right.GetComponent<EventTrigger>();
                if(null != trigger_r)
                {
                    EventTrigger.Entry entry_r = new EventTrigger.Entry();
                    entry_r.eventID = EventTriggerType.PointerEnter;
                    entry_r.callback.AddListener((data) => { OnMouseDragRight(); });
                    trigger_r.triggers.Add(entry_r);
                }

                // Top-right spot: a free drag of the top-right corner.
                EventTrigger trigger_rt = _obj_spot_righttop.GetComponent<EventTrigger>();
                if(null != trigger_rt)
                {
                    EventTrigger.Entry entry_rt = new EventTrigger.Entry();
                    entry_rt.eventID = EventTriggerType.PointerEnter;
                    entry_rt.callback.AddListener((data) => { OnMouseDragRightTop(); });
                    trigger_rt.triggers.Add(entry_rt);
                }

                // Top spot: the top-left corner is constrained to slide down the left edge
                // (FlipMode.Top).
                EventTrigger trigger_t = _obj_spot_top.GetComponent<EventTrigger>();
                if(null != trigger_t)
                {
                    EventTrigger.Entry entry_t = new EventTrigger.Entry();
                    entry_t.eventID = EventTriggerType.PointerEnter;
                    entry_t.callback.AddListener((data) => { OnMouseDragTop(); });
                    trigger_t.triggers.Add(entry_t);
                }

                // Bottom spot: the bottom-right corner is constrained to slide up the right edge
                // (FlipMode.Bottom).
                EventTrigger trigger_b = _obj_spot_bottom.GetComponent<EventTrigger>();
                if(null != trigger_b)
                {
                    EventTrigger.Entry entry_b = new EventTrigger.Entry();
                    entry_b.eventID = EventTriggerType.PointerEnter;
                    entry_b.callback.AddListener((data) => { OnMouseDragBottom(); });
                    trigger_b.triggers.Add(entry_b);
                }

                // Bottom-left spot: a free drag of the bottom-left corner.
                EventTrigger trigger_lb = _obj_spot_leftbottom.GetComponent<EventTrigger>();
                if(null != trigger_lb)
                {
                    EventTrigger.Entry entry_lb = new EventTrigger.Entry();
                    entry_lb.eventID = EventTriggerType.PointerEnter;
                    entry_lb.callback.AddListener((data) => { OnMouseDragLeftBottom(); });
                    trigger_lb.triggers.Add(entry_lb);
                }

                // Left spot: the top-left corner is constrained to slide along the top edge
                // (FlipMode.Left).
                EventTrigger trigger_l = _obj_spot_left.GetComponent<EventTrigger>();
                if(null != trigger_l)
                {
                    EventTrigger.Entry entry_l = new EventTrigger.Entry();
                    entry_l.eventID = EventTriggerType.PointerEnter;
                    entry_l.callback.AddListener((data) => { OnMouseDragLeft(); });
                    trigger_l.triggers.Add(entry_l);
                }

                // Top-left spot: a free drag of the top-left corner.
                EventTrigger trigger_lt = _obj_spot_lefttop.GetComponent<EventTrigger>();
                if(null != trigger_lt)
                {
                    EventTrigger.Entry entry_lt = new EventTrigger.Entry();
                    entry_lt.eventID = EventTriggerType.PointerEnter;
                    entry_lt.callback.AddListener((data) => { OnMouseDragLeftTop(); });
                    trigger_lt.triggers.Add(entry_lt);
                }
            }

            // Non-board cards start with the panel hidden and the open animation object shown;
            // OnOpenAniEnd swaps the two back.
            if(false == _board_card_yn)
            {
                BookPanel.gameObject.SetActive(false);

                if(null != _ani_open_obj)
                {
                    _ani_open_obj.SetActive(true);
                }
            }
        }

        //이전 버전에서 zorder 때문에 부득이하게 사용
        public void OnEnable()
        {
            // Dims the top button again when a focused view is re-enabled. It also repeats Start's
            // step of hiding the panel behind the open animation object, so each re-enable of a
            // non-board card shows that object again.
            if(true == _focused_yn)
            {
                SetTopButtonDim(true);
            }

            if(false == _board_card_yn)
            {
                BookPanel.gameObject.SetActive(false);

                if(null != _ani_open_obj)
                {
                    _ani_open_obj.SetActive(true);
                }
            }
        }

        //이전 버전에서 zorder 때문에 부득이하게 사용
        public void OnDisable()
        {
            // Undims the top button, but only when this view is the focused one, which pairs with
            // OnEnable.
            if(true == _focused_yn)
            {
                SetTopButtonDim(false);
            }
        }

        /// <summary>
        /// Restarts the closing animation from its beginning, even if it is already playing.
        /// </summary>
        public void AniStartClose()
        {
            _ani_close_obj.DORestart();
        }

        /// <summary>
        /// Puts the animated Image's alpha back to 1 while keeping its RGB, then deactivates this
        /// object, which in turn runs OnDisable.
        /// </summary>
        public void OnCloseEnd()
        {
            _ani_close_obj.GetComponent<Image>().color = new Color(_ani_close_obj.GetComponent<Image>().color.r, _ani_close_obj.GetComponent<Image>().color.g, _ani_close_obj.GetComponent<Image>().color.b, 1);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Records tab focus. On gaining focus, the top button is dimmed if this object is active
        /// and undimmed if it is not; losing focus changes nothing here.
        /// </summary>
        public void RefreshByTabChange(bool next_yn_)
        {
            _focused_yn = next_yn_;

            if(true == _focused_yn)
            {
                SetTopButtonDim(gameObject.activeSelf);
            }
        }

        /// <summary>
        /// Board cards never touch the top button, and a null button from GameUIManager is ignored.
        /// </summary>
        private void SetTopButtonDim(bool dim_yn_)
        {
            if(false == _board_card_yn)
            {
                var top_button = GameUIManager.Instance.GetMultiTableBtn();
                if(null != top_button)
                {
                    top_button.SetDim(dim_yn_, 150f);
                }
            }
        }

        /// <summary>
        /// Steps the back speed by ±0.1 with no bound, so repeated decreases can reach zero or
        /// below. TweenBack uses this value as its duration.
        /// </summary>
        public void OnSpeedBack(bool up_yn_)
        {
            _speed_back += up_yn_ ? 0.1f : -0.1f;

            if(null != _inputfield_back)
            {
                _inputfield_back.text = _speed_back.ToString("G", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Same ±0.1 step for the forward speed, which ReleasePage's forward tween and
        /// OnButtonClickOpen use as their duration.
        /// </summary>
        public void OnSpeedForward(bool up_yn_)
        {
            _speed_forward += up_yn_ ? 0.1f : -0.1f;

            if(null != _inputfield_forward)
            {
                _inputfield_forward.text = _speed_forward.ToString("G", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Puts the card into the revealed rest state. The drag flag is cleared; the plane, the
        /// shadow and the front are hidden; papers[0].Back is shown unfolded at RightPageTransform.
        /// Flip calls it after a forward tween, and InitSqueeze calls it when a Tween component is
        /// present.
        /// </summary>
        private void InitCardUI()
        {
            // reset values
            pageDragging = false;

            // Fills the image references the first time only; later calls keep whatever the drag
            // layouts last assigned.
            if (!_img_left.IsAssigned())
            {
                _img_left = papers[0].Front.GetComponent<Image>();
            }
            if (!_img_right.IsAssigned())
            {
                _img_right = papers[0].Back.GetComponent<Image>();
            }

            // Reparenting with the world position kept takes the images out of ClippingPlane
            // without moving them before their pivots are reset.
            _img_left.transform.SetParent(BookPanel.transform, true);
            _img_left.rectTransform.pivot = new Vector2(0, 0);

            _img_right.transform.SetParent(BookPanel.transform, true);
            // UpdatePages hides both faces here (or, when its one-shot flag is armed, only clears
            // that flag). ShowPage further down shows the back again.
            UpdatePages();

            _img_right.rectTransform.pivot = new Vector2(0, 0);
            _img_right.transform.position = RightPageTransform.transform.position;
            
            // _mode still holds the mode of the flip that just ended. Top and Bottom flips go
            // through the TopDown layouts, which turn the face by 180°, so the face keeps that
            // turn at rest.
            if (_mode == FlipMode.Top || _mode == FlipMode.Bottom)
            {
                _img_right.transform.localEulerAngles = new Vector3(0, 0, 180);
            }
            else
            {
                _img_right.transform.localEulerAngles = Vector3.zero;
            }

            // Hides the fold plane, the shadow and the front, so the back is the only visible
            // paper.
            _img_shadow.gameObject.SetActive(false);
            ClippingPlane.gameObject.SetActive(false);
            _img_left.gameObject.SetActive(false);


            BookUtility.ShowPage(papers[0].Back);
            // papers[0].Back is fetched again, shown, put under BookPanel and placed at the rest
            // position with pivot (0,0) before its pivot is moved.
            _img_right = papers[0].Back.GetComponent<Image>();
            _img_right.transform.SetParent(BookPanel.transform, true);
            BookUtility.ShowPage(_img_right.gameObject);
            _img_right.rectTransform.pivot = new Vector2(0, 0);
            _img_right.transform.position = RightPageTransform.transform.position;

            _img_right.transform.localScale = new Vector2(1, 1);
            // The pivot moves to the centre after placement, so the 180° rotation below turns the
            // face about its own centre.
            _img_right.rectTransform.pivot = new Vector2(0.5f, 0.5f);

            if (_mode == FlipMode.Top || _mode == FlipMode.Bottom)
            {
                _img_right.transform.localEulerAngles = new Vector3(0, 0, 180);
            }
            else
            {
                _img_right.transform.localEulerAngles = Vector3.zero;
            }

            _img_right.gameObject.SetActive(true);
        }

        /// <summary>
        /// Prepares a new squeeze for cardValue_. It stops any running Tween component and resets
        /// the card UI, sets the card art, makes the covers opaque, enables the hot spots and
        /// places the front at rest with the back hidden. timer_ is passed to the open button and
        /// may be null.
        /// </summary>
        public void InitSqueeze(ushort cardValue_, RALVEREL.CardDefine.Category category, gcs_base._s_timer timer_ = null)
        {
            // Only when a Tween component exists is it disabled, _yn_tweening cleared and
            // InitCardUI run; without one, those three steps are skipped.
            Tween tween = gameObject.GetComponent<Tween>();
            if(null != tween)
            {
                tween.enabled = false;
                _yn_tweening = false;
                InitCardUI();
            }

            // CardDefine decodes the value into suit and number; category only affects which
            // squeeze sprite file name is looked up.
            _value_card = cardValue_;
            RALVEREL.CardDefine.Number number = RALVEREL.CardDefine.GetCardNumber(_value_card);
            RALVEREL.CardDefine.Suit suit = RALVEREL.CardDefine.GetCardSuit(_value_card);

            if (_uiCard.IsAssigned())
            {
                _uiCard.SetCard(suit, number);
            }

            if (_cardImage.IsAssigned())
            {
                _cardImage.sprite = RALVEREL.FSMonoSingleton<RALVEREL.SpriteAtlasUGUIManager>.Instance.GetCardSprite(RALVEREL.CardDefine.GetBoardCardSqueezeFileName(suit, number, category));
            }

            for (int loop_hide = 0; loop_hide < _img_hide_card_value.Length; ++loop_hide)
            {
                // 255f / 255f is 1, so each cover becomes opaque white again after an earlier
                // reveal faded it.
                _img_hide_card_value[loop_hide].color = new Color(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
            }

            // Shows the hot spots again after SetTween(true) hid them during the last forward
            // tween.
            _obj_hot_spot.SetActive(true);

            // Show only first two papers
            BookUtility.ShowPage(papers[0].Front);
            BookUtility.HidePage(papers[0].Back);

            // The front is given pivot (0,0), its bottom-left corner, at RightPageTransform with
            // no rotation: the same rest pose the drag layouts give it.
            papers[0].Front.GetComponent<RectTransform>().pivot = new Vector2(0, 0);
            papers[0].Front.transform.position = RightPageTransform.transform.position;
            papers[0].Front.transform.localEulerAngles = new Vector3(0, 0, 0);
            papers[0].Front.SetActive(true);

            // Clears the tween flag and the second-movement latch that TweenUpdate2 uses. This is
            // the only place _elapsedtime is set back to zero, so each new reveal needs
            // InitSqueeze first.
            _yn_tweening = false;

            _duration = 0;
            _elapsedtime = 0;

            clipping_pos = Vector3.zero;

            _pos_update_prev = Vector3.zero;

            // The open button is shown only when assigned; it receives timer_ as given, including
            // null.
            if(null != _open_btn)
            {
                _open_btn.gameObject.SetActive(true);

                _open_btn.InitTimer(timer_);
            }
        }

        public void MoveUp()
        {
            test_pos_mouse.y += 0.3f;
        }

        public void MoveDown()
        {
            test_pos_mouse.y -= 0.3f;
        }

        public void MoveLeft()
        {
            test_pos_mouse.x -= 0.3f;
        }

        public void MoveRight()
        {
            test_pos_mouse.x += 0.3f;
        }

        /// <summary>
        /// Converts a world point into BookPanel local coordinates; z is dropped to 0 by the
        /// Vector2 in between.
        /// </summary>
        public Vector3 transformPoint(Vector3 global)
        {
            Vector2 local = BookPanel.InverseTransformPoint(global); // this is a bug from unity ui system, doesn't work with screen coordinates
            return local;
        }

        // 커서 마우스 포지션을 넘기면 마우스의 BookPanel 기준 좌표는 이렇게 변경이 되어 나온다
        public Vector3 transformPointMousePosition(Vector3 mouseScreenPos)
        {
            // Every branch returns a BookPanel-local point with z = 0, because each result passes
            // through a Vector2. For a screen-space-camera canvas, the screen point is first
            // projected onto the canvas plane at planeDistance.
            if (canvas.renderMode == RenderMode.ScreenSpaceCamera)
            {
                Vector3 worldPoint = canvas.worldCamera.ScreenToWorldPoint(new Vector3(mouseScreenPos.x, mouseScreenPos.y, canvas.planeDistance));
                Vector2 vec22 = BookPanel.InverseTransformPoint(worldPoint);
                return vec22;
            }
            else if (canvas.renderMode == RenderMode.WorldSpace)
            {
                // it doesn't work with the normal unity ray cast, this is the replacement
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                Vector3 p1 = transform.TransformPoint(_pos_ebr);
                Vector3 p2 = transform.TransformPoint(_pos_ebl);
                Vector3 p3 = transform.TransformPoint(_st);

                Plane plane = new Plane(p1, p2, p3);
                float enter;
                // The Raycast result is not checked. A ray parallel to the plane leaves enter at
                // 0, which makes the result the ray origin converted to local space.
                plane.Raycast(ray, out enter);
                Vector2 vec_world = BookPanel.InverseTransformPoint(ray.GetPoint(enter));
                return vec_world;
            }
            else
            {
                // Overlay canvas: screen pixels already are world units, so the screen position is
                // converted directly.
                Vector2 vec_screen = BookPanel.InverseTransformPoint(mouseScreenPos);
                return vec_screen;
            }
        }

        /// <summary>
        /// Puts papers[0] back in its rest stacking. Both faces are hidden and placed under
        /// BookPanel, then, when hasTransparentPages is set, the front is shown at
        /// RightPageTransform as sibling 1. Each Drag*ToPoint method calls it, so it also runs on
        /// every drag frame and tween step.
        /// </summary>
        public void UpdatePages()
        {
            // One-shot skip. After SetTween(true), the first UpdatePages call only clears the flag
            // and leaves the pages untouched. In a forward tween that first call comes from the
            // reset at the start of its first layout.
            if(true == _yn_tween)
            {
                SetTween(false);
                return;
            }

            // SetParent keeps world positions, so the faces do not move; they only leave
            // ClippingPlane.
            BookUtility.HidePage(papers[0].Front);
            papers[0].Front.transform.SetParent(BookPanel.transform);
            BookUtility.HidePage(papers[0].Back);
            papers[0].Back.transform.SetParent(BookPanel.transform);

            if (hasTransparentPages)
            {
                BookUtility.ShowPage(papers[0].Front);
                // Sibling index 1 places the front right after BookPanel's first child in draw
                // order.
                papers[0].Front.transform.SetSiblingIndex(1);
                BookUtility.CopyTransform(RightPageTransform.transform, papers[0].Front.transform);
            }
        }

        /// <summary>
        /// radius1 is the length of the dragged corner's horizontal edge, which is always the card
        /// width, and radius2 is the card diagonal. For a 200×300 card they are 200 and about
        /// 360.6; CalcCurlCriticalPoints sets both.
        /// </summary>
        float radius1, radius2;

        /// <summary>
        /// _sb is the far end of the dragged corner's horizontal edge, and its y is the edge line
        /// on which t1 is first found. _st is the corner vertically opposite _sb; world-space mouse
        /// mapping uses it as a third plane point.
        /// </summary>
        Vector3 _sb;
        Vector3 _st;
        /// <summary>
        /// _pos_corner is the dragged corner's current position, _pos_ebr its rest position,
        /// _pos_ebl the other corner on its horizontal edge, and _pos_now the eased position the
        /// layout follows.
        /// </summary>
        Vector3 _pos_corner, _pos_ebr, _pos_ebl, _pos_now;

        /// <summary>
        /// Starts a free drag of the bottom-right corner. A second enter while a drag is running is
        /// ignored, and no drag starts while a tween runs or while the card is not interactable.
        /// </summary>
        public void OnMouseDragRightBottom()
        {
            if (true == pageDragging)
                return;

            if (interactable && true == !_yn_tweening)
            {
                pageDragging = true;
                _mode = FlipMode.Normal;
                _mode_sub = FlipModeSub.RightBottom;

                // The fixed corners must be stored before the first layout, because both the
                // layout and world-space mouse mapping read them.
                CalcCurlCriticalPoints(_mode_sub);
                // The first frame uses the raw mouse point; Update eases from that point on later
                // frames.
                _pos_now = transformPointMousePosition(Input.mousePosition);
                DragRightBottomToPoint(_pos_now);
            }
        }

        /// <summary>
        /// 우하단 코너 방식으로 카드를 드래그 했을때
        /// L과 Front는 Front를 뒤지집고 뒤에 가린 상태
        /// B와 Back는 Back이 오른쪽
        /// BookPanel 기준 => ClippingPlane 안 시작 좌표
        /// </summary>
        public void DragRightBottomToPoint(Vector3 point, bool init_yn_ = false)
        {
            // Resets the front, the face, the shadow and the plane to the rest pose for a
            // bottom-right fold, then lays out the fold at point unless init_yn_ is set. The
            // layout calls this with init_yn_ true on every non-drag frame, so each frame rebuilds
            // the pose from this reset instead of piling transforms on top of the last frame.
            UpdatePages();

            // Set the left (static) page
            _img_left = papers[0].Front.GetComponent<Image>();
            _img_left.transform.SetParent(BookPanel.transform, true);
            BookUtility.ShowPage(_img_left.gameObject);
            _img_left.rectTransform.pivot = new Vector2(0, 0);
            // The front goes to RightPageTransform with pivot (0,0), and any rotation or scale
            // left from the previous frame is cleared.
            _img_left.transform.position = RightPageTransform.transform.position;
            _img_left.transform.localEulerAngles = new Vector3(0, 0, 0);
            _img_left.transform.localScale = new Vector2(1, 1);

            if (_img_left.gameObject.activeSelf == false)
                _img_left.gameObject.SetActive(true);

            // Set the right page 
            _img_right = papers[0].Back.GetComponent<Image>();

            _img_right.transform.SetParent(BookPanel.transform, true);
            BookUtility.ShowPage(_img_right.gameObject);
            // Pivot (0,0), the image's bottom-left, is the corner that lands on the dragged
            // bottom-right point once the sheet is turned over. The other three resets use the
            // mirrored corner in the same way.
            _img_right.rectTransform.pivot = new Vector2(0, 0);
            _img_right.transform.position = RightPageTransform.transform.position;
            _img_right.transform.localEulerAngles = new Vector3(0, 0, 0);
            _img_right.transform.localScale = new Vector2(1, 1);
            _img_right.rectTransform.pivot = new Vector2(0, 0);
            // The face stays hidden until the layout places it, so a frame that ends early with
            // MoveMode.None shows no turned-over part.
            _img_right.gameObject.SetActive(false);

            _img_shadow.gameObject.SetActive(false);

            // The pivot is on the plane's right edge, a quarter of its height from the bottom:
            // with a 4h plane that is h below the pivot and 3h above it. The layout may switch it
            // to 0.75.
            ClippingPlane.rectTransform.pivot = new Vector2(1, 0.25f);
            ClippingPlane.transform.position = RightPageTransform.transform.position;
            ClippingPlane.transform.localEulerAngles = new Vector3(0, 0, 0);
            ClippingPlane.transform.localScale = new Vector2(1, 1);
            ClippingPlane.gameObject.SetActive(true);

            // init_yn_ true means the caller will do the layout itself right after this reset.
            if (false == init_yn_)
            {
                UpdateBookRBTLToPoint(true, point);
            }
        }

        /// <summary>
        /// Edge drag from the right spot: the bottom-right corner only moves horizontally
        /// (FlipMode.Right) and starts exactly at its rest point.
        /// </summary>
        public void OnMouseDragRight()
        {
            if (true == pageDragging)
                return;

            if (interactable && true == !_yn_tweening)
            {
                pageDragging = true;
                _mode = FlipMode.Right;
                _mode_sub = FlipModeSub.RightBottom;

                CalcCurlCriticalPoints(_mode_sub);

                _pos_mouse_drag_start = transformPointMousePosition(Input.mousePosition);
                // The mouse point is replaced by the corner (W, -H), keeping only its z, so the
                // start does not depend on where the pointer entered the spot.
                _pos_mouse_drag_start = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2, _pos_mouse_drag_start.z);

                _pos_now = _pos_mouse_drag_start;
                DragRightBottomToPoint(_pos_now);
            }
        }

        /// <summary>
        /// FlipMode.Top: the top-left corner starts at (0, H). UpdateBook then pins x to 0, so the
        /// corner slides down the left edge.
        /// </summary>
        public void OnMouseDragTop()
        {
            if (true == pageDragging)
                return;

            if (interactable && true == !_yn_tweening)
            {
                pageDragging = true;
                _mode = FlipMode.Top;
                _mode_sub = FlipModeSub.LeftTop;

                CalcCurlCriticalPoints(_mode_sub);

                _pos_mouse_drag_start = transformPointMousePosition(Input.mousePosition);
                _pos_mouse_drag_start = new Vector3(0, BookPanel.rect.height / 2, _pos_mouse_drag_start.z);

                _pos_now = _pos_mouse_drag_start;
                DragLeftTopToPoint(_pos_now);
            }
        }

        /// <summary>
        /// FlipMode.Bottom: the bottom-right corner starts at (W, -H). UpdateBook pins x to W, so
        /// the corner slides up the right edge.
        /// </summary>
        public void OnMouseDragBottom()
        {
            if (true == pageDragging)
                return;

            if (interactable && true == !_yn_tweening)
            {
                pageDragging = true;
                _mode = FlipMode.Bottom;
                _mode_sub = FlipModeSub.RightBottom;

                CalcCurlCriticalPoints(_mode_sub);
                
                _pos_mouse_drag_start = transformPointMousePosition(Input.mousePosition);
                _pos_mouse_drag_start = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2, _pos_mouse_drag_start.z);

                _pos_now = _pos_mouse_drag_start;
                DragRightBottomToPoint(_pos_now);
            }
        }

        /// <summary>
        /// FlipMode.Left: the top-left corner starts at (0, H). UpdateBook pins y to H, so the
        /// corner slides along the top edge.
        /// </summary>
        public void OnMouseDragLeft()
        {
            if (true == pageDragging)
                return;

            if (interactable && true == !_yn_tweening)
            {
                pageDragging = true;
                _mode = FlipMode.Left;
                _mode_sub = FlipModeSub.LeftTop;

                CalcCurlCriticalPoints(_mode_sub);
                
                _pos_mouse_drag_start = transformPointMousePosition(Input.mousePosition);
                _pos_mouse_drag_start = new Vector3(0, BookPanel.rect.height / 2, _pos_mouse_drag_start.z);

                _pos_now = _pos_mouse_drag_start;
                DragLeftTopToPoint(_pos_now);
            }
        }

        /// <summary>
        /// Starts a free drag of the top-right corner, with the same guards as the other hot spots.
        /// </summary>
        public void OnMouseDragRightTop()
        {
            if (true == pageDragging)
                return;

            if (interactable && true == !_yn_tweening)
            {
                pageDragging = true;
                _mode = FlipMode.Normal;
                _mode_sub = FlipModeSub.RightTop;

                CalcCurlCriticalPoints(_mode_sub);

                _pos_now = transformPointMousePosition(Input.mousePosition);
                DragRightTopToPoint(_pos_now);
            }
        }

        /// <summary>
        /// Same reset as DragRightBottomToPoint, but for a top-right fold. The face pivot is its
        /// top-left corner (0,1), and the plane pivot sits a quarter of its height from the top
        /// (0.75).
        /// </summary>
        public void DragRightTopToPoint(Vector3 point, bool init_yn_ = false)
        {
            UpdatePages();

            // Set the left (static) page
            _img_left = papers[0].Front.GetComponent<Image>();

            _img_left.transform.SetParent(BookPanel.transform, true);
            BookUtility.ShowPage(_img_left.gameObject);
            _img_left.rectTransform.pivot = new Vector2(0, 0);
            _img_left.transform.position = RightPageTransform.transform.position;
            _img_left.transform.localEulerAngles = new Vector3(0, 0, 0);
            _img_left.transform.localScale = new Vector2(1, 1);

            if (_img_left.gameObject.activeSelf == false)
                _img_left.gameObject.SetActive(true);

            // Set the right page 
            _img_right = papers[0].Back.GetComponent<Image>();
            _img_right.transform.SetParent(BookPanel.transform, true);
            BookUtility.ShowPage(_img_right.gameObject);
            _img_right.rectTransform.pivot = new Vector2(0, 1);
            _img_right.transform.position = RightPageTransform.transform.position;
            _img_right.transform.localEulerAngles = new Vector3(0, 0, 0);
            _img_right.transform.localScale = new Vector2(1, 1);
            _img_right.rectTransform.pivot = new Vector2(0, 1);
            _img_right.gameObject.SetActive(false);

            _img_shadow.gameObject.SetActive(false);

            ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            ClippingPlane.transform.position = RightPageTransform.transform.position;
            ClippingPlane.transform.localEulerAngles = new Vector3(0, 0, 0);
            ClippingPlane.transform.localScale = new Vector2(1, 1);
            ClippingPlane.gameObject.SetActive(true);

            if (false == init_yn_)
            {
                UpdateBookRTTLToPoint(true, point);
            }
        }

        /// <summary>
        /// Lays out a straight vertical fold for a corner moved along the top edge to point_.x,
        /// doing the whole layout itself instead of handing off to a separate update method.
        /// ClippingPlane is mirrored on x with its pivot at (0, 0.5), and both images become its
        /// children.
        /// </summary>
        public void DragRightToPoint(Vector3 point_)
        {
            ClippingPlane.rectTransform.pivot = new Vector2(1f, 0.65f);
            UpdatePages();

            // Set the left (static) page
            _img_left = papers[0].Front.GetComponent<Image>();
            BookUtility.ShowPage(_img_left.gameObject);
            _img_left.rectTransform.pivot = new Vector2(0, 0);
            _img_left.transform.position = RightPageTransform.transform.position;
            _img_left.transform.localEulerAngles = new Vector3(0, 0, 0);

            // Set the right page 
            _img_right = papers[0].Back.GetComponent<Image>();
            BookUtility.ShowPage(_img_right.gameObject);
            _img_right.transform.position = RightPageTransform.transform.position;
            _img_right.transform.localEulerAngles = new Vector3(0, 0, 0);
            _img_right.GetComponent<RectTransform>().pivot = new Vector2(0, 1);
            _img_right.transform.localScale = new Vector2(1, 1);
            _img_right.gameObject.SetActive(false);

            _img_shadow.gameObject.SetActive(false);
            ClippingPlane.gameObject.SetActive(true);

            _img_left.transform.SetParent(BookPanel.transform, true);
            _img_right.transform.SetParent(ClippingPlane.transform, true);

            ClippingPlane.rectTransform.pivot = new Vector2(0, 0.5f);
            ClippingPlane.rectTransform.localScale = new Vector3(-1f, 1f, 1f);
            ClippingPlane.transform.localEulerAngles = Vector3.zero;
            // The fold sits midway between point_.x and the right edge W, at x = W - (W - x)/2 on
            // the top edge y = H. For W = 200 and x = 80 it is at 140.
            ClippingPlane.transform.position = BookPanel.transform.TransformPoint(new Vector3(BookPanel.rect.width / 2 - (BookPanel.rect.width / 2 - point_.x) / 2, BookPanel.rect.height / 2));

            // The face's edge goes to point_.x itself (80 in that example), twice as far from W as
            // the fold.
            _img_right.transform.position = BookPanel.transform.TransformPoint(new Vector3(BookPanel.rect.width / 2 - (BookPanel.rect.width / 2 - point_.x), BookPanel.rect.height / 2));
            _img_right.transform.localEulerAngles = Vector3.zero;
            // Scale -1 on x mirrors the face, the way a turned-over sheet shows its other side.
            _img_right.transform.localScale = new Vector2(-1, 1);
            _img_right.GetComponent<RectTransform>().pivot = new Vector2(0, 1);

            if (_img_right.gameObject.activeSelf == false)
                _img_right.gameObject.SetActive(true);

            _img_left.transform.SetParent(ClippingPlane.transform, true);
            _img_left.transform.SetAsFirstSibling();

            // The shadow copies ClippingPlane's pose with mirrored scale and pivot (1, 0.75), then
            // moves under ShadowParent while keeping that world pose.
            if (enableShadowEffect)
            {
                _img_shadow.rectTransform.SetParent(ClippingPlane.transform, true);
                _img_shadow.transform.localPosition = new Vector3(0, 0, 0);
                _img_shadow.transform.localEulerAngles = new Vector3(0, 0, 0);
                _img_shadow.transform.localScale = new Vector2(-1, 1);
                _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.75f);
                _img_shadow.rectTransform.SetParent(ShadowParent, true);
                _img_shadow.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Starts a free drag of the bottom-left corner.
        /// </summary>
        public void OnMouseDragLeftBottom()
        {
            if (true == pageDragging)
                return;

            if (interactable && true == !_yn_tweening)
            {
                pageDragging = true;
                _mode = FlipMode.Normal;
                _mode_sub = FlipModeSub.LeftBottom;

                CalcCurlCriticalPoints(_mode_sub);

                _pos_now = transformPointMousePosition(Input.mousePosition);
                DragLeftBottomToPoint(_pos_now);
            }
        }

        /// <summary>
        /// Reset for a bottom-left fold. The face pivot is (1,0), its bottom-right corner, and the
        /// plane pivot is at 0.75 of its height.
        /// </summary>
        public void DragLeftBottomToPoint(Vector3 point, bool init_yn_ = false)
        {
            UpdatePages();

            // Set the left (static) page
            _img_left = papers[0].Front.GetComponent<Image>();

            _img_left.transform.SetParent(BookPanel.transform, true);
            BookUtility.ShowPage(_img_left.gameObject);
            _img_left.rectTransform.pivot = new Vector2(0, 0);
            _img_left.transform.position = RightPageTransform.transform.position;
            _img_left.transform.localEulerAngles = new Vector3(0, 0, 0);
            _img_left.transform.localScale = new Vector2(1, 1);

            if (_img_left.gameObject.activeSelf == false)
                _img_left.gameObject.SetActive(true);

            // Set the right page 
            _img_right = papers[0].Back.GetComponent<Image>();

            _img_right.transform.SetParent(BookPanel.transform, true);
            BookUtility.ShowPage(_img_right.gameObject);
            _img_right.rectTransform.pivot = new Vector2(0, 0);
            _img_right.transform.position = RightPageTransform.transform.position;
            _img_right.transform.localEulerAngles = new Vector3(0, 0, 0);
            _img_right.transform.localScale = new Vector2(1, 1);
            _img_right.rectTransform.pivot = new Vector2(1, 0);
            _img_right.gameObject.SetActive(false);

            _img_shadow.gameObject.SetActive(false);

            ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            ClippingPlane.transform.position = RightPageTransform.transform.position;
            ClippingPlane.transform.localEulerAngles = new Vector3(0, 0, 0);
            ClippingPlane.transform.localScale = new Vector2(1, 1);
            ClippingPlane.gameObject.SetActive(true);

            if (false == init_yn_)
            {
                UpdateBookLBTRToPoint(true, point);
            }
        }

        /// <summary>
        /// Starts a free drag of the top-left corner.
        /// </summary>
        public void OnMouseDragLeftTop()
        {
            if (true == pageDragging)
                return;

            if (interactable && true == !_yn_tweening)
            {
                pageDragging = true;
                _mode = FlipMode.Normal;
                _mode_sub = FlipModeSub.LeftTop;

                CalcCurlCriticalPoints(_mode_sub);
                
                _pos_now = transformPointMousePosition(Input.mousePosition);
                DragLeftTopToPoint(_pos_now);
            }
        }

        /// <summary>
        /// Reset for a top-left fold. The face pivot is (1,1), its top-right corner, and the plane
        /// pivot is at 0.75. OpenCardStart and the Top and Left edge modes also use this reset.
        /// </summary>
        public void DragLeftTopToPoint(Vector3 point, bool init_yn_ = false)
        {
            UpdatePages();

            // Set the left (static) page
            _img_left = papers[0].Front.GetComponent<Image>();
            _img_left.transform.SetParent(BookPanel.transform, true);

            BookUtility.ShowPage(_img_left.gameObject);
            _img_left.rectTransform.pivot = new Vector2(0, 0);
            _img_left.transform.position = RightPageTransform.transform.position;
            _img_left.transform.localEulerAngles = new Vector3(0, 0, 0);
            _img_left.transform.localScale = new Vector2(1, 1);

            if (_img_left.gameObject.activeSelf == false)
                _img_left.gameObject.SetActive(true);

            // Set the right page 
            _img_right = papers[0].Back.GetComponent<Image>();
            _img_right.transform.SetParent(BookPanel.transform, true);

            BookUtility.ShowPage(_img_right.gameObject);
            _img_right.rectTransform.pivot = new Vector2(0, 0);
            _img_right.transform.position = RightPageTransform.transform.position;
            _img_right.transform.localEulerAngles = new Vector3(0, 0, 0);
            _img_right.transform.localScale = new Vector2(1, 1);
            _img_right.rectTransform.pivot = new Vector2(1, 1);
            _img_right.gameObject.SetActive(false);

            _img_shadow.gameObject.SetActive(false);

            ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            ClippingPlane.transform.position = RightPageTransform.transform.position;
            ClippingPlane.transform.localEulerAngles = new Vector3(0, 0, 0);
            ClippingPlane.transform.localScale = new Vector2(1, 1);
            ClippingPlane.gameObject.SetActive(true);

            if (false == init_yn_)
            {
                UpdateBookLTTRToPoint(true, point);
            }
        }

        /// <summary>
        /// Releasing the pointer always sends the card back; only CheckRelease can send it forward.
        /// Nothing happens when no drag is active, because ReleasePage checks pageDragging.
        /// </summary>
        public void OnMouseRelease()
        {
            if (interactable)
            {
                ReleasePage(ReleaseMode.Back);
            }
        }

        /// <summary>
        /// End of the opening animation: shows the panel and hides the animation object, undoing
        /// what Start and OnEnable did.
        /// </summary>
        public void OnOpenAniEnd()
        {
            BookPanel.gameObject.SetActive(true);

            if(null != _ani_open_obj)
            {
                _ani_open_obj.SetActive(false);
            }
        }

        /// <summary>
        /// Ends the active drag and starts the tween back or forward. It always returns true, and
        /// CheckRelease passes that up so UpdateBook skips the layout for that frame. Without an
        /// active drag it does nothing.
        /// </summary>
        public bool ReleasePage(ReleaseMode release_mode_)
        {
            if (pageDragging == true)
            {
                // While the static stop flag is set, the drag flag stays set and no tween starts.
                if (nomore_update)
                {
                    return true;
                }

                // Cleared before the tween starts, so Update stops feeding mouse positions while
                // the tween drives _pos_now.
                pageDragging = false;

                if (release_mode_ == ReleaseMode.Back)
                {
                    TweenBack();
                }
                else
                {
                    // Forward: hides the hot spots and arms UpdatePages' one-shot skip, then
                    // completes the flip at the forward speed with the linear flag off.
                    SetTween(true);
                    TweenForward(false, _speed_forward);
                }

            }

            return true;
        }

        /// <summary>
        /// _yn_tweening is true from the start of TweenForward or TweenBack until that tween's
        /// completion callback. While it is true no drag can start and OpenCardStart returns at
        /// once. _yn_tween is the one-shot flag read by UpdatePages.
        /// </summary>
        private bool _yn_tweening = false;
        private bool _yn_tween = false;

        /// <summary>
        /// Arms or clears the UpdatePages skip. Arming also hides the hot spots; clearing does not
        /// show them again, which is left to InitSqueeze.
        /// </summary>
        private void SetTween(bool yn_tween_)
        {
            _yn_tween = yn_tween_;

            if(true == _yn_tween)
            {
                _obj_hot_spot.SetActive(false);
            }
        }

        /// <summary>
        /// Runs only while dragging and interactable; during tweens the Tween callbacks drive the
        /// layout instead.
        /// </summary>
        private void Update()
        {
            if (nomore_update)
                return;

            if (pageDragging && interactable)
            {
                UpdateBook();
            }
        }

        /// <summary>
        /// One drag frame. It eases _pos_now toward the mouse, constrained according to _mode, lets
        /// CheckRelease end the drag, and otherwise lays out the fold for the corner in _mode_sub.
        /// </summary>
        public void UpdateBook()
        {
            // Any other mode value leaves the frame untouched.
            if(FlipMode.Normal != _mode && FlipMode.Left != _mode && FlipMode.Top != _mode && FlipMode.Right != _mode && FlipMode.Bottom != _mode)
                return;

            Vector3 pos_mouse_now = _pos_now;
            if(FlipMode.Normal == _mode)
            {
                // Moves Time.deltaTime × 10 of the remaining distance. At 60 fps that is about
                // 0.167, so the corner closes a sixth of the gap each frame; Lerp clamps its
                // factor, so a frame of 0.1 s or longer jumps straight to the mouse.
                pos_mouse_now = Vector3.Lerp(pos_mouse_now, transformPointMousePosition(Input.mousePosition), Time.deltaTime * 10);
            }
            else if(FlipMode.Left == _mode)
            {
                Vector3 pos_now = transformPointMousePosition(Input.mousePosition);
                // Left: y pinned to the top edge H, so only x follows the mouse.
                pos_now = new Vector3(pos_now.x, BookPanel.rect.height / 2, pos_now.z);
                pos_mouse_now = Vector3.Lerp(pos_mouse_now, pos_now, Time.deltaTime * 10);
            }
            else if(FlipMode.Top == _mode)
            {
                Vector3 pos_now = transformPointMousePosition(Input.mousePosition);
                // Top: x pinned to the left edge 0, so only y follows the mouse.
                pos_now = new Vector3(0, pos_now.y, pos_now.z);
                pos_mouse_now = Vector3.Lerp(pos_mouse_now, pos_now, Time.deltaTime * 10);
            }
            else if(FlipMode.Right == _mode)
            {
                Vector3 pos_now = transformPointMousePosition(Input.mousePosition);
                // Right: y pinned to the bottom edge -H.
                pos_now = new Vector3(pos_now.x, -BookPanel.rect.height / 2, pos_now.z);
                pos_mouse_now = Vector3.Lerp(pos_mouse_now, pos_now, Time.deltaTime * 10);
            }
            else if(FlipMode.Bottom == _mode)
            {
                Vector3 pos_now = transformPointMousePosition(Input.mousePosition);
                // Bottom: x pinned to the right edge W.
                pos_now = new Vector3(BookPanel.rect.width / 2, pos_now.y, pos_now.z);
                pos_mouse_now = Vector3.Lerp(pos_mouse_now, pos_now, Time.deltaTime * 10);
            }

            {
                // Checked before _pos_now is updated, so a tween started by a release begins at
                // the last laid-out position rather than at the new one.
                if (CheckRelease(_mode, pos_mouse_now) == true)
                    return;
            }
            
            _pos_now = pos_mouse_now;

            // Only _mode_sub selects the layout. The edge modes reuse the corner layouts and reach
            // their straight-fold cases through the coordinate pinned above.
            if(FlipModeSub.RightBottom == _mode_sub)
            {
                UpdateBookRBTLToPoint(false, _pos_now);
            }
            else if(FlipModeSub.LeftBottom == _mode_sub)
            {
                UpdateBookLBTRToPoint(false, _pos_now);
            }
            else if(FlipModeSub.RightTop == _mode_sub)
            {
                UpdateBookRTTLToPoint(false, _pos_now);
            }
            else if(FlipModeSub.LeftTop == _mode_sub)
            {
                UpdateBookLTTRToPoint(false, _pos_now);
            }
        }

        /// <summary>
        /// End of a forward tween: shows the revealed face at rest, then raises OnFlip. The tween's
        /// completion callback clears _yn_tweening only after this returns.
        /// </summary>
        public void Flip()
        {
            InitCardUI();

            if (null != OnFlip)
            {
                OnFlip.Invoke();
            }
        }

        /// <summary>
        /// The open button uses the forward speed as the duration.
        /// </summary>
        public void OnButtonClickOpen()
        {
            OpenCardStart(_speed_forward);
        }

        /// <summary>
        /// Turns the card over without a drag, or completes a drag that is in progress. From rest
        /// it sets up a top-edge drag (FlipMode.Left) just inside the top-left corner and, for
        /// non-board cards, adds 0.15 to the duration. Then it runs a linear forward tween.
        /// </summary>
        public void OpenCardStart(float secs_)
        {
            if (true == _yn_tweening)
                return;

            // When a drag is active, its mode and _pos_now are kept and the tween starts from
            // there.
            if (false == pageDragging) 
            {
                _mode = FlipMode.Left;
                _mode_sub = FlipModeSub.LeftTop;

                CalcCurlCriticalPoints(_mode_sub);

                _pos_mouse_drag_start = new Vector3(0, BookPanel.rect.height / 2);
                // x = 1 rather than 0 keeps the corner off its rest point; at exactly (0, H) the
                // layout reports MoveMode.None and draws no fold.
                _pos_now = new Vector3(1, BookPanel.rect.height / 2);
                DragLeftTopToPoint(_pos_now);

                if(false == _board_card_yn)
                {
                    secs_ += 0.15f;
                }
            }

            // Clearing the drag flag hands control from Update to the tween.
            pageDragging = false;
            SetTween(true);
            TweenForward(true, secs_);
        }

        /// <summary>
        /// Starts a new forward tween from the current _pos_now with a fixed duration of 0.3 and
        /// the linear flag off.
        /// </summary>
        public void OpenCardSpeedUp()
        {
            TweenForward(false, 0.3f);
        }

        /// <summary>
        /// Starts the completion tween. The dragged corner goes from _pos_now to the far end of its
        /// travel, while to2 and from2 feed TweenUpdate2's second movement of the plane and the
        /// front. On completion, Flip runs and _yn_tweening is cleared.
        /// </summary>
        public void TweenForward(bool linear_move_yn_, float ani_secs_)
        {
            if(null != _open_btn)
            {
                _open_btn.gameObject.SetActive(false);
            }

            _yn_tweening = true;
            Vector3 to = Vector3.zero;
            Vector3 to2 = Vector3.zero;
            Vector3 from2 = Vector3.zero;
            // A free drag sends the corner to the other end of its horizontal edge; for example,
            // bottom-right (W, -H) goes to (0, -H). to2 is always RightPageTransform's local
            // position. from2 takes the x of the edge the fold starts from, or the y for Top and
            // Bottom, together with the plane's other current coordinate.
            if (_mode == FlipMode.Normal)
            {
                if (FlipModeSub.LeftTop == _mode_sub)
                {
                    to = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2);
                    to2 = RightPageTransform.transform.localPosition;
                    from2 = new Vector3(0, ClippingPlane.transform.localPosition.y, ClippingPlane.transform.localPosition.z);
                }
                else if (FlipModeSub.LeftBottom == _mode_sub)
                {
                    to = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2);
                    to2 = RightPageTransform.transform.localPosition;
                    from2 = new Vector3(0, ClippingPlane.transform.localPosition.y, ClippingPlane.transform.localPosition.z);
                }
                else if (FlipModeSub.RightTop == _mode_sub)
                {
                    to = new Vector3(0, BookPanel.rect.height / 2);
                    to2 = RightPageTransform.transform.localPosition;
                    from2 = new Vector3(BookPanel.rect.width / 2, ClippingPlane.transform.localPosition.y, ClippingPlane.transform.localPosition.z);
                }
                else if (FlipModeSub.RightBottom == _mode_sub)
                {
                    to = new Vector3(0, -BookPanel.rect.height / 2);
                    to2 = RightPageTransform.transform.localPosition;
                    from2 = new Vector3(BookPanel.rect.width / 2, ClippingPlane.transform.localPosition.y, ClippingPlane.transform.localPosition.z);
                }
            }
            else if(_mode == FlipMode.Left)
            {
                // Left: the top-left corner runs along the top edge to (W, H).
                to = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2);
                to2 = RightPageTransform.transform.localPosition;
                from2 = new Vector3(0, ClippingPlane.transform.localPosition.y, ClippingPlane.transform.localPosition.z);
            }
            else if(_mode == FlipMode.Right)
            {
                // Right: the bottom-right corner runs along the bottom edge to (0, -H).
                to = new Vector3(0, -BookPanel.rect.height / 2);
                to2 = RightPageTransform.transform.localPosition;
                from2 = new Vector3(BookPanel.rect.width / 2, ClippingPlane.transform.localPosition.y, ClippingPlane.transform.localPosition.z);
            }
            else if(_mode == FlipMode.Top)
            {
                // Top: the top-left corner runs down the left edge to (0, -H).
                to = new Vector3(0, -BookPanel.rect.height / 2);
                to2 = RightPageTransform.transform.localPosition;
                from2 = new Vector3(ClippingPlane.transform.localPosition.x, BookPanel.rect.height / 2, ClippingPlane.transform.localPosition.z);
            }
            else if(_mode == FlipMode.Bottom)
            {
                // Bottom: the bottom-right corner runs up the right edge to (W, H).
                to = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2);
                to2 = RightPageTransform.transform.localPosition;
                from2 = new Vector3(ClippingPlane.transform.localPosition.x, -BookPanel.rect.height / 2, ClippingPlane.transform.localPosition.z);
            }

            // True only for free corner drags; it is passed to Tween.ValueTo as its first
            // argument.
            bool type = (FlipMode.Normal == _mode);
            // Each step calls TweenUpdate with the new corner position and the tween's two-move
            // flag, which decides whether TweenUpdate2 runs.
            Tween.ValueTo(type, linear_move_yn_, gameObject, _pos_now, to, to2, from2, ani_secs_, (v, tween, yn) => {
                TweenUpdate(v, tween, yn);
            }, () => {
                Flip();

                _yn_tweening = false;
            });
        }

        private void TweenMoveClippingPlane(Vector3 pos_follow_)
        {
            ClippingPlane.transform.position = pos_follow_;
        }

        /// <summary>
        /// One tween step. It records the position while a tween is active, so a later speed-up
        /// starts from it, then re-runs the full corner layout, reset included, for _mode_sub,
        /// passing the tween on for the second movement.
        /// </summary>
        private void TweenUpdate(Vector3 pos_follow1_, Tween tween_, bool two_moves_yn_)
        {
            // Only stored while _yn_tweening is set; a step arriving after a completion callback
            // cleared the flag still lays out but leaves _pos_now alone.
            if(true == _yn_tweening)
            {
                _pos_now = pos_follow1_;
            }

            if(FlipModeSub.RightBottom == _mode_sub)
            {
                UpdateBookRBTLToPoint(false, pos_follow1_, tween_, two_moves_yn_);
            }
            else if(FlipModeSub.LeftBottom == _mode_sub)
            {
                UpdateBookLBTRToPoint(false, pos_follow1_, tween_, two_moves_yn_);
            }
            else if(FlipModeSub.RightTop == _mode_sub)
            {
                UpdateBookRTTLToPoint(false, pos_follow1_, tween_, two_moves_yn_);
            }
            else if(FlipModeSub.LeftTop == _mode_sub)
            {
                UpdateBookLTTRToPoint(false, pos_follow1_, tween_, two_moves_yn_);
            }
        }

        /// <summary>
        /// Second movement of a forward flip. It fades the value covers and, once a mode-specific
        /// point is passed, slides ClippingPlane from its latched position toward to2 while
        /// shifting the front by the same offset from from2. The layout calls it after placing the
        /// plane on the fold, so it overrides that placement.
        /// </summary>
        private void TweenUpdate2(Tween tween_)
        {
            //카드 페이퍼의 알파값 설경용
            float alpha = Tween.GetNextPosF(true, 1, 0, tween_.duration, tween_.elapsedtime);
            // Applies the alpha from GetNextPosF, going from 1 toward 0 over the tween's own
            // duration and elapsed time, to every cover, keeping them white.
            for (int loop_hide = 0; loop_hide < _img_hide_card_value.Length; ++loop_hide)
            {
                _img_hide_card_value[loop_hide].color = new Color(255f / 255f, 255f / 255f, 255f / 255f, alpha);
            }

            // _duration 0 means the second movement has not started yet. When the trigger below is
            // met, it stores the remaining tween time and the plane's local position. If the tween
            // has already used its full duration, the stored time is 0 and the trigger is tested
            // again next step.
            if(0 == _duration)
            {
                if(_mode == FlipMode.Normal)
                {
                    // Free drags trigger when the plane's z rotation is exactly 0, 180 or 360, the
                    // values the straight vertical (LeftRight) layouts produce.
                    if (180f == ClippingPlane.transform.localEulerAngles.z || 0f == ClippingPlane.transform.localEulerAngles.z ||
                    360f == ClippingPlane.transform.localEulerAngles.z)
                    {
                        _duration = (tween_.elapsedtime >= tween_.duration) ? 0 : tween_.duration - tween_.elapsedtime;
                        clipping_pos = ClippingPlane.transform.localPosition;
                    }
                }
                else if(_mode == FlipMode.Left)
                {
                    // Left: triggers once the plane's local x reaches width / 6, a third of the
                    // card width: 66.7 for a 400-wide panel.
                    if((float)BookPanel.rect.width / 2 / 2 * 2 / 3 <= ClippingPlane.transform.localPosition.x)
                    {
                        _duration = (tween_.elapsedtime >= tween_.duration) ? 0 : tween_.duration - tween_.elapsedtime;
                        clipping_pos = ClippingPlane.transform.localPosition;
                    }
                }
                else if(_mode == FlipMode.Top)
                {
                    // Top: triggers once the plane's local y drops below two thirds of H: 100 for
                    // a 300-high panel.
                    if((float)BookPanel.rect.height / 2 - BookPanel.rect.height / 2 / 2 * 2/3 > ClippingPlane.transform.localPosition.y)
                    {
                        _duration = (tween_.elapsedtime >= tween_.duration) ? 0 : tween_.duration - tween_.elapsedtime;
                        clipping_pos = ClippingPlane.transform.localPosition;
                    }
                }
                else if(_mode == FlipMode.Right)
                {
                    // Right: triggers once the plane's local x drops below two thirds of W: 133.3
                    // for a 400-wide panel.
                    if((float)BookPanel.rect.width / 2 - BookPanel.rect.width / 2 / 2 * 2/3 > ClippingPlane.transform.localPosition.x)
                    {
                        _duration = (tween_.elapsedtime >= tween_.duration) ? 0 : tween_.duration - tween_.elapsedtime;
                        clipping_pos = ClippingPlane.transform.localPosition;
                    }
                }
                else if(_mode == FlipMode.Bottom)
                {
                    // Bottom: triggers once the plane's local y rises above -2H/3: -100 for a
                    // 300-high panel.
                    if((float)-BookPanel.rect.height / 2 + BookPanel.rect.height / 2 / 2 * 2/3 < ClippingPlane.transform.localPosition.y)
                    {
                        _duration = (tween_.elapsedtime >= tween_.duration) ? 0 : tween_.duration - tween_.elapsedtime;
                        clipping_pos = ClippingPlane.transform.localPosition;
                    }
                }
            }

            if (0 != _duration)
            {
                // Its own clock, advanced every step and zeroed only by InitSqueeze, not the
                // tween's elapsed time.
                _elapsedtime += Time.deltaTime;

                float clip_x = (float)ClippingPlane.transform.localPosition.x;
                float x = 0;
                float clip_y = (float)ClippingPlane.transform.localPosition.y;
                float y = 0;
                if (_mode == FlipMode.Normal)
                {
                    // Free drags move the plane on x only; the edge modes move x and y separately.
                    if (ClippingPlane.transform.localPosition.x != tween_._to2.x)
                    {
                        // jud is a third of the card width (66.7 for a 200-wide card). When this
                        // step pushes the plane further than that from its fold position, the
                        // front is hidden for the rest of the flip.
                        double jud = (float)BookPanel.rect.width / 2 / 2 * 2 / 3;
                        
                        // clip_x is the value GetNextPosF gives between the latched x and to2.x
                        // for _elapsedtime out of the latched duration; x is its distance from
                        // where the fold layout just put the plane.
                        clip_x = Tween.GetNextPosF(tween_._linear_move_yn, clipping_pos.x, tween_._to2.x, _duration, _elapsedtime);
                        x = clip_x - ClippingPlane.transform.localPosition.x;
                        if (jud < Math.Abs(x))
                        {
                            _img_left.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (ClippingPlane.transform.localPosition.x != tween_._to2.x)
                    {
                        double jud = (float)BookPanel.rect.width / 2 / 2 * 2 / 3;
                        
                        clip_x = Tween.GetNextPosF(tween_._linear_move_yn, clipping_pos.x, tween_._to2.x, _duration, _elapsedtime);
                        x = clip_x - ClippingPlane.transform.localPosition.x;
                        if (jud < Math.Abs(x))
                        {
                            _img_left.gameObject.SetActive(false);
                        }
                    }

                    if (ClippingPlane.transform.localPosition.y != tween_._to2.y)
                    {
                        // The same test on y, with a third of the card height: 100 for a 300-high
                        // card.
                        double jud = (float)BookPanel.rect.height / 2 / 2 * 2 / 3;
                        
                        clip_y = Tween.GetNextPosF(tween_._linear_move_yn, clipping_pos.y, tween_._to2.y, _duration, _elapsedtime);
                        y = clip_y - ClippingPlane.transform.localPosition.y;
                        if (jud < Math.Abs(y))
                        {
                            _img_left.gameObject.SetActive(false);
                        }
                    }
                }

                // The plane takes the new x and y; its local z becomes 0.
                ClippingPlane.transform.localPosition = new Vector3((float)clip_x, (float)clip_y);
                // At this point of the layout the front is still under BookPanel, so it is placed
                // at from2 plus the same offset and moves with the plane. The layout reparents it
                // afterwards while keeping its world pose.
                _img_left.transform.localPosition = new Vector3((float)tween_._from2.x + (float)x, (float)tween_._from2.y + (float)y);
            }
        }

        /// <summary>
        /// Returns the dragged corner to its rest point over _speed_back, re-laying out the fold on
        /// each step. On completion, both images go back under BookPanel, the shadow is hidden and
        /// UpdatePages restores the rest pose; no Flip or OnFlip happens.
        /// </summary>
        public void TweenBack()
        {
            _yn_tweening = true;

            Vector3 to = Vector3.zero;
            // The target is the corner's rest point: _pos_ebr for free drags, or the edge start
            // for the constrained ones. At that point the layouts' exact-equality check yields
            // MoveMode.None, so no fold is drawn.
            if(_mode == FlipMode.Normal)
            {
                if(FlipModeSub.LeftTop == _mode_sub)
                {
                    to = new Vector3(0, BookPanel.rect.height / 2);
                }
                else if(FlipModeSub.LeftBottom == _mode_sub)
                {
                    to = new Vector3(0, -BookPanel.rect.height / 2);
                }
                else if(FlipModeSub.RightTop == _mode_sub)
                {
                    to = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2);
                }
                else if(FlipModeSub.RightBottom == _mode_sub)
                {
                    to = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2);
                }
            }
            else if(FlipMode.Left == _mode)
            {
                to = new Vector3(0, BookPanel.rect.height / 2);
            }
            else if(FlipMode.Top == _mode)
            {
                to = new Vector3(0, BookPanel.rect.height / 2);
            }
            else if(FlipMode.Right == _mode)
            {
                to = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2);
            }
            else if(FlipMode.Bottom == _mode)
            {
                to = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2);
            }

            // This overload takes no to2 or from2, and both leading flags are false: not the
            // free-drag path, not linear.
            Tween.ValueTo(false, false, gameObject, _pos_now, to, _speed_back, (v, tween, yn) => {
                TweenUpdate(v, tween, yn);
            }, () => {
                // The images leave ClippingPlane before UpdatePages hides and restacks them.
                _img_right.transform.SetParent(BookPanel.transform);
                _img_left.transform.SetParent(BookPanel.transform);

                _yn_tweening = false;

                _img_shadow.gameObject.SetActive(false);
                UpdatePages();
            });
        }

        #region curl simulation

        /// <summary>
        /// Stores the fixed points for the chosen corner: _pos_ebr is its rest position, _pos_ebl
        /// and _sb the other end of its horizontal edge, and _st the corner vertically opposite
        /// _sb. For the bottom-right corner of a 200×300 card: _pos_ebr = (200,-150), _pos_ebl =
        /// _sb = (0,-150), _st = (0,150).
        /// </summary>
        private void CalcCurlCriticalPoints(FlipModeSub mode_sub_, Vector3 mouse_pos_ = default(Vector3))
        {
            if(FlipModeSub.RightBottom == mode_sub_)
            {
                _sb = new Vector3(0, -BookPanel.rect.height / 2);
                _st = new Vector3(0, BookPanel.rect.height / 2);

                _pos_ebr = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2);
                _pos_ebl = new Vector3(0, -BookPanel.rect.height / 2);
            }
            else if(FlipModeSub.LeftBottom == mode_sub_)
            {
                _sb = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2);
                _st = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2);

                _pos_ebr = new Vector3(0, -BookPanel.rect.height / 2);
                _pos_ebl = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2);
            }
            else if(FlipModeSub.RightTop == mode_sub_)
            {
                _sb = new Vector3(0, BookPanel.rect.height / 2);
                _st = new Vector3(0, -BookPanel.rect.height / 2);

                _pos_ebr = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2);
                _pos_ebl = new Vector3(0, BookPanel.rect.height / 2);
            }
            else if(FlipModeSub.LeftTop == mode_sub_)
            {
                _sb = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2);
                _st = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2);

                _pos_ebr = new Vector3(0, BookPanel.rect.height / 2);
                _pos_ebl = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2);
            }

            // radius1 equals the card width in all four cases; radius2 is the card diagonal, about
            // 360.6 for a 200×300 card.
            radius1 = Vector2.Distance(_sb, _pos_ebr);

            float a = (float)BookPanel.rect.width / 2; //변
            float c = BookPanel.rect.height;
            radius2 = Mathf.Sqrt(a * a + c * c);
        }

        /// <summary>
        /// True from a hot-spot enter until ReleasePage or InitCardUI clears it; Update drives the
        /// layout only while it is set.
        /// </summary>
        bool pageDragging = false;

        /// <summary>
        /// Free corner drag (Normal) or one of the edge-constrained modes. It persists after a
        /// flip, and InitCardUI reads it to choose the face's rest rotation.
        /// </summary>
        FlipMode _mode;

        /// <summary>
        /// Which of the four corner layouts and Calc functions is used, for both drags and tweens.
        /// </summary>
        FlipModeSub _mode_sub;

        /// <summary>
        /// Signed shoelace area of the card, computed in Start. It is negative because the corners
        /// are listed clockwise.
        /// </summary>
        double _polygonArea = 0;

        /// <summary>
        /// TweenUpdate2's latch: the remaining tween time when the second movement began (0 means
        /// not started) and the time counted since then.
        /// </summary>
        float _duration = 0;
        float _elapsedtime = 0;

        Vector3 _pos_update_prev = Vector3.zero;

        /// <summary>
        /// Durations passed to Tween.ValueTo for the return and the completion; OnSpeedBack and
        /// OnSpeedForward change them in steps of 0.1.
        /// </summary>
        float _speed_back = 0.3f;

        public float _speed_forward = 0.4f;

        Vector3 test_pos_mouse = new Vector3(163, -6.729982f);

        /// <summary>
        /// Plane position latched when TweenUpdate2's second movement begins; that movement starts
        /// from here.
        /// </summary>
        Vector3 clipping_pos = Vector3.zero;

        /// <summary>
        /// Start of an edge drag, set by the edge hot spots and by OpenCardStart; Calc_T0_T1_Angle2
        /// reads its y.
        /// </summary>
        Vector3 _pos_mouse_drag_start = Vector3.zero;

        /// <summary>
        /// Decides each frame whether the drag ends. A point pushed past the card sends it back; a
        /// folded area above a third of the card completes it. It returns true only when
        /// ReleasePage ran, telling UpdateBook to skip the layout.
        /// </summary>
        private bool CheckRelease(FlipMode mode_, Vector3 pos_)
        {
            double polygonArea = 0;

            // Left: leaving the card above or below, or going left of x = 0, sends the card back.
            if (FlipMode.Left == _mode)
            {
                if (BookPanel.rect.height / 2 < pos_.y)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (-BookPanel.rect.height / 2 > pos_.y)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (0 > pos_.x)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (0 < pos_.x)
                {
                    // The folded strip runs from x = 0 to the fold at pos_.x / 2 over the full
                    // height, so its area is (x / 2) × h. For a 200×300 card it passes 20000 once
                    // x goes beyond about 133.3.
                    List<DoublePoint> comparedList2 = new List<DoublePoint>();
                    comparedList2.Add(new DoublePoint(0.0, (double)BookPanel.rect.height / 2));
                    comparedList2.Add(new DoublePoint((double)pos_.x / 2, (double)BookPanel.rect.height / 2));
                    comparedList2.Add(new DoublePoint((double)pos_.x / 2, (double)-BookPanel.rect.height / 2));
                    comparedList2.Add(new DoublePoint(0.0, (double)-BookPanel.rect.height / 2));

                    polygonArea = GetPolygonArea(comparedList2);

                    // The threshold is a third of the card area, |-60000| / 3 = 20000 for a
                    // 200×300 card; every branch ends with the same test.
                    if (Math.Abs(_polygonArea) / 3 < Math.Abs(polygonArea))
                    {
                        return ReleasePage(ReleaseMode.Forword);
                    }
                }
            }
            else if (FlipMode.Right == _mode)
            {
                // Right: leaving the card above, below or past the right edge sends the card back.
                if (BookPanel.rect.height / 2 < pos_.y)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (-BookPanel.rect.height / 2 > pos_.y)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (BookPanel.rect.width / 2 < pos_.x)
                {
                    return ReleasePage(ReleaseMode.Back);
                }
                if (BookPanel.rect.width / 2 > pos_.x)
                {
                    // The fold lies midway between pos_.x and W, so the strip is (W - x) / 2 wide.
                    // With W = 200 and h = 300 it passes 20000 once x drops below about 66.7.
                    float penta_m = BookPanel.rect.width / 2 - (BookPanel.rect.width / 2 - pos_.x) / 2;

                    List<DoublePoint> comparedList2 = new List<DoublePoint>();
                    comparedList2.Add(new DoublePoint(penta_m, (double)BookPanel.rect.height / 2));
                    comparedList2.Add(new DoublePoint((double)BookPanel.rect.width / 2, (double)BookPanel.rect.height / 2));
                    comparedList2.Add(new DoublePoint((double)BookPanel.rect.width / 2, (double)-BookPanel.rect.height / 2));
                    comparedList2.Add(new DoublePoint(penta_m, (double)-BookPanel.rect.height / 2));

                    polygonArea = GetPolygonArea(comparedList2);

                    if (Math.Abs(_polygonArea) / 3 < Math.Abs(polygonArea))
                    {
                        return ReleasePage(ReleaseMode.Forword);
                    }
                }
            }
            else if (FlipMode.Top == _mode)
            {
                // Top: leaving above the top edge or outside 0..W horizontally sends the card
                // back.
                if (BookPanel.rect.height / 2 < pos_.y)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (0 > pos_.x)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (BookPanel.rect.width / 2 < pos_.x)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (BookPanel.rect.height / 2 > pos_.y)
                {
                    // The fold lies midway between pos_.y and H, so the strip is (H - y) / 2 high
                    // and W wide. With W = 200 and H = 150 it passes 20000 once y falls below -50.
                    float penta_m = BookPanel.rect.height / 2 - (BookPanel.rect.height / 2 - pos_.y) / 2;

                    List<DoublePoint> comparedList2 = new List<DoublePoint>();
                    comparedList2.Add(new DoublePoint(0.0, (double)BookPanel.rect.height / 2));
                    comparedList2.Add(new DoublePoint((double)BookPanel.rect.width / 2, (double)BookPanel.rect.height / 2));
                    comparedList2.Add(new DoublePoint((double)BookPanel.rect.width / 2, (double)penta_m));
                    comparedList2.Add(new DoublePoint(0.0, (double)penta_m));

                    polygonArea = GetPolygonArea(comparedList2);

                    if (Math.Abs(_polygonArea) / 3 < Math.Abs(polygonArea))
                    {
                        return ReleasePage(ReleaseMode.Forword);
                    }
                }
            }
            else if (FlipMode.Bottom == _mode)
            {
                // Bottom: leaving below the bottom edge or outside 0..W horizontally sends the
                // card back.
                if (-BookPanel.rect.height / 2 > pos_.y)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (0 > pos_.x)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (BookPanel.rect.width / 2 < pos_.x)
                {
                    return ReleasePage(ReleaseMode.Back);
                }

                if (-BookPanel.rect.height / 2 < pos_.y)
                {
                    // The fold lies midway between -H and pos_.y, so the strip is (y + H) / 2
                    // high. With W = 200 and H = 150 it passes 20000 once y rises above 50.
                    float penta_m = -BookPanel.rect.height / 2 - (-BookPanel.rect.height / 2 - pos_.y) / 2;

                    List<DoublePoint> comparedList2 = new List<DoublePoint>();
                    comparedList2.Add(new DoublePoint(0.0, (double)-BookPanel.rect.height / 2));
                    comparedList2.Add(new DoublePoint((double)BookPanel.rect.width / 2, (double)-BookPanel.rect.height / 2));
                    comparedList2.Add(new DoublePoint((double)BookPanel.rect.width / 2, (double)penta_m));
                    comparedList2.Add(new DoublePoint(0.0, (double)penta_m));

                    polygonArea = GetPolygonArea(comparedList2);

                    if (Math.Abs(_polygonArea) / 3 < Math.Abs(polygonArea))
                    {
                        return ReleasePage(ReleaseMode.Forword);
                    }
                }
            }
            else if (FlipMode.Normal == _mode)
            {
                // Free drags: the fold end points t0 and t1 are computed for pos_, then the folded
                // polygon is built by walking the card corners and inserting the fold points on
                // each edge.
                Vector3 t0 = Vector3.zero;
                Vector3 t1 = Vector3.zero;
                MoveMode move_mode = MoveMode.None;

                if (FlipModeSub.LeftTop == _mode_sub)
                {
                    // Uses the same Calc function and rest corner as UpdateBookLTTRToPoint, so the
                    // tested polygon matches the drawn fold.
                    Calc_T0_T1_Angle_ForLeftTop(pos_, new Vector3(0f, BookPanel.rect.height / 2), out t1, out t0, out move_mode);

                    {
                        // Diagnostics only: logs when a fold point lies on none of the four edges;
                        // these checks never change the result.
                        if (t0.x != BookPanel.rect.width / 2 && t0.x != 0)
                        {
                            if (t0.y != BookPanel.rect.height / 2)
                            {
                                if (t0.y != -BookPanel.rect.height / 2)
                                {
                                    UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() + 
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                                }
                            }
                        }

                        if (t1.x != BookPanel.rect.width / 2 && t1.x != 0)
                        {
                            if (t1.y != BookPanel.rect.height / 2)
                            {
                                if (t1.y != -BookPanel.rect.height / 2)
                                {
                                    UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                                }
                            }
                        }
                    }

                    // More than 10 units past the top edge, or past the left edge, sends the card
                    // back; with H = 150 that is y above 160.
                    if (pos_.y > BookPanel.rect.height / 2 + 10)
                    {
                        return ReleasePage(ReleaseMode.Back);
                    }

                    if (pos_.x < -10)
                    {
                        return ReleasePage(ReleaseMode.Back);
                    }

                    // The walk starts at the dragged corner (0, H) and goes clockwise. A corner is
                    // added while find_count is 0 or 2, that is before the first fold point and
                    // after the second, so the polygon is the folded side. The edge tests use
                    // exact float equality, which holds because the Calc functions build edge
                    // points from the same edge expressions.
                    List<DoublePoint> comparedList2 = new List<DoublePoint>();
                    int find_count = 0;

                    if (0 == find_count || 2 == find_count)
                    {
                        comparedList2.Add(new DoublePoint(0.0, BookPanel.rect.height / 2));
                    }

                    if (t0.y == BookPanel.rect.height / 2)
                    {
                        comparedList2.Add(new DoublePoint(t0));
                        ++find_count;
                    }

                    if (t1.y == BookPanel.rect.height / 2)
                    {
                        comparedList2.Add(new DoublePoint(t1));
                        ++find_count;
                    }

                    if (t0.y == BookPanel.rect.height / 2)
                    {
                        if (t1.y == BookPanel.rect.height / 2)
                        {
                            UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                        }
                    }

                    if (0 == find_count || 2 == find_count)
                    {
                        comparedList2.Add(new DoublePoint(BookPanel.rect.width / 2, BookPanel.rect.height / 2));
                    }

                    if (t0.x == BookPanel.rect.width / 2)
                    {
                        comparedList2.Add(new DoublePoint(t0));
                        ++find_count;
                    }

                    if (t1.x == BookPanel.rect.width / 2)
                    {
                        comparedList2.Add(new DoublePoint(t1));
                        ++find_count;
                    }

                    if (t0.x == BookPanel.rect.width / 2)
                    {
                        if (t1.x == BookPanel.rect.width / 2)
                        {
                            UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                        }
                    }

                    if (0 == find_count || 2 == find_count)
                    {
                        comparedList2.Add(new DoublePoint(BookPanel.rect.width / 2, -BookPanel.rect.height / 2));
                    }

                    if (t0.y == -BookPanel.rect.height / 2)
                    {
                        comparedList2.Add(new DoublePoint(t0));
                        ++find_count;
                    }

                    if (t1.y == -BookPanel.rect.height / 2)
                    {
                        comparedList2.Add(new DoublePoint(t1));
                        ++find_count;
                    }

                    if (t0.y == BookPanel.rect.height / 2)
                    {
                        if (t1.y == BookPanel.rect.height / 2)
                        {
                            UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                        }
                    }

                    if (0 == find_count || 2 == find_count)
                    {
                        comparedList2.Add(new DoublePoint(0.0, -BookPanel.rect.height / 2));
                    }

                    if (t0.x == 0)
                    {
                        comparedList2.Add(new DoublePoint(t0));
                        ++find_count;
                    }

                    if (t1.x == 0)
                    {
                        comparedList2.Add(new DoublePoint(t1));
                        ++find_count;
                    }

                    if (0 == t0.x && 0 == t1.x)
                    {
                        UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                    }

                    // Fewer than two fold points found is logged; the area is still computed from
                    // whatever was collected.
                    if (2 > find_count)
                    {
                        UnityEngine.Debug.LogError("CheckRelease find_count t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                    }

                    // Example for a 200×300 card with the corner at (40, 110): t0 = (0, 110) and
                    // t1 = (40, 150). The walk yields (0,150), (40,150), (0,110), with area 800,
                    // far below 20000, so the drag goes on.
                    polygonArea = GetPolygonArea(comparedList2);

                    if (Math.Abs(_polygonArea) / 3 < Math.Abs(polygonArea))
                    {
                        return ReleasePage(ReleaseMode.Forword);
                    }
                }
                else if (FlipModeSub.LeftBottom == _mode_sub)
                {
                    // Bottom-left corner: more than 10 units below the card or left of it sends it
                    // back. The walk starts at (0, -H) and goes up the left edge first.
                    Calc_T0_T1_Angle_ForLeftBottom(pos_, new Vector3(0f, -BookPanel.rect.height / 2), out t1, out t0, out move_mode);

                    if (pos_.y < -BookPanel.rect.height / 2 - 10)
                    {
                        return ReleasePage(ReleaseMode.Back);
                    }

                    if (pos_.x < -10)
                    {
                        return ReleasePage(ReleaseMode.Back);
                    }
                    
                    {
                        List<DoublePoint> comparedList2 = new List<DoublePoint>();
                        int find_count = 0;
                        
                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(0.0, -BookPanel.rect.height / 2));
                        }

                        if (t0.x == 0)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.x == 0)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (0 == t0.x && 0 == t1.x)
                        {
                            UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                        }


                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(0.0, BookPanel.rect.height / 2));
                        }

                        if (t0.y == BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.y == BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (t0.y == BookPanel.rect.height / 2)
                        {
                            if (t1.y == BookPanel.rect.height / 2)
                            {
                                UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                            " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                            }
                        }

                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(BookPanel.rect.width / 2, BookPanel.rect.height / 2));
                        }

                        if (t0.x == BookPanel.rect.width / 2)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.x == BookPanel.rect.width / 2)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (t0.x == BookPanel.rect.width / 2)
                        {
                            if (t1.x == BookPanel.rect.width / 2)
                            {
                                UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                            " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                            }
                        }

                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(BookPanel.rect.width / 2, -BookPanel.rect.height / 2));
                        }

                        if (t0.y == -BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.y == -BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (t0.y == BookPanel.rect.height / 2)
                        {
                            if (t1.y == BookPanel.rect.height / 2)
                            {
                                UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                            " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                            }
                        }

                        if (2 > find_count)
                        {
                            UnityEngine.Debug.LogError("CheckRelease find_count t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                        }

                        polygonArea = GetPolygonArea(comparedList2);

                        if (Math.Abs(_polygonArea) / 3 < Math.Abs(polygonArea))
                        {
                            return ReleasePage(ReleaseMode.Forword);
                        }
                    }
                }
                else if (FlipModeSub.RightBottom == _mode_sub)
                {
                    // Bottom-right corner: more than 10 units below or right of the card sends it
                    // back. The walk starts at (W, -H) and goes along the bottom edge first.
                    Calc_T0_T1_Angle_ForRightBottom(pos_, new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2), out t1, out t0, out move_mode);

                    if (pos_.y < -BookPanel.rect.height / 2 - 10)
                    {
                        return ReleasePage(ReleaseMode.Back);
                    }

                    if (pos_.x > BookPanel.rect.width / 2 + 10)
                    {
                        return ReleasePage(ReleaseMode.Back);
                    }

                    {
                        List<DoublePoint> comparedList2 = new List<DoublePoint>();
                        int find_count = 0;

                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(BookPanel.rect.width / 2, -BookPanel.rect.height / 2));
                        }

                        if (t0.y == -BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.y == -BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (t0.y == BookPanel.rect.height / 2)
                        {
                            if (t1.y == BookPanel.rect.height / 2)
                            {
                                UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                            " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                            }
                        }

                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(0.0, -BookPanel.rect.height / 2));
                        }

                        if (t0.x == 0)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.x == 0)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (0 == t0.x && 0 == t1.x)
                        {
                            UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                        }


                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(0.0, BookPanel.rect.height / 2));
                        }

                        if (t0.y == BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.y == BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (t0.y == BookPanel.rect.height / 2)
                        {
                            if (t1.y == BookPanel.rect.height / 2)
                            {
                                UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                            " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                            }
                        }

                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(BookPanel.rect.width / 2, BookPanel.rect.height / 2));
                        }

                        if (t0.x == BookPanel.rect.width / 2)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.x == BookPanel.rect.width / 2)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (t0.x == BookPanel.rect.width / 2)
                        {
                            if (t1.x == BookPanel.rect.width / 2)
                            {
                                UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                            " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                            }
                        }

                        if (2 > find_count)
                        {
                            UnityEngine.Debug.LogError("CheckRelease find_count t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                        }

                        polygonArea = GetPolygonArea(comparedList2);

                        if (Math.Abs(_polygonArea) / 3 < Math.Abs(polygonArea))
                        {
                            return ReleasePage(ReleaseMode.Forword);
                        }
                    }
                }
                else if(FlipModeSub.RightTop == _mode_sub)
                {
                    // Top-right corner: more than 10 units above or right of the card sends it
                    // back. The walk starts at (W, H) and goes down the right edge first.
                    Calc_T0_T1_Angle_ForRightTop(pos_, new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2), out t1, out t0, out move_mode);

                    if (pos_.y > BookPanel.rect.height / 2 + 10)
                    {
                        return ReleasePage(ReleaseMode.Back);
                    }

                    if (pos_.x > BookPanel.rect.width / 2 + 10)
                    {
                        return ReleasePage(ReleaseMode.Back);
                    }

                    {
                        List<DoublePoint> comparedList2 = new List<DoublePoint>();
                        int find_count = 0;

                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(BookPanel.rect.width / 2, BookPanel.rect.height / 2));
                        }

                        if (t0.x == BookPanel.rect.width / 2)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.x == BookPanel.rect.width / 2)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (t0.x == BookPanel.rect.width / 2)
                        {
                            if (t1.x == BookPanel.rect.width / 2)
                            {
                                UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                            " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                            }
                        }

                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(BookPanel.rect.width / 2, -BookPanel.rect.height / 2));
                        }

                        if (t0.y == -BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.y == -BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (t0.y == BookPanel.rect.height / 2)
                        {
                            if (t1.y == BookPanel.rect.height / 2)
                            {
                                UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                            " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                            }
                        }

                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(0.0, -BookPanel.rect.height / 2));
                        }

                        if (t0.x == 0)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.x == 0)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (0 == t0.x && 0 == t1.x)
                        {
                            UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                        }

                        if (0 == find_count || 2 == find_count)
                        {
                            comparedList2.Add(new DoublePoint(0.0, BookPanel.rect.height / 2));
                        }

                        if (t0.y == BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t0));
                            ++find_count;
                        }

                        if (t1.y == BookPanel.rect.height / 2)
                        {
                            comparedList2.Add(new DoublePoint(t1));
                            ++find_count;
                        }

                        if (t0.y == BookPanel.rect.height / 2)
                        {
                            if (t1.y == BookPanel.rect.height / 2)
                            {
                                UnityEngine.Debug.LogError("CheckRelease t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                            " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                            }
                        }

                        if (2 > find_count)
                        {
                            UnityEngine.Debug.LogError("CheckRelease find_count t0_.x:" + t0.x.ToString() + " t0_.y:" + t0.y.ToString() +
                                        " t1_.x:" + t1.x.ToString() + " t1_.y:" + t1.y.ToString());
                        }

                        polygonArea = GetPolygonArea(comparedList2);

                        if (Math.Abs(_polygonArea) / 3 < Math.Abs(polygonArea))
                        {
                            return ReleasePage(ReleaseMode.Forword);
                        }
                    }
                }
            }

            // No release: UpdateBook goes on with this frame's layout.
            return false;
        }

        /// <summary>
        /// Lays out one frame of a bottom-right fold with the corner at pos1_. It gets t0, t1 and
        /// the angle, turns and places the plane, the shadow and the face, then stacks the front
        /// under the plane. With from_drag_yn_ false (drag frames and tween steps) the full reset
        /// runs first; tween_ and two_moves_yn_ enable TweenUpdate2.
        /// </summary>
        public void UpdateBookRBTLToPoint(bool from_drag_yn_, Vector3 pos1_, Tween tween_ = null, bool two_moves_yn_ = false)
        {
            if(false == from_drag_yn_)
            {
                DragRightBottomToPoint(pos1_, true);
            }

            // Calc_C_Position returns its argument, so the corner is exactly the followed point.
            _pos_corner = Calc_C_Position(pos1_);
            
            Vector3 t0, t1;
            MoveMode move_mode = MoveMode.None;
            // _pos_ebr is the rest corner (W, -H); t0 and t1 come back as the fold's end points on
            // the card edges.
            float diffAngle = Calc_T0_T1_Angle_ForRightBottom(_pos_corner, _pos_ebr, out t1, out t0, out move_mode);

            // Corner at rest: nothing more is drawn, and the reset has already hidden the face and
            // the shadow.
            if(MoveMode.None == move_mode)
            {
                return;
            }

            // TopDown (corner moved straight up): the face is turned 180°. LeftRight (corner moved
            // straight left): the face keeps no rotation. Both use plane pivot 0.75.
            if(MoveMode.TopDown == move_mode)
            {
                _img_right.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
                ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            }
            else if(MoveMode.LeftRight == move_mode)
            {
                ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            }
            else
            {
                // Free fold: the face goes under the plane first. The plane pivot is 0.75 for
                // angles of 90 or more, otherwise 0.25.
                _img_right.transform.SetParent(ClippingPlane.transform, true);
                if (90 <= diffAngle) //우하=>우상
                {
                    ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
                }
                else
                {
                    ClippingPlane.rectTransform.pivot = new Vector2(1, 0.25f);
                }
            }
            
            if (enableShadowEffect)
            {
                // The shadow takes the plane as its parent so it can copy the plane's pose at
                // local zero. Its pivot is 0.85 for LeftRight or angles of 90 or more, otherwise
                // 0.15. The last line of this method moves it under ShadowParent while keeping
                // that world pose.
                _img_shadow.rectTransform.SetParent(ClippingPlane.transform, true);
                if(MoveMode.TopDown == move_mode)
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.15f);
                }
                else if(MoveMode.LeftRight == move_mode)
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.85f);
                }
                else if (90 <= diffAngle) //우하=>우상
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.85f);
                }
                else
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.15f);
                }

                _img_shadow.transform.localPosition = new Vector3(0f, 0f, 0f);
                _img_shadow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                _img_shadow.transform.localScale = new Vector2(1, 1);

                if (_img_shadow.gameObject.activeSelf == false)
                    _img_shadow.gameObject.SetActive(true);
            }
            
            // Normalises the angle before use. TopDown's 0 becomes -180; LeftRight's -90 is kept;
            // a free-fold angle above -90 is lowered by 180, which puts it in (-270, 0].
            if(MoveMode.TopDown == move_mode)
            {
                diffAngle -= 180f;
            }
            else if(MoveMode.LeftRight == move_mode)
            {

            }
            else
            {
                if(-90 < diffAngle)
                {
                    diffAngle -= 180f;
                }
            }

            // Plane rotation is angle + 90. With the corner at (160, -110) on a 200×300 card:
            // midpoint (180, -130), t1 = (160, -150), t0 = (200, -110), angle -135 (kept), so the
            // plane turns to -45° with its pivot at t0 on the right edge.
            ClippingPlane.transform.localEulerAngles = new Vector3(0, 0, diffAngle + 90);
            ClippingPlane.transform.position = BookPanel.transform.TransformPoint(t0);

            // The second movement runs after the plane has been placed on the fold, so it can
            // override that placement.
            if (true == two_moves_yn_)
            {
                TweenUpdate2(tween_);
            }

            // TopDown: the face's pivot goes to (W, corner y) in BookPanel space, then the face
            // moves under the plane while keeping its world pose. LeftRight does the same with the
            // pivot at (corner x, -H).
            if (MoveMode.TopDown == move_mode)
            {
                // 상단 윗 부분만
                _img_right.transform.localPosition = new Vector3(BookPanel.rect.width / 2, _pos_corner.y);
                _img_right.transform.SetParent(ClippingPlane.transform, true);
            }
            else if (MoveMode.LeftRight == move_mode)
            {
                // 우측 부분만
                _img_right.transform.localPosition = new Vector3(_pos_corner.x, -BookPanel.rect.height / 2);
                _img_right.transform.SetParent(ClippingPlane.transform, true);
            }
            else
            {
                // Free fold: the face's pivot corner goes to the dragged point, turned by the same
                // angle as the plane.
                _img_right.transform.position = BookPanel.transform.TransformPoint(_pos_corner);
                _img_right.transform.localEulerAngles = new Vector3(0f, 0f, diffAngle + 90);
            }

            if (_img_right.gameObject.activeSelf == false)
                _img_right.gameObject.SetActive(true);

            // The front joins the plane as its first child while keeping its world pose, so it is
            // drawn before the plane's other children.
            _img_left.transform.SetParent(ClippingPlane.transform, true);
            _img_left.transform.SetAsFirstSibling();

            _img_shadow.rectTransform.SetParent(ShadowParent, true);
        }

        /// <summary>
        /// Bottom-left counterpart of the bottom-right layout, mirrored: the plane turns to angle -
        /// 90 and the face to angle + 90 - 180.
        /// </summary>
        public void UpdateBookLBTRToPoint(bool from_drag_yn_, Vector3 pos1_, Tween tween_ = null, bool two_moves_yn_ = false)
        {
            if(false == from_drag_yn_)
            {
                DragLeftBottomToPoint(pos1_, true);
            }

            _pos_corner = Calc_C_Position(pos1_);
            
            Vector3 t0, t1;
            MoveMode move_mode = MoveMode.None;
            // Example with the corner at (40, -110) on a 200×300 card: t1 = (40, -150), t0 = (0,
            // -110), angle -45.
            float diffAngle = Calc_T0_T1_Angle_ForLeftBottom(_pos_corner, _pos_ebr, out t1, out t0, out move_mode);
            if (MoveMode.None == move_mode)
            {
                return;
            }

            if (MoveMode.TopDown == move_mode)
            {
                _img_right.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
                ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            }
            else if (MoveMode.LeftRight == move_mode)
            {
                ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            }
            else
            {
                _img_right.transform.SetParent(ClippingPlane.transform, true);
                // Free fold: pivot 0.25 for positive angles, otherwise 0.75; the -45 example gets
                // 0.75 and shadow pivot 0.85.
                if (0 < diffAngle)
                {
                    ClippingPlane.rectTransform.pivot = new Vector2(1, 0.25f);
                }
                else
                {
                    ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
                }
            }

            if (enableShadowEffect)
            {
                _img_shadow.rectTransform.SetParent(ClippingPlane.transform, true);
                if (MoveMode.TopDown == move_mode)
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.85f);
                }
                else if (MoveMode.LeftRight == move_mode)
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.15f);
                }
                else if (0 < diffAngle)
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.15f);
                }
                else
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.85f);
                }

                _img_shadow.transform.localPosition = new Vector3(0f, 0f, 0f);
                _img_shadow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                _img_shadow.transform.localScale = new Vector2(1, 1);

                if (_img_shadow.gameObject.activeSelf == false)
                    _img_shadow.gameObject.SetActive(true);
            }
            
            if (MoveMode.TopDown == move_mode)
            {

            }
            else if (MoveMode.LeftRight == move_mode)
            {

            }
            else
            {
                // Angles in (0, 90) or below -90 are lowered by 180. The -45 example is kept, so
                // both the plane and the face turn to -135°.
                if (0 < diffAngle && 90 > diffAngle || -90 > diffAngle)
                {
                    diffAngle -= 180f;
                }
            }

            ClippingPlane.transform.localEulerAngles = new Vector3(0, 0, diffAngle - 90);

            ClippingPlane.transform.position = BookPanel.transform.TransformPoint(t0);

            if (true == two_moves_yn_)
            {
                TweenUpdate2(tween_);
            }
            
            if (MoveMode.TopDown == move_mode)
            {
                _img_right.transform.localPosition = new Vector3(0, _pos_corner.y);
                _img_right.transform.SetParent(ClippingPlane.transform, true);
            }
            else if (MoveMode.LeftRight == move_mode)
            {
                _img_right.transform.localPosition = new Vector3(_pos_corner.x, -BookPanel.rect.height / 2);
                _img_right.transform.SetParent(ClippingPlane.transform, true);
            }
            else
            {
                _img_right.transform.position = BookPanel.transform.TransformPoint(_pos_corner);
                _img_right.transform.localEulerAngles = new Vector3(0f, 0f, diffAngle + 90 - 180);
            }

            if (_img_right.gameObject.activeSelf == false)
                _img_right.gameObject.SetActive(true);

            _img_left.transform.SetParent(ClippingPlane.transform, true);
            _img_left.transform.SetAsFirstSibling();

            _img_shadow.rectTransform.SetParent(ShadowParent, true);
        }

        /// <summary>
        /// Top-right counterpart. t1 starts on the top edge, and the plane turns to angle + 90.
        /// </summary>
        public void UpdateBookRTTLToPoint(bool from_drag_yn_, Vector3 pos1_, Tween tween_ = null, bool two_moves_yn_ = false)
        {
            if(false == from_drag_yn_)
            {
                DragRightTopToPoint(pos1_, true);
            }

            _pos_corner = Calc_C_Position(pos1_);
            
            Vector3 t0, t1;
            MoveMode move_mode = MoveMode.None;
            // Example with the corner at (160, 110) on a 200×300 card: t0 = (160, 150) on the top
            // edge, t1 = (200, 110) on the right edge, angle 135.
            float diffAngle = Calc_T0_T1_Angle_ForRightTop(_pos_corner, _pos_ebr, out t1, out t0, out move_mode);
            if(MoveMode.None == move_mode)
            {
                return;
            }

            if(MoveMode.TopDown == move_mode)
            {
                _img_right.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
                ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            }
            else if(MoveMode.LeftRight == move_mode)
            {
                ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            }
            else
            {
                _img_right.transform.SetParent(ClippingPlane.transform, true);

                // Angles strictly between 0 and 180 use pivot 0.25; otherwise the reset's 0.75
                // stays.
                if (diffAngle > 0 && diffAngle < 180)
                {
                    ClippingPlane.rectTransform.pivot = new Vector2(1, 0.25f);
                }
            }
            
            if (enableShadowEffect)
            {
                _img_shadow.rectTransform.SetParent(ClippingPlane.transform, true);
                
                if(MoveMode.TopDown == move_mode)
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.85f);
                }
                else if(MoveMode.LeftRight == move_mode)
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.85f);
                }
                else if (diffAngle > 0 && diffAngle < 180)
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.15f);
                }
                else
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.85f);
                }

                _img_shadow.transform.localPosition = new Vector3(0f, 0f, 0f);
                _img_shadow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                _img_shadow.transform.localScale = new Vector2(1, 1);

                if (_img_shadow.gameObject.activeSelf == false)
                    _img_shadow.gameObject.SetActive(true);
            }
            
            if (MoveMode.TopDown == move_mode)
            {
                
            }
            else if (MoveMode.LeftRight == move_mode)
            {

            }
            else
            {
                // Angles in (90, 180) are lowered by 180: the 135 example becomes -45, and the
                // plane and the face turn to 45°.
                if(90 < diffAngle && 180 > diffAngle)
                {
                    diffAngle -= 180f;
                }
            }

            ClippingPlane.transform.localEulerAngles = new Vector3(0, 0, diffAngle + 90);

            ClippingPlane.transform.position = BookPanel.transform.TransformPoint(t0);

            if (true == two_moves_yn_)
            {
                TweenUpdate2(tween_);
            }

            if (MoveMode.TopDown == move_mode)
            {
                // 상단 윗 부분만
                _img_right.transform.localPosition = new Vector3(BookPanel.rect.width / 2, _pos_corner.y);
                _img_right.transform.SetParent(ClippingPlane.transform, true);
            }
            else if (MoveMode.LeftRight == move_mode)
            {
                // 우측 부분만
                _img_right.transform.localPosition = new Vector3(_pos_corner.x, BookPanel.rect.height / 2);
                _img_right.transform.SetParent(ClippingPlane.transform, true);
            }
            else
            {
                _img_right.transform.position = BookPanel.transform.TransformPoint(_pos_corner);
                _img_right.transform.localEulerAngles = new Vector3(0f, 0f, diffAngle + 90);
            }

            if (_img_right.gameObject.activeSelf == false)
                _img_right.gameObject.SetActive(true);

            _img_left.transform.SetParent(ClippingPlane.transform, true);
            _img_left.transform.SetAsFirstSibling();

            _img_shadow.rectTransform.SetParent(ShadowParent, true);
        }

        /// <summary>
        /// Top-left counterpart. OpenCardStart and the Top and Left edge modes also use this
        /// layout.
        /// </summary>
        public void UpdateBookLTTRToPoint(bool from_drag_yn_, Vector3 pos1_, Tween tween_ = null, bool two_moves_yn_ = false)
        {
            if(false == from_drag_yn_)
            {
                DragLeftTopToPoint(pos1_, true);
            }

            _pos_corner = Calc_C_Position(pos1_);
            
            Vector3 t0, t1;
            MoveMode move_mode = MoveMode.None;
            // Example with the corner at (40, 110) on a 200×300 card: t0 = (0, 110) on the left
            // edge, t1 = (40, 150) on the top edge, angle 45.
            float diffAngle = Calc_T0_T1_Angle_ForLeftTop(_pos_corner, _pos_ebr, out t1, out t0, out move_mode);
            if(MoveMode.None == move_mode)
            {
                return;
            }

            if (MoveMode.TopDown == move_mode)
            {
                _img_right.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
                ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            }
            else if (MoveMode.LeftRight == move_mode)
            {
                ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
            }
            else
            {
                _img_right.transform.SetParent(ClippingPlane.transform, true);
                // 45 lies in (0, 180), so the example gets plane pivot 0.25 and shadow pivot 0.15.
                if (0 < diffAngle && 180 > diffAngle) //좌상=>좌하
                {
                    ClippingPlane.rectTransform.pivot = new Vector2(1, 0.25f);
                }
                else
                {
                    ClippingPlane.rectTransform.pivot = new Vector2(1, 0.75f);
                }
            }

            if (enableShadowEffect)
            {
                _img_shadow.rectTransform.SetParent(ClippingPlane.transform, true);
                if (MoveMode.TopDown == move_mode)
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.15f);
                }
                else if (MoveMode.LeftRight == move_mode)
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.15f);
                }
                else if (0 < diffAngle && 180 > diffAngle) //좌상=>좌하
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.15f);
                }
                else
                {
                    _img_shadow.GetComponent<RectTransform>().pivot = new Vector2(1, 0.85f);
                }

                _img_shadow.transform.localPosition = new Vector3(0f, 0f, 0f);
                _img_shadow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                _img_shadow.transform.localScale = new Vector2(1, 1);

                if (_img_shadow.gameObject.activeSelf == false)
                    _img_shadow.gameObject.SetActive(true);
            }

            // TopDown's 0 becomes -180. Free angles in (0, 90) are lowered by 180, so 45 becomes
            // -135, and the plane and the face turn to -225°.
            if (MoveMode.TopDown == move_mode)
            {
                diffAngle -= 180f;
            }
            else if (MoveMode.LeftRight == move_mode)
            {

            }
            else
            {
                if (0 < diffAngle && 90 > diffAngle)
                {
                    diffAngle -= 180f;
                }
            }
            ClippingPlane.transform.localEulerAngles = new Vector3(0, 0, diffAngle - 90);
            ClippingPlane.transform.position = BookPanel.transform.TransformPoint(t0);

            if (true == two_moves_yn_)
            {
                TweenUpdate2(tween_);
            }

            if (MoveMode.TopDown == move_mode)
            {
                // 하단 아래 부분만
                _img_right.transform.localPosition = new Vector3(0, _pos_corner.y);
                _img_right.transform.SetParent(ClippingPlane.transform, true);
            }
            else if (MoveMode.LeftRight == move_mode)
            {
                // 우측 부분만
                _img_right.transform.localPosition = new Vector3(_pos_corner.x, BookPanel.rect.height / 2);
                _img_right.transform.SetParent(ClippingPlane.transform, true);
            }
            else
            {
                _img_right.transform.position = BookPanel.transform.TransformPoint(_pos_corner);
                _img_right.transform.localEulerAngles = new Vector3(0f, 0f, diffAngle - 90);
            }

            if (_img_right.gameObject.activeSelf == false)
                _img_right.gameObject.SetActive(true);

            _img_left.transform.SetParent(ClippingPlane.transform, true);
            _img_left.transform.SetAsFirstSibling();

            _img_shadow.rectTransform.SetParent(ShadowParent, true);
        }

        /// <summary>
        /// General form of the fold computation. The fold is the perpendicular bisector of c and
        /// the rest corner; t1 is where it meets the line y = _sb.y; the return value is the fold
        /// direction in degrees. A t1 outside the card is moved onto x = 0, or measured again from
        /// the top edge when it lies at or past W.
        /// </summary>
        private float Calc_T0_T1_Angle(Vector3 c, Vector3 bookCorner, out Vector3 t1)
        {
            // The fold passes through the midpoint of c and the rest corner.
            Vector3 angleOfSet = (c + bookCorner) / 2; //중점이 반지름이 된다

            float yAngleOfSet = bookCorner.y - angleOfSet.y; //반지름에서 마우스와 Y 코너 위치 차이를 구함
            float xAngleOfSet = bookCorner.x - angleOfSet.x; //반지름에서 마우스와 X 코너 위치 차이를 구함

            float tanpi = Mathf.Atan2(yAngleOfSet, xAngleOfSet);
            // tan(atan2(dy, dx)) is dy / dx, so t1x = mid.x - dy² / dx: the point where the line
            // through the midpoint, perpendicular to (dx, dy), meets the corner's edge line. For
            // corner (200, -150) and c (160, -110): mid (180, -130), dy = -20, dx = 20, t1x = 160.
            float t1x = angleOfSet.x - yAngleOfSet * Mathf.Tan(tanpi);

            t1x = normalizeT1X(t1x, bookCorner, _sb);

            t1 = new Vector3(t1x, _sb.y, 0);

            float angle2 = (t1.y - angleOfSet.y);
            float angle = (t1.x - angleOfSet.x);
            float angle1 = Mathf.Atan2(angle2, angle) * Mathf.Rad2Deg;
            
            // c on the rest corner: the midpoint and t1 coincide and atan2(0, 0) is 0, so the rest
            // corners are returned with angle 0.
            if (0 == angle2 && 0 == angle) //그 반원의 각도가 없는 경우
            {
                angle1 = 0;
                angleOfSet = _pos_ebr;
                t1 = _pos_ebl;
            }
            else if (0 >= angle1)
            {
                // The fold meets the edge line left of the card: t1 is moved along the fold onto x
                // = 0.
                if (0 > t1.x)
                {
                    t1 = new Vector3(0, t1.y + (float)Math.Abs(t1.x) * (float)Math.Tan(angle1 * (float)Math.PI / 180.0));
                }

                // t1 at or past the right edge: the midpoint and t1 are replaced by values
                // measured from the top edge H.
                if (BookPanel.rect.width/2 <= t1.x)
                {
                    angleOfSet = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2 - (t1.x - BookPanel.rect.width / 2) * (float)Math.Tan(angle1 * (float)Math.PI / 180.0));
                    t1 = new Vector3(0, BookPanel.rect.height / 2 - (t1.x) * (float)Math.Tan(angle1 * (float)Math.PI / 180.0));
                }
            }
            else
            {
                if (0 > t1.x)
                {
                    t1 = new Vector3(0, t1.y + (float)Math.Abs(t1.x) * (float)Math.Tan(angle1 * (float)Math.PI / 180.0));
                }

                if (BookPanel.rect.width / 2 <= t1.x)
                {
                    angleOfSet = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2 - (t1.x - BookPanel.rect.width / 2) * (float)Math.Tan(angle1 * (float)Math.PI / 180.0));
                    t1 = new Vector3(0, BookPanel.rect.height / 2 - (t1.x) * (float)Math.Tan(angle1 * (float)Math.PI / 180.0));
                    // This branch alone adds 180 to the returned angle.
                    angle1 += 180f;
                }
            }

            return angle1;
        }

        /// <summary>
        /// Fold end points for the top-right corner, whose rest point is (W, H), with the dragged
        /// corner at c. It sets move_mode_ to None at rest, LeftRight for a horizontal move,
        /// TopDown for a vertical move and Normal otherwise, and returns the angle the layout turns
        /// by. It logs c on every call.
        /// </summary>
        private float Calc_T0_T1_Angle_ForRightTop(Vector3 c, Vector3 bookCorner, out Vector3 t1, out Vector3 t0, out MoveMode move_mode_)
        {
            // The midpoint of c and the rest corner lies on the fold; it stays t0 until a branch
            // replaces it.
            t0 = (c + bookCorner) / 2;
            UnityEngine.Debug.Log("==== Calc_T0_T1_Angle_ForRightTop c.x:" + c.x.ToString() + " c.y:" + c.y.ToString());

            float yAngleOfSet = bookCorner.y - t0.y;
            float xAngleOfSet = bookCorner.x - t0.x;

            float tanpi = Mathf.Atan2(yAngleOfSet, xAngleOfSet);
            // Where the fold crosses y = H, the corner's own edge, using the same formula as
            // Calc_T0_T1_Angle.
            float t1x = t0.x - yAngleOfSet * Mathf.Tan(tanpi);

            t1x = normalizeT1X(t1x, bookCorner, _sb);

            t1 = new Vector3(t1x, _sb.y, 0);

            float angle2 = (t1.y - t0.y);
            float angle = (t1.x - t0.x);
            float angle1 = 0;
            angle1 = Mathf.Atan2(angle2, angle) * Mathf.Rad2Deg;

            // Exact equality only; any other position, however close, goes through the remaining
            // cases.
            if (c.x == bookCorner.x && c.y == bookCorner.y)
            {
                move_mode_ = MoveMode.None;
                angle1 = 0f;
                t0 = _pos_ebr;
                t1 = _pos_ebl;
            }
            else if (90 == Math.Abs(angle1) || 270 == Math.Abs(angle1) || c.y == bookCorner.y)
            {
                // Horizontal move: the fold is the vertical line midway between c.x and W, running
                // from bottom to top. With W = 200 and c.x = 80 it is at x = 140; angle -90 gives
                // a plane rotation of 0.
                move_mode_ = MoveMode.LeftRight;
                angle1 = -90;
                
                float x_bentLine0 = BookPanel.rect.width / 2 - (BookPanel.rect.width / 2 - c.x) / 2;
                t0 = new Vector3(x_bentLine0, -BookPanel.rect.height / 2);
                t1 = new Vector3(x_bentLine0, BookPanel.rect.height / 2);
            }
            else if (0 == Math.Abs(angle1) || 180 == Math.Abs(angle1) || c.x == bookCorner.x)
            {
                // Vertical move: a horizontal fold midway between c.y and H, spanning from
                // _pos_ebr.x to _pos_ebl.x. With H = 150 and c.y = 50 it is at y = 100.
                move_mode_ = MoveMode.TopDown;
                angle1 = 0;
                
                float y_bentLine0 = BookPanel.rect.height / 2 - (BookPanel.rect.height / 2 - c.y) / 2;
                t0 = new Vector3(_pos_ebr.x, y_bentLine0);
                t1 = new Vector3(_pos_ebl.x, y_bentLine0);
            }
            else
            {
                move_mode_ = MoveMode.Normal;
                
                // Fold falling to the right (angle in (90, 180)): t0 is t1 on the top edge when
                // t1.x > 0, otherwise where the fold meets x = 0. t1 then moves to the bottom-edge
                // crossing, or to the right edge if that crossing is at or past W.
                if (90 < angle1 && 180 > angle1)
                {
                    if (0 < t1.x)
                    {
                        t0 = t1;
                    }
                    else
                    {
                        float tan = (float)(-t1.x * Math.Tan(angle1 * Math.PI / 180));
                        tan = BookPanel.rect.height / 2 + tan;
                        t0 = new Vector3(0, tan);
                    }

                    // h / tan(angle) is the change in x over the full card height. tan(135°) = -1
                    // and h = 300 put the bottom crossing in the example at 160 + 300 = 460, past
                    // W = 200.
                    float tan2 = (float)(BookPanel.rect.height / Math.Tan(angle1 * Math.PI / 180));
                    tan2 = t1.x - tan2;
                    if (tan2 < BookPanel.rect.width / 2)
                    {
                        t1 = new Vector3(tan2, -BookPanel.rect.height / 2);
                    }
                    else
                    {
                        // Right-edge crossing: y = H + (W - t1.x) × tan(angle); for t1.x = 160 at
                        // 135° that is 150 - 40 = 110.
                        float t1_x_limit = (float)((BookPanel.rect.width / 2 - t1.x) * Math.Tan(angle1 * Math.PI / 180));
                        t1_x_limit = BookPanel.rect.height / 2 + t1_x_limit;
                        t1 = new Vector3(BookPanel.rect.width / 2, t1_x_limit);
                    }
                }
                else
                {
                    // Other Normal angles: t0 is the bottom-edge crossing, or the left-edge
                    // crossing when that x would be negative. t1 is pulled back onto the right
                    // edge if it lies past W.
                    float tan2 = (float)(BookPanel.rect.height / Math.Tan(angle1 * Math.PI / 180));
                    tan2 = t1.x - tan2;
                    if (0 <= tan2)
                    {
                        t0 = new Vector3(tan2, -BookPanel.rect.height / 2);
                    }
                    else
                    {
                        float t0_x_limit = (float)(t1.x * Math.Tan(angle1 * Math.PI / 180));
                        t0_x_limit = BookPanel.rect.height / 2 - t0_x_limit;

                        t0 = new Vector3(0, t0_x_limit);
                    }

                    //변보다 넘어갈 경우
                    if (BookPanel.rect.width / 2 < t1.x)
                    {
                        float t1_x_limit = (float)((t1.x - BookPanel.rect.width / 2) * Math.Tan(angle1 * Math.PI / 180));
                        t1_x_limit = BookPanel.rect.height / 2 - t1_x_limit;
                        t1 = new Vector3(BookPanel.rect.width / 2, t1_x_limit);
                    }
                }
            }

            return angle1;
        }

        /// <summary>
        /// Fold end points for the bottom-right corner, whose rest point is (W, -H). The structure
        /// and move modes are those of the top-right version, mirrored vertically.
        /// </summary>
        private float Calc_T0_T1_Angle_ForRightBottom(Vector3 c, Vector3 bookCorner, out Vector3 t1, out Vector3 t0, out MoveMode move_mode_)
        {
            t0 = (c + bookCorner) / 2;
            
            float yAngleOfSet = bookCorner.y - t0.y;
            float xAngleOfSet = bookCorner.x - t0.x;

            float tanpi = Mathf.Atan2(yAngleOfSet, xAngleOfSet);
            float t1x = t0.x - yAngleOfSet * Mathf.Tan(tanpi);

            t1x = normalizeT1X(t1x, bookCorner, _sb);

            t1 = new Vector3(t1x, _sb.y, 0); 
            
            // 각도 계산
            float angle2 = (t1.y - t0.y);
            float angle = (t1.x - t0.x);

            float angle1 = 0;
            angle1 = Mathf.Atan2(angle2, angle) * Mathf.Rad2Deg;

            if (c.x == bookCorner.x && c.y == bookCorner.y)
            {
                move_mode_ = MoveMode.None;
                angle1 = 0f;
                t0 = _pos_ebr;
                t1 = _pos_ebl;
            }
            else if (90 == Math.Abs(angle1) || 270 == Math.Abs(angle1) || c.y == bookCorner.y)
            {
                // Horizontal move along the bottom edge, which FlipMode.Right produces: a vertical
                // fold midway between c.x and W.
                move_mode_ = MoveMode.LeftRight;
                angle1 = -90;

                float x_bentLine0 = BookPanel.rect.width / 2 - (BookPanel.rect.width / 2 - c.x) / 2;
                t0 = new Vector3(x_bentLine0, -BookPanel.rect.height / 2);
                t1 = new Vector3(x_bentLine0, BookPanel.rect.height / 2);
            }
            else if (0 == Math.Abs(angle1) || 180 == Math.Abs(angle1) || c.x == bookCorner.x)
            {
                move_mode_ = MoveMode.TopDown;
                angle1 = 0;

                // Vertical move up the right edge, which FlipMode.Bottom produces: a horizontal
                // fold at -H + (c.y + H) / 2. With H = 150 and c.y = -50 that is -100.
                float y_bentLine0 = -BookPanel.rect.height / 2 + (c.y + BookPanel.rect.height / 2) / 2;
                t0 = new Vector3(_pos_ebr.x, y_bentLine0);
                t1 = new Vector3(_pos_ebl.x, y_bentLine0);
                
            }
            else
            {
                move_mode_ = MoveMode.Normal;
                // Angles below -90: t0 goes on the right edge at y = -H + (W - t1.x) × tan(angle),
                // or on the top edge if that exceeds H, and t1 moves onto x = 0 if it is left of
                // the card. For c = (160, -110): t1 = (160, -150), angle -135, t0 = (200, -110).
                if (-90 > angle1)
                {
                    float tan = (float)(-BookPanel.rect.height / 2 + (BookPanel.rect.width / 2 - t1.x) * Math.Tan(angle1 * Math.PI / 180));
                    
                    if (tan <= BookPanel.rect.height / 2)
                    {
                        t0 = new Vector3(BookPanel.rect.width / 2, tan);
                    }
                    else
                    {
                        float t1_x_limit = (float)(t1.x + BookPanel.rect.height / Math.Tan(angle1 * Math.PI / 180));
                        t0 = new Vector3(t1_x_limit, BookPanel.rect.height / 2);
                    }

                    if(0 > t1.x)
                    {
                        float t0_limit = (float)(-BookPanel.rect.height / 2 + (-t1.x) * Math.Tan(angle1 * Math.PI / 180));
                        t1 = new Vector3(0f, t0_limit);
                    }
                }
                else
                {
                    // t0의 x값을 구하는 과정
                    if (t1.x <= BookPanel.rect.width / 2)
                    {
                        // Other angles: t0 is t1 on the bottom edge when it is within the card,
                        // otherwise the right-edge crossing. t1 then moves to the left edge, or to
                        // the top edge when that crossing is above H.
                        t0 = t1;
                    }
                    else
                    {
                        float tan = (float)((t1.x - BookPanel.rect.width / 2) * Math.Tan(angle1 * Math.PI / 180));
                        t0 = new Vector3(BookPanel.rect.width / 2, -BookPanel.rect.height / 2 - tan);
                    }
                    

                    float tan2 = (float)((t1.x) * Math.Tan(angle1 * Math.PI / 180));
                    tan2 = -BookPanel.rect.height / 2 - tan2;

                    //변보다 넘어갈 경우
                    if (tan2 <= BookPanel.rect.height / 2)
                    {
                        t1 = new Vector3(0f, tan2);
                    }
                    else
                    {
                        float t1_x_limit = (float)(BookPanel.rect.height / Math.Tan(angle1 * Math.PI / 180));
                        t1_x_limit = t1.x + t1_x_limit;
                        t1 = new Vector3(t1_x_limit, BookPanel.rect.height / 2);
                    }
                }
            }

            return angle1;
        }

        /// <summary>
        /// Fold end points for the bottom-left corner, whose rest point is (0, -H). It uses the
        /// same move modes, with x measured from the left edge.
        /// </summary>
        private float Calc_T0_T1_Angle_ForLeftBottom(Vector3 c, Vector3 bookCorner, out Vector3 t1, out Vector3 t0, out MoveMode move_mode_)
        {
            t0 = (c + bookCorner) / 2;

            float yAngleOfSet = bookCorner.y - t0.y;
            float xAngleOfSet = bookCorner.x - t0.x;

            float tanpi = Mathf.Atan2(yAngleOfSet, xAngleOfSet);
            float t1x = t0.x - yAngleOfSet * Mathf.Tan(tanpi);

            t1x = normalizeT1X(t1x, bookCorner, _sb);

            t1 = new Vector3(t1x, _sb.y, 0);

            // 각도 계산
            float angle2 = (t1.y - t0.y);
            float angle = (t1.x - t0.x);

            float angle1 = 0;
            angle1 = Mathf.Atan2(angle2, angle) * Mathf.Rad2Deg;

            if (c.x == bookCorner.x && c.y == bookCorner.y)
            {
                move_mode_ = MoveMode.None;
                angle1 = 0f;
                t0 = _pos_ebr;
                t1 = _pos_ebl;
            }
            else if (90 == Math.Abs(angle1) || 270 == Math.Abs(angle1) || c.y == bookCorner.y)
            {
                move_mode_ = MoveMode.LeftRight;
                angle1 = -90;

                // Horizontal move: a vertical fold at c.x / 2, midway between the left edge and
                // c.x.
                float x_bentLine0 = c.x / 2;
                t0 = new Vector3(x_bentLine0, -BookPanel.rect.height / 2);
                t1 = new Vector3(x_bentLine0, BookPanel.rect.height / 2);
            }
            else if (0 == Math.Abs(angle1) || 180 == Math.Abs(angle1) || c.x == bookCorner.x)
            {
                move_mode_ = MoveMode.TopDown;
                angle1 = 0;

                // Vertical move: a horizontal fold midway between the bottom edge and c.y.
                float y_bentLine0 = -BookPanel.rect.height / 2 + (c.y + BookPanel.rect.height / 2) / 2;
                t0 = new Vector3(_pos_ebr.x, y_bentLine0);
                t1 = new Vector3(_pos_ebl.x, y_bentLine0);
            }
            else
            {
                move_mode_ = MoveMode.Normal;

                // Angles in (-90, 0): t0 goes on the left edge at y = -H - t1.x × tan(angle), or
                // on the top edge if that exceeds H, and t1 is pulled onto the right edge when it
                // is at or past W. For c = (40, -110): t1 = (40, -150), angle -45, t0 = (0, -110).
                if (0 > angle1 && angle1 > -90)
                {
                    float tan = (float)((t1.x) * Math.Tan(angle1 * Math.PI / 180));
                    tan = -BookPanel.rect.height / 2 - tan;

                    //변보다 넘어갈 경우
                    if (tan <= BookPanel.rect.height / 2)
                    {
                        t0 = new Vector3(0, tan);
                    }
                    else
                    {
                        float t1_x_limit = (float)(BookPanel.rect.height / Math.Tan(angle1 * Math.PI / 180));
                        t1_x_limit = t1.x + t1_x_limit;
                        t0 = new Vector3(t1_x_limit, BookPanel.rect.height / 2);
                    }

                    if (t1.x >= BookPanel.rect.width / 2)
                    {
                        float t0_limit = (float)((t1.x - BookPanel.rect.width / 2) * Math.Tan(angle1 * Math.PI / 180));
                        t0_limit = -BookPanel.rect.height / 2 - t0_limit;
                        t1 = new Vector3(BookPanel.rect.width / 2, t0_limit);
                    }
                }
                else
                {
                    // t0의 x값을 구하는 과정
                    if (0 < t1.x)
                    {
                        // Other angles: t0 is t1 on the bottom edge when x > 0, otherwise on the
                        // left edge. t1 moves to the right edge, or to the top edge when that
                        // crossing is above H.
                        t0 = t1;
                    }
                    else
                    {
                        float tan = (float)((-t1.x) * Math.Tan(angle1 * Math.PI / 180));
                        tan = -BookPanel.rect.height / 2 + tan;
                        t0 = new Vector3(0, tan);
                    }


                    float tan2 = (float)((BookPanel.rect.width / 2 - t1.x) * Math.Tan(angle1 * Math.PI / 180));
                    tan2 = -BookPanel.rect.height / 2 + tan2;

                    //변보다 넘어갈 경우
                    if (tan2 <= BookPanel.rect.height / 2)
                    {
                        t1 = new Vector3(BookPanel.rect.width / 2, tan2);
                    }
                    else
                    {
                        float t1_x_limit = (float)(BookPanel.rect.height / Math.Tan(angle1 * Math.PI / 180));
                        t1_x_limit = t1.x + t1_x_limit;
                        t1 = new Vector3(t1_x_limit, BookPanel.rect.height / 2);
                    }
                }
            }

            return angle1;
        }

        /// <summary>
        /// Fold end points for the top-left corner, whose rest point is (0, H). CheckRelease,
        /// OpenCardStart and the Top and Left edge modes reach it as well.
        /// </summary>
        private float Calc_T0_T1_Angle_ForLeftTop(Vector3 c, Vector3 bookCorner, out Vector3 t1, out Vector3 t0, out MoveMode move_mode_)
        {
            t0 = (c + bookCorner) / 2;

            float yAngleOfSet = bookCorner.y - t0.y;
            float xAngleOfSet = bookCorner.x - t0.x;

            float tanpi = Mathf.Atan2(yAngleOfSet, xAngleOfSet);
            float t1x = t0.x - yAngleOfSet * Mathf.Tan(tanpi);

            t1x = normalizeT1X(t1x, bookCorner, _sb);

            t1 = new Vector3(t1x, _sb.y, 0);

            // 각도 계산
            float angle2 = (t1.y - t0.y);
            float angle = (t1.x - t0.x);

            float angle1 = 0;
            angle1 = Mathf.Atan2(angle2, angle) * Mathf.Rad2Deg;

            if (c.x == bookCorner.x && c.y == bookCorner.y)
            {
                move_mode_ = MoveMode.None;
                angle1 = 0f;
                t0 = _pos_ebr;
                t1 = _pos_ebl;
            }
            else if (90 == Math.Abs(angle1) || 270 == Math.Abs(angle1) || c.y == bookCorner.y)
            {
                move_mode_ = MoveMode.LeftRight;
                angle1 = -90;

                // Horizontal move along the top edge, which FlipMode.Left produces: a vertical
                // fold at c.x / 2.
                float x_bentLine0 = c.x / 2;
                t0 = new Vector3(x_bentLine0, -BookPanel.rect.height / 2);
                t1 = new Vector3(x_bentLine0, BookPanel.rect.height / 2); 
            }
            else if (0 == Math.Abs(angle1) || 180 == Math.Abs(angle1) || c.x == bookCorner.x)
            {
                move_mode_ = MoveMode.TopDown;
                angle1 = 0;

                // Vertical move down the left edge, which FlipMode.Top produces: a horizontal fold
                // midway between c.y and H.
                float y_bentLine0 = BookPanel.rect.height / 2 - (BookPanel.rect.height / 2 - c.y) / 2;
                t0 = new Vector3(_pos_ebr.x, y_bentLine0);
                t1 = new Vector3(_pos_ebl.x, y_bentLine0);
            }
            else
            {
                move_mode_ = MoveMode.Normal;
                
                // Angles in (0, 90): t0 goes on the left edge at y = H - t1.x × tan(angle), or on
                // the bottom edge when that is below -H, and t1 is pulled onto the right edge when
                // it is past W. For c = (40, 110): t1 = (40, 150), angle 45, t0 = (0, 110).
                if (0 < angle1 && angle1 < 90)
                {
                    float tan = (float)(t1.x * Math.Tan(angle1 * Math.PI / 180));
                    tan = BookPanel.rect.height / 2 - tan;

                    //변보다 넘어갈 경우
                    if (tan >= -BookPanel.rect.height / 2)
                    {
                        t0 = new Vector3(0, tan);
                    }
                    else
                    {
                        float t1_x_limit = (float)(BookPanel.rect.height / Math.Tan(angle1 * Math.PI / 180));
                        t1_x_limit = t1.x - t1_x_limit;
                        t0 = new Vector3(t1_x_limit, -BookPanel.rect.height / 2);
                    }

                    if (BookPanel.rect.width / 2 < t1.x)
                    {
                        float t0_limit = (float)((t1.x - BookPanel.rect.width / 2) * Math.Tan(angle1 * Math.PI / 180));
                        t0_limit = BookPanel.rect.height / 2 - t0_limit;
                        t1 = new Vector3(BookPanel.rect.width / 2, t0_limit);
                    }
                }
                else
                {
                    // t0의 x값을 구하는 과정
                    if (0 <= t1.x)
                    {
                        // Other angles: t0 is t1 when x ≥ 0, otherwise on the left edge. t1 goes
                        // on the right edge at H + (W - t1.x) × tan(angle), or on the bottom edge
                        // when that is below -H.
                        t0 = t1;
                    }
                    else
                    {
                        float tan = (float)((-t1.x) * Math.Tan(angle1 * Math.PI / 180));
                        tan = BookPanel.rect.height / 2 + tan;
                        t0 = new Vector3(0, tan);
                    }

                    float tan2 = (float)((BookPanel.rect.width / 2 - t1.x) * Math.Tan(angle1 * Math.PI / 180));
                    tan2 = BookPanel.rect.height / 2 + tan2;
                    //변보다 넘어갈 경우
                    if (tan2 >= -BookPanel.rect.height / 2)
                    {
                        t1 = new Vector3(BookPanel.rect.width / 2, tan2);
                    }
                    else
                    {
                        float t1_x_limit = (float)(BookPanel.rect.height / Math.Tan(angle1 * Math.PI / 180));
                        t1_x_limit = t1.x - t1_x_limit;
                        t1 = new Vector3(t1_x_limit, -BookPanel.rect.height / 2);
                    }
                }
            }

            return angle1;
        }

        /// <summary>
        /// Another form of the fold computation. It returns the angle from bentLine0, a point on
        /// the right edge x = W, to t1 on the top edge or on the left edge. The corner and c are
        /// both raised by H first.
        /// </summary>
        private float Calc_T0_T1_Angle3(Vector3 c, Vector3 bookCorner, out Vector3 t1)
        {
            Vector3 mickey = new Vector3(bookCorner.x, bookCorner.y + BookPanel.rect.height / 2, bookCorner.z);
            Vector3 center = new Vector3(c.x, c.y + +BookPanel.rect.height / 2, c.z);

            float yAngleOfSet = mickey.y - center.y;
            float xAngleOfSet = mickey.x - center.x;

            // atan2 takes (x, y) here, so the angle is measured from the y axis.
            double radian0 = Math.Atan2(xAngleOfSet, yAngleOfSet);
            double angle0 = radian0 * 180.0 / Math.PI;

            double lincomSin = Math.Sin(angle0 * (Math.PI / 180.0));
            double lincomCos = Math.Cos(angle0 * (Math.PI / 180.0));
            // 2 × sin × cos equals sin(2 × angle0). realDigit, the x offset divided by it, is how
            // far below H bentLine0 sits on the right edge.
            double extraDigit = lincomSin * 2.0 * lincomCos;

            double realDigit = (xAngleOfSet / extraDigit);

            Vector3 bentLine0 = new Vector3(BookPanel.rect.width / 2, BookPanel.rect.height / 2 - (float)realDigit);

            double radian1 = radian0 + Math.PI; //반대로 뒤집으려다 보니 각도는 여기서 해결되어버렸음
            double angle1 = radian1 * 180.0 / Math.PI; //각도

            double tanSubX = realDigit / Math.Tan(angle1 * (Math.PI / 180.0));

            // t1 is taken on the top edge while its x stays left of W, otherwise on the left edge
            // x = 0.
            if (BookPanel.rect.width / 2 > tanSubX)
            {
                t1 = new Vector3(BookPanel.rect.width / 2 - (float)tanSubX, BookPanel.rect.height / 2);
            }
            else
            {
                double tanAddY = (BookPanel.rect.width / 2) * Math.Tan(angle1 * (Math.PI / 180.0));
                t1 = new Vector3(0, BookPanel.rect.height / 2 - (float)realDigit + (float)tanAddY);
            }

            float xAngleOfSet2 = t1.x - bentLine0.x;
            float yAngleOfSet2 = t1.y - bentLine0.y;
            // Returned in degrees, as the direction from bentLine0 toward t1.
            float angle04 = Mathf.Atan2(yAngleOfSet2, xAngleOfSet2) * Mathf.Rad2Deg;

            return angle04;
        }

        /// <summary>
        /// Finds t1 the same way as the other variants but returns a different angle: the direction
        /// in degrees from mouse_pos_ to the point (W, _pos_mouse_drag_start.y).
        /// </summary>
        private float Calc_T0_T1_Angle2(Vector3 mouse_pos_, Vector3 c, Vector3 bookCorner, out Vector3 t1)
        {
            Vector3 angleOfSet = (c + bookCorner) / 2; //중점이 반지름이 된다

            float yAngleOfSet = bookCorner.y - angleOfSet.y; //반지름에서 마우스와 Y 코너 위치 차이를 구함
            float xAngleOfSet = bookCorner.x - angleOfSet.x; //반지름에서 마우스와 X 코너 위치 차이를 구함

            float tanpi = Mathf.Atan2(yAngleOfSet, xAngleOfSet);
            float t1x = angleOfSet.x - yAngleOfSet * Mathf.Tan(tanpi);

            t1x = normalizeT1X(t1x, bookCorner, _sb);

            t1 = new Vector3(t1x, _sb.y, 0);

            {
                float c_y = _pos_mouse_drag_start.y - mouse_pos_.y;
                float c_x = BookPanel.rect.width / 2 - mouse_pos_.x;

                return Mathf.Atan2(c_y, c_x) * Mathf.Rad2Deg;
            }
        }

        /**********************************************/
        /*************RALVEREL : Double point ***************/
        /**********************************************/

        public double GetPolygonArea(List<DoublePoint> sourceList)
        {
            // Shoelace formula: sums x_i·y_(i+1) − x_(i+1)·y_i around the closed polygon, with the
            // modulo wrapping the last point to the first, then halves the sum. Clockwise order
            // gives a negative result and counter-clockwise a positive one; the square (0,0),
            // (1,0), (1,1), (0,1) gives +1, and an empty list or a single point gives 0.
            double sum = 0;
            int i, j;
            int count = sourceList.Count;
            DoublePoint p1, p2;
            double result = 0.0f;

            for (i = 0; i < count; i++)
            {
                j = (i + 1) % count;
                p1 = sourceList[i];
                p2 = sourceList[j];
                result = (p1.X * p2.Y) - (p2.X * p1.Y);
                sum += result;
            }

            sum /= 2;
            return sum;
        }

        /// <summary>
        /// Returns t1 unchanged; corner and sb are not read.
        /// </summary>
        private float normalizeT1X(float t1, Vector3 corner, Vector3 sb)
        {
            return t1;
        }

        /// <summary>
        /// Returns the followed point unchanged, so the dragged corner is exactly the eased pointer
        /// or tween position.
        /// </summary>
        private Vector3 Calc_C_Position(Vector3 followLocation)
        {
            return followLocation;
        }
        #endregion
    }
}

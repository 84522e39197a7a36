// Stand-in for Simple Scroll-Snap (Daniel Lochner): panels under Content, laid out side by side, one of them current.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace DanielLochner.Assets.SimpleScrollSnap
{
    public class SimpleScrollSnap : MonoBehaviour
    {
        public int startingPanel;
        public float automaticLayoutSpacing = 0.25f;
        // the panels out of view are made inactive (one panel is in view once a move ends)
        public bool useOcclusionCulling;

        RectTransform _content;
        bool _started;

        public int CurrentPanel { get; private set; }

        // Raised when a move to a panel ends, on the frame after GoToPanel; the editor wires the owners' handlers to it.
        public UnityEvent onPanelSelected = new UnityEvent();
        bool _moving;

        public RectTransform Content
        {
            get
            {
                if (_content == null)
                {
                    Transform c = transform.Find("Viewport/Content") ?? transform.Find("Content");
                    if (c == null)
                    {
                        var go = new GameObject("Content");
                        go.transform.SetParent(transform, false);
                        c = go.transform;
                    }
                    _content = (RectTransform)c;
                }
                return _content;
            }
        }

        public int NumberOfPanels => Content.childCount;

        public GameObject[] Panels
        {
            get
            {
                var panels = new GameObject[NumberOfPanels];
                for (int i = 0; i < panels.Length; i++) panels[i] = Content.GetChild(i).gameObject;
                return panels;
            }
        }

        void Start()
        {
            _started = true;
            CurrentPanel = Clamp(startingPanel);
            Layout();
            HandleOcclusionCulling();
        }

        void HandleOcclusionCulling()
        {
            if (!useOcclusionCulling) return;
            for (int i = 0; i < NumberOfPanels; i++) Content.GetChild(i).gameObject.SetActive(i == CurrentPanel);
        }

        int Clamp(int panel) => NumberOfPanels == 0 ? 0 : Math.Max(0, Math.Min(panel, NumberOfPanels - 1));

        // panels side by side, each one panel width (plus the spacing) apart; the content shows the current one
        void Layout()
        {
            float width = ((RectTransform)transform).rect.width;
            float step = width * (1f + automaticLayoutSpacing);
            for (int i = 0; i < NumberOfPanels; i++)
            {
                var rt = (RectTransform)Content.GetChild(i);
                rt.anchoredPosition = new Vector2(i * step, rt.anchoredPosition.y);
            }
            Content.anchoredPosition = new Vector2(-CurrentPanel * step, Content.anchoredPosition.y);
        }

        /// <summary>
        /// In this stub, instant is ignored: Content jumps to the panel at once, and
        /// onPanelSelected fires on the next Update. The real Simple Scroll-Snap slides the content
        /// to the panel over several frames unless instant is set.
        /// </summary>
        public void GoToPanel(int panelNumber, bool instant = false)
        {
            CurrentPanel = Clamp(panelNumber);
            Layout();
            _moving = true;
        }

        void Update()
        {
            if (!_moving) return;
            _moving = false;
            HandleOcclusionCulling();
            onPanelSelected.Invoke();
        }

        public void GoToNextPanel() => GoToPanel(CurrentPanel + 1);

        public void GoToPreviousPanel() => GoToPanel(CurrentPanel - 1);

        public void Add(GameObject panel, int index)
        {
            index = Math.Max(0, Math.Min(index, NumberOfPanels));
            GameObject go = Instantiate(panel, Content, false);
            go.transform.SetSiblingIndex(index);
            if (_started)
            {
                if (index <= CurrentPanel && NumberOfPanels > 1) CurrentPanel++;
                CurrentPanel = Clamp(CurrentPanel);
                Layout();
            }
        }

        public void AddToBack(GameObject panel) => Add(panel, NumberOfPanels);

        public void AddToFront(GameObject panel) => Add(panel, 0);

        public void Remove(int index)
        {
            if (index < 0 || index >= NumberOfPanels) return;
            DestroyImmediate(Content.GetChild(index).gameObject);
            if (_started)
            {
                if (index < CurrentPanel) CurrentPanel--;
                CurrentPanel = Clamp(CurrentPanel);
                Layout();
            }
        }

        public void RemoveFromBack() => Remove(NumberOfPanels - 1);
    }
}

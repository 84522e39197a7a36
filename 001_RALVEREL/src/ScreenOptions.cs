using System;
using System.Collections.Generic;
using Lean.Gui;
using UnityEngine;

namespace RALVEREL
{
    [Serializable]
    public struct Margin
    {
        public float left;
        public float top;
        public float right;
        public float bottom;

        public float horizontal => left + right;
        public float vertical => top + bottom;

        public Margin( float left, float top, float right, float bottom )
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }
    }

    /// <summary>
    /// 화면(윈도우)에 대한 고정 옵션입니다.
    /// </summary>
    public class ScreenStyle
    {
        // 디폴트 작업 공간
        public readonly Vector2 DefaultWorkingArea;
        // 마진값
        public readonly Margin Margin;
        // 해상도 비율
        public readonly Vector2 ResolutionRatio;
        // 최소 크기
        public readonly Vector2 MinSize;
        // 디폴트 화면(작업 공간 + 마진)
        public readonly Vector2 DefaultScreenArea;
        // 윈도우 위치와 최대 크기를 저장해둡니다
        public Rect MaxArea = Rect.zero;

        /// <summary>
        /// DefaultScreenArea is the working area plus margins, e.g. 1280x720 with 10 on every side
        /// gives 1300x740.
        /// </summary>
        public ScreenStyle( Vector2 defaultWorkingArea, Margin margin, Vector2 resolutionRatio, Vector2 min )
        {
            DefaultWorkingArea = defaultWorkingArea;
            Margin = margin;
            MinSize = min;
            ResolutionRatio = resolutionRatio;
            DefaultScreenArea = new Vector2( DefaultWorkingArea.x + Margin.horizontal, DefaultWorkingArea.y + Margin.vertical );
        }

        /// <summary>
        /// rect의 크기를 화면비율에 맞춰서 최소화 합니다
        /// 이 값으로 모니터 정중앙에 위치시키면 화면 비율이 유지된 시작 위치가 나옵니다
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public void RectToMinArea(Rect from, ref Rect to)
        {
            // Grows `to` in whole ResolutionRatio steps while it still fits inside `from`; x and y
            // of `to` are left as they are.
            to.width = 0;
            to.height = 0;

            // Example: from 1000x700 with ratio 16x9 stops after 62 steps at 992x558, because
            // width runs out first.
            while( from.width >= to.width + ResolutionRatio.x && from.height >= to.height + ResolutionRatio.y )
            {
                to.width += ResolutionRatio.x;
                to.height += ResolutionRatio.y;
            }
        }

        public Rect RectRemoveMargin(Rect rect)
        {
            // Width or height comes out negative if the margins exceed the rect.
            return new Rect(
                rect.x + Margin.left, 
                rect.y + Margin.top, 
                rect.width - Margin.horizontal, 
                rect.height - Margin.vertical );
        }

        /// <summary>
        /// 최대작업영역을 업데이트합니다
        /// </summary>
        /// <param name="monitor_area"></param>
        public void UpdateMaxArea( Rect monitor_area )
        {
            // Fitting uses ScreenSystem.CurrentStyle's margin and ratio, while the result is
            // written to this instance's MaxArea.
            var remove_margin_monitor_area = ScreenSystem.CurrentStyle.RectRemoveMargin( monitor_area );
            ScreenSystem.CurrentStyle.RectToMinArea( remove_margin_monitor_area, ref MaxArea );
            // Margins are added back after fitting, so MaxArea is the full window size including
            // margins.
            MaxArea.width += ScreenSystem.CurrentStyle.Margin.horizontal;
            MaxArea.height += ScreenSystem.CurrentStyle.Margin.vertical;
            // Centres on the monitor, e.g. monitor x 0, width 1920 and MaxArea width 1012 gives x
            // 454; Convert.ToInt32 rounds .5 to the nearest even number.
            MaxArea.x = Convert.ToInt32( monitor_area.x + monitor_area.width / 2f - MaxArea.width / 2f );
            MaxArea.y = Convert.ToInt32( monitor_area.y + monitor_area.height / 2f - MaxArea.height / 2f );
        }
    }

    /// <summary>
    /// 화면(윈도우)에 대한 전역적인 기능으로 필요할 때 쓰면 됩니다
    /// </summary>
    public static class ScreenSystem
    {
        public static Rect Area { get; private set; } // 업데이트된 화면 크기
        public static UnityEngine.Vector2 DefaultResolution { get; private set; } // 메인 씬의 레퍼런스 해상도 (등록 필요)

        /// <summary>
        /// Throws KeyNotFoundException if no style is registered for CurrentStyleType.
        /// </summary>
        public static ScreenStyle CurrentStyle { get { return Styles[CurrentStyleType]; } }
        public static UnityEngine.Events.UnityEvent<Rect> OnUpdateRect = null;
        public static ScreenStyleType CurrentStyleType = ScreenStyleType.Mobile; // 현재 스타일
        public static Dictionary<ScreenStyleType, ScreenStyle> Styles = new Dictionary<ScreenStyleType, ScreenStyle>(); // 스타일 모음
        static List<RectTransform> _main_canvas_objs = new List<RectTransform>();       // 기준 캔버스 오브젝트

        public static void UpdateArea( Rect rect )
        {
            Area = rect;
            // Listeners run after Area is assigned, so they can read either Area or the argument.
            OnUpdateRect?.Invoke(Area);
        }

        /// <summary>
        /// 현재 화면의 비율, 크기가 주어졌을 때, 기준 해상도 높이에서 늘어난 만큼을 더해서 반환합니다.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static float CalcAddedHeight( float width, float height)
        {
            // Example: DefaultResolution 1280x720, ratio 16x9, window 1920x1200 gives per_width
            // 1.5 and (1200 - 1080) / 1.5 = 80; a matching aspect returns 0, a shorter window a
            // negative value.
            var ResolutionRatio = CurrentStyle.ResolutionRatio;
            // DefaultResolution must be set first; a zero width divides by zero here.
            float per_width = width / DefaultResolution.x;
            return ( height - ( width / ResolutionRatio.x ) * ResolutionRatio.y ) / per_width;
        }

        /// <summary>
        /// 기준이 되는 해상도 비율을 변경합니다.
        /// </summary>
        public static void SetDefaultResolution( float width, float height )
        {
            DefaultResolution = new Vector2( width, height );
        }

        public static void AddMainCanvas( RectTransform rt_, bool refrash_yn_ = false )
        {
        }

        /// <summary>
        /// 등록된 스크립트는 Active 여부와 상관없이 리사이징 대상이 됩니다.
        /// </summary>
        public static void DelMainCanvas( RectTransform rt_)
        {
            _main_canvas_objs.Remove( rt_ );
        }

        public static void ResizeMainCanvas()
        {
            // Registered canvases are stretched to their parent by zeroing all four offsets.
            for ( int i = 0, iend = _main_canvas_objs.Count; i < iend; i++ )
            {
                UIUtil.SetOffsets( _main_canvas_objs[i], 0, 0, 0, 0 );
            }
        }
    }
}

/*
 * Singleton registry of scene UI objects: each controller registers itself through a setter, and
 * other code fetches it through the matching getter. Setters do no checks, and getters check only
 * as each one shows. The splash screen is handed out only in the Start scene, club lobby access
 * goes through the registered PageController, and fonts are looked up by _e_font index. Awake
 * turns off multi-touch input for the whole app.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class GameUIManager : FSMonoSingleton<GameUIManager>
    {
        [SerializeField]
        private Font[] _font;

        private SplashScreen _splash_screen;
        private IntroController _introController;
        private LobbyController _lobbyController;
        private PageController _pageController;
        private MultiTableButtons2 _multiTableButton;
        private NoticeBoard _noticeBoard;
        private InGameBottomMenu _bottomMenu;

        private InGameTableSnap _tableSnap;

        private void Awake()
        {
            Input.multiTouchEnabled = false;
        }

        #region GetSet
        public Font GetFont(_e_font type_)
        {
            // max and anything beyond it return null. The inspector array must hold at least three
            // fonts, one for each value below max.
            if ((int)_e_font.max <= (int)type_)
            {
                return null;
            }
            return _font[(int)type_];
        }
        public SplashScreen GetSplashScreen()
        {
            // Outside the Start scene this returns null, even when a splash screen is still
            // registered.
            if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Start))
            {
                return _splash_screen;
            }
            return null;
        }

        public bool TryGetSplashScreen(out SplashScreen splashScreen)
        {
            bool result = false;
            splashScreen = null;

            if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Start))
            {
                splashScreen = _splash_screen;

                // Returns true only in the Start scene with an assigned splash screen. The out
                // value can be non-null while the result is false, so callers should test the
                // result.
                result = splashScreen.IsAssigned();
            }

            return result;
        }
        public void SetSplashScreen(SplashScreen splash_screen_)
        {
            _splash_screen = splash_screen_;
        }
        public IntroController GetIntroUI()
        {
            return _introController;
        }
        public void SetIntroUI(IntroController introController_)
        {
            _introController = introController_;
        }
        public LobbyController GetLobbyUI()
        {
            return _lobbyController;
        }
        public void SetLobbyUI(LobbyController lobbyController_)
        {
            _lobbyController = lobbyController_;
        }
        public PageController GetPageUI()
        {
            return _pageController;
        }
        //Navi Page에 ClubPage가 활성화 되러 있는 경우에 Lobby_Club_View 반환
        public Lobby_Club_View GetClubLobbyView()
        {
            // Returns null when no page controller is registered.
            if(!_pageController.IsAssigned())
                return null;

            return _pageController.GetClubLobbyView();
        }

        /// <summary>
        /// The packet is dropped without notice when either the page controller or its club view is
        /// missing.
        /// </summary>
        public void ResDataInfo_LobbyClubView(hs_network.pk_encoder pk)
        {
            if (!_pageController.IsAssigned())
                return;

            
            var clubView= _pageController.GetClubLobbyView();

            if (clubView.IsAssigned())
                clubView.ResDataInfo(pk);
        }

        public void SetPageUI(PageController pageController_)
        {
            _pageController = pageController_;
        }
        public MultiTableButtons2 GetMultiTableBtn()
        {
            return _multiTableButton;
        }
        public void SetMultiTableBtn(MultiTableButtons2 multiTableButton_)
        {
            _multiTableButton = multiTableButton_;
        }
        public NoticeBoard GetNoticeBoard()
        {
            return _noticeBoard;
        }
        public void SetNoticeBoard(NoticeBoard item_)
        {
            _noticeBoard = item_;
        }
        public InGameBottomMenu GetBottomMenu()
        {
            return _bottomMenu;
        }
        public void SetBottomMenu(InGameBottomMenu bottomMenu)
        {
            _bottomMenu = bottomMenu;
        }
        public InGameTableSnap GetTableSnap()
        {
            return _tableSnap;
        }
        public void SetTableSnap(InGameTableSnap tableSnap)
        {
            _tableSnap = tableSnap;
        }


        #endregion

        /// <summary>
        /// max counts the fonts and is not a font itself; a new style must go before it, with the
        /// next index.
        /// </summary>
        public enum _e_font
        {
            normal = 0,
            semi_bold = 1,
            bold = 2,

            max = 3,
        }
    } //end of class GameUIManager
} //end of namespace RALVEREL

/*
 * Runs the table's splash-item feature. Initialize takes the table, popup and seat controllers
 * from a GameTable, builds one shared dependency set and a grid of loaders, and hands the grid to
 * the shooter. Ticket updates and hand ends work out whether the local player may use an item,
 * then show the inventory or hide everything. Picking an item sends a prepare request and opens
 * the launcher, and launching sends a use request. Play and AimTargets turn seat ids into targets
 * and fire or aim one splash per target, and SplashTarget looks up a player's seat again by user
 * number whenever its transforms are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RALVEREL.Splash.Internal;

namespace RALVEREL.Splash
{
    public class SplashSystemBehaviour : MonoBehaviour
    {
        [SerializeField] private SplashSettingObject setting;
        [SerializeField] private SplashShooterBehaviour splashShooter;
        [SerializeField] private UISplashLauncher splashLauncher;
        [SerializeField] private UISplashInventory splashInventory;
        [SerializeField] private SplashSkipDim splashSkipDim;
        [SerializeField] private RectTransform viewPort;

        /// <summary>
        /// Screen anchor used as the destination when the local player is hit; Initialize wraps it
        /// in TargetMe.
        /// </summary>
        [SerializeField] private RectTransform targetMe;

        /// <summary>
        /// Fixed target for the local player's own screen position; unlike SplashTarget it is
        /// always valid.
        /// </summary>
        private class TargetMe : ISplashTarget
        {
            private RectTransform _rectTransform;
            private Transform _transform;
            public Transform Transform  => _transform;
            public RectTransform RectTransform => _rectTransform;
            public bool IsValid => true;

            public TargetMe(RectTransform rectTransform)
            {
                _transform = rectTransform.transform;
                _rectTransform = rectTransform;
            }
        }

        private TablePopupController _tablePopupController;
        private PlayerSeatController _playerSeatController;
        private SplashDependency _dependency;
        public ItemIdConverter ItemIdConverter;
        public ITargetController TargetController;
        private bool _canUse;
        private int _remainCount;
        private TargetMe _targetMe;
        private TableInfo _tableInfo;
        private UISplashInventory _splashInventory;

        /// <summary>
        /// Must run before any other public method, since they all read the fields set here; the
        /// launcher and every loader share the same _dependency.
        /// </summary>
        public void Initialize(GameTable gameTable)
        {
            _tableInfo = gameTable.GetTableInfo();
            _tablePopupController = gameTable.GetTablePopupController();
            _playerSeatController = gameTable.GetPlayerSeatController();
            _targetMe = new TargetMe(targetMe);
            ItemIdConverter = new ItemIdConverter();
            TargetController = new TargetController(_tableInfo, _playerSeatController);
            _dependency = new SplashDependency()
            {
                Vibrate = new CustomVibrate(_tableInfo),
                Sound = new CustomSound(_tableInfo),
                SplashGraphics = SplashGraphics.FindThis(),
                SplashCanvas = SplashMainCanvas.GetCanvas(),
                Viewport = viewPort,
                ExceptionHandler = new ExceptionHandler(),
                SplashSkipDim = splashSkipDim
            };

            splashLauncher.Construct(_dependency, "Expires in {0} Hands");

            var groupCount = setting.settingGroups.Length;
            // Max throws on an empty settingGroups array, and a null group counts as zero items
            // here, as it is skipped in the loop below.
            var max = setting.settingGroups.Max(x => x == null ? 0 : x.ItemSettings.Length);
            // The grid has one row per group and as many columns as the largest group. Slots past
            // a shorter group's end, and slots for null groups or items, stay null: groups of 3
            // and 5 items give a 2 by 5 array with [0,3] and [0,4] empty.
            var loaders = new ISplashLoader[setting.settingGroups.Length, max];
            for (int i = 0; i < groupCount; i++)
            {
                var group = setting.settingGroups[i];
                if (group == null) continue;
                for (int j = 0; j < group.ItemSettings.Length; j++)
                {
                    var itemSetting = group.ItemSettings[j];
                    if (itemSetting == null) continue;
                    loaders[i, j] = new SplashLoader(_dependency, itemSetting.CreateFactory());
                }
            }

            splashShooter.Construct(loaders);
        }

        /// <summary>
        /// Only hides views once the local player is unseated; showing them is left to ticket and
        /// hand-end updates.
        /// </summary>
        public void Refresh()
        {
            if (_tableInfo.IsMyPlayerInTable() == false)
            {
                splashLauncher.Hide();
                splashInventory.Hide();
            }
        }

        /// <summary>
        /// Inventory pick callback: the inventory always hides, but the prepare request and
        /// launcher follow only if the player is still seated.
        /// </summary>
        private void RequestPrepare(int itemId)
        {
            splashInventory.Hide();
            if (_tableInfo.IsMyPlayerInTable())
            {
                LazySingleton<SocketManager>.Instance.Sender.game_P_Splash_Item_Prepare_REQ(
                    _tableInfo.GetGCKey());
                ReadyLaunch(itemId);
            }
        }

        public void PlayOnUse(int rawItemId, List<sbyte> toIds)
        {
            var fromId = TargetController.MySeatId;
            if (fromId == null) return;
            Play(rawItemId, fromId.Value, toIds);
        }

        /// <summary>
        /// Fires one splash per recipient and skips the sender's own id. A hit on the local player
        /// uses first argument 1 toward the screen anchor, with sound and vibration. Other seats
        /// use 0, and only launch index 0 plays them. The index counts real launches only: with
        /// toIds {2, 5, 7}, sender 2 and seat 7 empty, seat 5 gets index 0.
        /// </summary>
        public void Play(int rawItemId, sbyte fromId, List<sbyte> toIds)
        {
            var from = TargetController.CreateTarget(fromId);
            if (from == null) return;
            var convertedItemId = ItemIdConverter.Convert(rawItemId);
            if (convertedItemId == null) return;
            var launchingIndex = 0;
            for (int i = 0, count = toIds.Count; i < count; i++)
            {
                if (fromId == toIds[i]) continue;
                if (TargetController.MySeatId == toIds[i])
                {
                    splashShooter.Play(1, convertedItemId.Value, new SplashPlaySetting()
                    {
                        From = from,
                        To = _targetMe,
                        LaunchingIndex = launchingIndex,
                        PlaySound = true,
                        PlayVibration = true
                    });
                    launchingIndex++;
                    continue;
                }

                var to = TargetController.CreateTarget(toIds[i]);
                if (to == null) continue;
                splashShooter.Play(0, convertedItemId.Value, new SplashPlaySetting()
                {
                    From = from,
                    To = to,
                    LaunchingIndex = launchingIndex,
                    PlaySound = launchingIndex == 0,
                    PlayVibration = launchingIndex == 0,
                });
                launchingIndex++;
            }
        }

        /// <summary>
        /// Does nothing without an own seat; otherwise OnLaunch, the inventory's Show and the info
        /// popup are given to the launcher as callbacks.
        /// </summary>
        public void ReadyLaunch(int itemId)
        {
            var mySeatId = TargetController.MySeatId;
            if (mySeatId == null) return;
            splashLauncher.SetData(
                itemId,
                TargetController.CreateTarget(mySeatId.Value),
                OnLaunch,
                splashInventory.Show,
                ShowInfoPopup);
            splashLauncher.Show();
        }

        private void ShowInfoPopup()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowSplashInfo(_tablePopupController, _tableInfo.GetGCKey());
        }

        /// <summary>
        /// A false canUse forces the count to 0. Otherwise the raw count is kept even when _canUse
        /// ends up false: canUse true, count 3, player unseated gives _canUse false but
        /// _remainCount 3.
        /// </summary>
        private void UpdateRemainInfo(bool canUse, int remainCount)
        {
            _canUse = canUse
                      && remainCount > 0
                      && _tableInfo.IsMyPlayerInTable()
                      && FSMonoSingleton<AccountManager>.Instance.get_membership() != _e_user_membership.none;
            _remainCount = canUse ? remainCount : 0;
            splashLauncher.SetExpireCount(_remainCount);
        }

        /// <summary>
        /// Skips the local seat and empty seats, so aim indices run from 0 without gaps, as in
        /// Play.
        /// </summary>
        public void AimTargets(List<sbyte> toIds)
        {
            var launchingIndex = 0;
            for (int i = 0, count = toIds.Count; i < count; i++)
            {
                if (TargetController.MySeatId == toIds[i]) continue;
                var to = TargetController.CreateTarget(toIds[i]);
                if (to == null) continue;
                splashLauncher.Aim(to, launchingIndex);
                launchingIndex++;
            }
        }

        public void OnTicketInfo(bool canUse, int remainCount)
        {
            UpdateRemainInfo(canUse, remainCount);
            if (_canUse)
            {
                splashLauncher.Hide();
                splashInventory.SetCallback(RequestPrepare);
                splashInventory.Show();
            }
            else
            {
                splashLauncher.Hide();
                splashInventory.Hide();
            }
        }

        /// <summary>
        /// Zeroing the usage state before sending makes any further launch a no-op until the next
        /// ticket update; the reverted id is cast to the request's item enum.
        /// </summary>
        private void OnLaunch(int itemId)
        {
            if (_canUse == false) return;
            UpdateRemainInfo(false, 0);
            splashLauncher.Hide();
            splashInventory.Hide();
            var revert = ItemIdConverter.Revert(itemId);
            if (_tableInfo.IsMyPlayerInTable())
            {
                LazySingleton<SocketManager>.Instance.Sender.game_P_Splash_Item_Use_REQ(_tableInfo.GetGCKey(),
                    (_e_splash_item)revert);
            }
        }

        /// <summary>
        /// Counts one hand off without going below zero and feeds the old _canUse back in. A
        /// remaining count of 1 becomes 0 and hides the inventory, and a false _canUse stays false
        /// until a ticket update.
        /// </summary>
        public void OnHandEnd()
        {
            UpdateRemainInfo(_canUse, Math.Max(0, _remainCount - 1));
            if (_canUse)
            {
                splashLauncher.Hide();
                splashInventory.SetCallback(RequestPrepare);
                splashInventory.Show();
            }
            else
            {
                splashLauncher.Hide();
                splashInventory.Hide();
            }
        }

        public void OnStandUp()
        {
            UpdateRemainInfo(false, 0);
            OnSkipBeHit();
            splashLauncher.Hide();
            splashInventory.Hide();
        }

        /// <summary>
        /// Skips every known item on first argument 1, the value Play uses for hits on the local
        /// player.
        /// </summary>
        public void OnSkipBeHit()
        {
            foreach (var k in ItemIdConverter.Items)
            {
                splashShooter.Skip(1, k);
            }
        }

        /// <summary>
        /// Needs Initialize to have run, since it stops sounds through _dependency.
        /// </summary>
        public void OnTerminate()
        {
            UpdateRemainInfo(false, 0);
            _dependency.Sound.StopAll();
            splashShooter.StopAll();
            splashLauncher.Hide();
            splashInventory.Hide();
            splashSkipDim.ForceHide();
        }
    }

    /// <summary>
    /// Bound to a user number rather than a seat, so reads of its transforms follow that player to
    /// another seat object and mark the target invalid once the player is gone.
    /// </summary>
    public class SplashTarget : ISplashTarget
    {
        private PlayerSeatController _playerSeatController;
        private long _userNo;
        private PlayerSeat _playerSeat;

        public bool IsValid
        {
            get;
            private set;
        }

        public Transform Transform
        {
            get
            {
                UpdateValid();
                return _transform;
            }
        }

        public RectTransform RectTransform
        {
            get
            {
                UpdateValid();
                return _rectTransform;
            }
        }

        private Transform _transform;
        private RectTransform _rectTransform;

        public class Factory : ISplashTargetFactory
        {
            private TableInfo _tableInfo;
            private PlayerSeatController _playerSeatController;

            public Factory(TableInfo tableInfo, PlayerSeatController playerSeatController)
            {
                _tableInfo = tableInfo;
                _playerSeatController = playerSeatController;
            }
            /// <summary>
            /// Returns null for an empty seat (user number 0); the constructor can still throw if
            /// no seat holds that user.
            /// </summary>
            public ISplashTarget Create(sbyte seatId)
            {
                int displaySeatIndex = _tableInfo.ToDisplaySeatIndex(seatId);
                var userNo = _playerSeatController.GetPlayerSeat(displaySeatIndex).GetUserNo();
                if (userNo == 0) return null;
                return new SplashTarget(_playerSeatController, userNo);
            }
        }

        private SplashTarget(PlayerSeatController playerSeatController, long userNo)
        {
            _playerSeatController = playerSeatController;
            _userNo = userNo;
            if (_userNo == 0)
            {
                throw new ArgumentException();
            }
            _playerSeat = _playerSeatController.GetPlayerSeatByUserNo(_userNo);
            if (_playerSeat == null)
            {
                throw new ArgumentException();
            }

            IsValid = true;
            _rectTransform = _playerSeat.rectTransform;
            _transform = _playerSeat.transform;
        }

        /// <summary>
        /// Once invalid, a target stays invalid. If the cached seat still holds the same user
        /// nothing changes. Otherwise the seat is looked up again: the transforms are refreshed, or
        /// the target turns invalid and keeps its last transforms.
        /// </summary>
        public void UpdateValid()
        {
            if (IsValid == false) return;
            if (_playerSeat.GetUserNo() == _userNo && _userNo != 0) return;
            _playerSeat = _playerSeatController.GetPlayerSeatByUserNo(_userNo);
            IsValid = _playerSeat != null;
            if (IsValid == false) return;
            _transform = _playerSeat.transform;
            _rectTransform = _playerSeat.rectTransform;
        }
    }
}

using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Device services of the client: sound effects, the user's game settings, the device gallery
    /// and vibration.
    /// </summary>
    public class SystemManager : LazySingleton<SystemManager>
    {
        public readonly SoundService Sound;
        public readonly SettingService Setting;
        public readonly DeviceGalleryImage Gallery;
        public readonly VibrationService Vibration;

        public SystemManager()
        {
            Setting = new SettingService();
            Sound = new SoundService(Setting);
            Gallery = new DeviceGalleryImage();
            Vibration = new VibrationService(Setting);
        }

        /// <summary>
        /// The user's game settings, kept in PlayerPrefs. Each process loads them once and again
        /// on ReloadGameSetting, which the lobby asks of every table after a change.
        /// </summary>
        public class SettingService
        {
            private const string KeySoundEffect = "Setting_SoundEffect";
            private const string KeyVibration = "Setting_Vibration";
            private const string KeyChipsInBB = "Setting_ChipsInBB";
            private const string KeySmartFocus = "Setting_SmartFocus";
            private const string KeyCardStyle = "Setting_CardStyle";
            private const string KeyBlockChat = "Block_Chat_";
            private const string KeyBlockAvatar = "Block_Avatar_";

            private bool _chipsInBB;
            private bool _smartFocus;
            private int _cardStyleIdx;

            public bool SoundEffect { get; private set; }
            public bool Vibration { get; private set; }

            public SettingService()
            {
                Load();
            }

            private void Load()
            {
                SoundEffect = PlayerPrefs.GetInt(KeySoundEffect, 1) != 0;
                Vibration = PlayerPrefs.GetInt(KeyVibration, 1) != 0;
                _chipsInBB = PlayerPrefs.GetInt(KeyChipsInBB, 0) != 0;
                _smartFocus = PlayerPrefs.GetInt(KeySmartFocus, 0) != 0;
                _cardStyleIdx = PlayerPrefs.GetInt(KeyCardStyle, 0);
            }

            private static void SaveBool(string key, bool value)
            {
                PlayerPrefs.SetInt(key, value ? 1 : 0);
                PlayerPrefs.Save();
            }

            public bool IsChipsInBB() => _chipsInBB;
            public bool IsSmartFocus() => _smartFocus;
            public int GetCardStyleIdx() => _cardStyleIdx;

            public void ChangeSound()
            {
                SoundEffect = !SoundEffect;
                SaveBool(KeySoundEffect, SoundEffect);
            }

            public void ChangeVibration()
            {
                Vibration = !Vibration;
                SaveBool(KeyVibration, Vibration);
            }

            public void ChangeChipsInBB()
            {
                _chipsInBB = !_chipsInBB;
                SaveBool(KeyChipsInBB, _chipsInBB);
            }

            public void ChangeSmartFocus()
            {
                _smartFocus = !_smartFocus;
                SaveBool(KeySmartFocus, _smartFocus);
            }

            public void ChangeCardStyle(int styleIdx)
            {
                _cardStyleIdx = styleIdx;
                PlayerPrefs.SetInt(KeyCardStyle, styleIdx);
                PlayerPrefs.Save();
            }

            /// <summary>
            /// Reads the settings again and redraws the table of gcKey, or every open table when
            /// gcKey is -1, so chips, cards and seats show the current settings.
            /// </summary>
            public void ReloadGameSetting(long gcKey = -1)
            {
                Load();

                TableInfoManager tables = LazySingleton<TableInfoManager>.Instance;
                if (gcKey == -1)
                {
                    foreach (TableInfo tableInfo in tables.GetTableInfos())
                    {
                        GameTable gameTable = tableInfo?.GetGameTable();
                        if (gameTable != null)
                            gameTable.RefreshGame();
                    }
                    return;
                }

                if (tables.TryGetGameTable(gcKey, out TableInfo _, out GameTable table))
                    table.RefreshGame();
            }

            // Blocks are kept per account (player prefix) and per blocked user.
            private static string BlockKey(string kind, long userNo) => GlobalFunction.GetPlayerPrevHead() + kind + userNo;

            public bool get_block_chat(long userNo) => PlayerPrefs.GetInt(BlockKey(KeyBlockChat, userNo), 0) != 0;

            public void set_block_chat(long userNo, bool block) => SaveBool(BlockKey(KeyBlockChat, userNo), block);

            public bool get_block_avatar(long userNo) => PlayerPrefs.GetInt(BlockKey(KeyBlockAvatar, userNo), 0) != 0;

            public void set_block_avatar(long userNo, bool block) => SaveBool(BlockKey(KeyBlockAvatar, userNo), block);

            /// <summary>Redraws the avatar of userNo at the table of gcKey after a block change.</summary>
            public void ReloadBlockAvata(long gcKey, long userNo)
            {
                if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable(gcKey, out TableInfo _, out GameTable table))
                    table.UpdatePlayerAvatar(userNo);
            }
        }

        /// <summary>
        /// Device vibration. It means nothing in multi-process (desktop) mode and follows the
        /// user's vibration setting; this player has no haptic device, so an accepted request
        /// goes no further.
        /// </summary>
        public class VibrationService
        {
            private readonly SettingService _setting;

            public VibrationService(SettingService setting)
            {
                _setting = setting;
            }

            /// <summary>Count of vibrations accepted so far (no device plays them).</summary>
            private int _accepted;

            public void Vibrate(int repeat, float strength, float duration, float delay = 0f)
            {
                if (App.IsMultiProcess())
                    return;

                if (!_setting.Vibration || duration <= 0f || strength <= 0f)
                    return;

                _accepted++;
            }
        }
    }
}

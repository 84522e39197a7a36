/*
 * Handles ring-game server packets, with one nested command class per packet type, each bound to
 * its packet through LsCommand and optionally overriding RunCommand to act on the received packet
 * in _pk. Error-only handlers treat an err_cd of zero as success and pass any other code to
 * ErrorCodeHelper.HandleLocalize. Notification handlers wrap the packet in an HSVariant and emit
 * it through FSSignalService, so screens react by listening for signal keys rather than being
 * called directly. Two classes override nothing and rely on the base command's behaviour.
 */
using System.Reflection;
using UnityEngine;

namespace RALVEREL
{
    public static class Cmd_lcs_ring
    {
        // RingGame_Create_INFO
        public class RingGame_Create_INFO : 
            LsCommand<lcs_ring.P_RingGame_Create_INFO>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0) 
                    return true;

                // The name passed is that of the method currently running, so every handler in
                // this file reports its errors as "RunCommand"; the result of HandleLocalize
                // becomes the command's result.
                return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
            }
        }

        // RingGame_Create_RES
        public class RingGame_Create_RES : 
            LsCommand<lcs_ring.P_RingGame_Create_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0) 
                    return true;

                return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
            }
        }

        // RingGame_Event_History_Change_INFO
        public class RingGame_Event_History_Change_INFO : 
            LsCommand<lcs_ring.P_RingGame_Event_History_Change_INFO>
        {
            protected override bool RunCommand()
            {
                // This and the Event_History_RES handler emit the same signal key but store the
                // packet under different entry names, "info" here and "s_req" there, so a listener
                // can tell them apart by which entry is present.
                FSSignalService.Emit(FSSignalKeys.EventHistoryInfo,
                    new HSVariant().AppendObject("info", _pk));
                return true;
            }
        }

        // RingGame_Event_History_End_RES
        public class RingGame_Event_History_End_RES : 
            LsCommand<lcs_ring.P_RingGame_Event_History_End_RES>
        {
        }

        // RingGame_Event_History_RES
        public class RingGame_Event_History_RES : 
            LsCommand<lcs_ring.P_RingGame_Event_History_RES>
        {
            protected override bool RunCommand()
            {
                FSSignalService.Emit(FSSignalKeys.EventHistoryInfo,
                    new HSVariant().AppendObject("s_req", _pk));
                return true;
            }
        }

        // RingGame_Group_Change_INFO
        public class RingGame_Group_Change_INFO : 
            LsCommand<lcs_ring.P_RingGame_Group_Change_INFO>
        {
            protected override bool RunCommand()
            {
                // Group list updates are emitted only while the Lobby scene is active; in any
                // other scene the packet is dropped, yet true is still returned, so the command
                // counts as handled.
                if(LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Lobby))
                {
                    FSSignalService.Emit(FSSignalKeys.UpdateGroupListInfo, new HSVariant().AppendObject("list", _pk));
                }
                return true;
            }
        }

        // RingGame_Group_Info_Start_RES
        public class RingGame_Group_Info_Start_RES : 
            LsCommand<lcs_ring.P_RingGame_Group_Info_Start_RES>
        {
        }

        // RingGame_GS_Info_RES
        public class RingGame_GS_Info_RES : 
            LsCommand<lcs_ring.P_RingGame_GS_Info_RES>
        {
            protected override bool RunCommand()
            {
                // The error code is checked first, so a failed response never reaches the table
                // check below.
                if (_pk.err_cd != 0)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }

                // A result of -1 means no free table slot, for example when every table index is
                // taken; the user gets an OK box with a localized title and the literal text
                // "Table is full", and false marks the command as failed.
                if(LazySingleton<TableInfoManager>.Instance.GetEmptyTableIndex() == -1)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                    E_MESSAGEBOX_TYPE.OK,
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_info"),
                    "Table is full",
                    "",
                    "",
                    null, null, E_MESSAGEBOX_Size.Small);
                    return false;
                }

                return true;
            }
        }

        // RingGame_Table_Change_INFO
        public class RingGame_Table_Change_INFO : 
            LsCommand<lcs_ring.P_RingGame_Table_Change_INFO>
        {
            protected override bool RunCommand()
            {
                // Shares UpdateTableListInfo with Table_Info_Start_RES, which stores its packet
                // under "res" instead of "list".
                FSSignalService.Emit(FSSignalKeys.UpdateTableListInfo, new HSVariant().AppendObject("list", _pk));
                return true;
            }
        }

        // RingGame_Table_Info_End_RES
        public class RingGame_Table_Info_End_RES : 
            LsCommand<lcs_ring.P_RingGame_Table_Info_End_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0) 
                    return true;

                return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
            }
        }

        // RingGame_Table_Info_Start_RES
        public class RingGame_Table_Info_Start_RES : 
            LsCommand<lcs_ring.P_RingGame_Table_Info_Start_RES>
        {
            protected override bool RunCommand()
            {
                FSSignalService.Emit(FSSignalKeys.UpdateTableListInfo, new HSVariant().AppendObject("res", _pk));
                return true;
            }
        }
    }
}

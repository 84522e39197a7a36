using RALVEREL.tour;

namespace RALVEREL
{
    /// <summary>
    /// pk parser 에서, 단순 전달 역할로만 목적이 아니라 파싱을 통한 데이터 파일을 통해 처리하기 위해 사용
    /// </summary>
    public interface IPkRelayData
    {
    }

    /// <summary>
    /// 단순 전달이 아닌, p_socket login user 와 gc_key or g_s_id ConnectId 가 결합 필요한 경우 사용
    /// </summary>
    public class PkTransferData : IPkRelayData
    {
        /// <summary>
        /// Key and id that are carried together with a login user through a relay token.
        /// </summary>
        public long gcKey;
        public ushort gcUid;
    }

    /// <summary>
    /// Data kept between parsing a tour registration and handling it later.
    /// </summary>
    public class lcs_mtt_P_MTT_Registration_Before_Relay : IPkRelayData
    {
        public bool ReEntry;
        public long GcKey;
        public string DisplayName;
    }

    /// <summary>
    /// Null leaves the private game check undecided, as distinct from true or false.
    /// </summary>
    public class lcs_tgm_P_MTT_State_Start_Relay : IPkRelayData
    {
        public bool? CheckPrivateGame;
        public ClubTourGameEntryData EntryData;
    }

    public class lcs_P_GS_Info_Before_Relay : IPkRelayData
    {
        public TableInfoManager.EnterGameData EnterGameData;
    }
}


/*
 * Holds a value struct of one player's display data for the unlink selection popup; its
 * constructor copies each argument into the matching public field.
 */
namespace RALVEREL
{
    public static class PopupData
    {
        /// <summary>
        /// 연동 해제 선택 팝업에 쓰일 플레이어 데이터
        /// </summary>
        public struct UnlinkPlayer
        {
            public long UserNo;
            public string Nickname;
            public string Id;
            public string AvatarImg;
            public string AvatarImgPrev;
            public _e_user_membership MemberShip;
            public string FlagImg;
            public string Role;

            /// <summary>
            /// Because this is a struct, every assignment copies all eight fields, so changing one
            /// copy leaves other copies unchanged.
            /// </summary>
            public UnlinkPlayer(
                long userNo,
                string nickname,
                string id,
                string avatarImg,
                string avatarImgPrev,
                _e_user_membership membership,
                string flagImg,
                string role)
            {
                UserNo = userNo;
                Nickname = nickname;
                Id = id;
                AvatarImg = avatarImg;
                AvatarImgPrev = avatarImgPrev;
                // The parameter named membership is stored in the field spelled MemberShip.
                MemberShip = membership;
                FlagImg = flagImg;
                Role = role;
            }
        }
    }
}

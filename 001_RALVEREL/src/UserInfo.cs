/*
 * Plain store of one user's profile fields and chip balance, read and written through paired
 * getters and setters. SetChip floors the balance at zero, and SetAddChip treats a negative amount
 * as zero.
 */
namespace RALVEREL
{
    public class UserInfo
    {
        long _user_no = 0;
        string _userID = string.Empty;
        string _nickName = string.Empty;
        string _country = string.Empty;
        long _chips = 0L;
        short _avatarIndex = 0;
        /// <summary>
        /// Unlike the other strings, this starts as null, so GetAvatarImageName returns null until
        /// a name is set.
        /// </summary>
        string _avatarImageName;
        _e_user_membership _membership = 0;
        // 라벨 인덱스
        public int _label_idx = 0;
        // 메모 여부
        public bool _exist_note_yn = false;

        public long GetUserNo() { return _user_no; }
        public void SetUserNo(long userNumber_) { _user_no = userNumber_; }

        public string GetUserID() { return _userID; }
        public void SetUserID(string userID_) { _userID = userID_; }

        public string GetNickName() { return _nickName; }
        public long GetChip() { return _chips; }
        public void SetNickName(string nickName_) { _nickName = nickName_; }
        public string GetAvatarImageName() { return _avatarImageName; }
        public void SetAvatarImageName(string avatarImageName_) { _avatarImageName = avatarImageName_; }

        public _e_user_membership GetMemberShip() { return _membership; }
        public void SetMemberShip(_e_user_membership membership) { _membership = membership; }

        public string GetCountry() { return _country; }

        public void SetCountry(string country_) { _country = country_; }

        public void SetChip(long chips_)
        {
            if (chips_ < 0L)
            {
                chips_ = 0L;
            }
            _chips = chips_;
        }

        public void SetAddChip(long chips_)
        {
            // Example: a balance of 100 with chips_ of -30 stays 100, because the negative amount
            // becomes 0 instead of being subtracted.
            if (chips_ < 0L)
            {
                chips_ = 0L;
            }
            _chips += chips_;
        }
    }
}

/*
 * Builds a user avatar widget from several parts: nickname and ID text, a flag, a club role icon,
 * membership frame objects, and one AvatarImage per panel type. Image names recognized as NFT
 * avatars select the nft panel, and all other names select the basic one. _avatarType indexes both
 * _panels and _avatarImgs, so both inspector arrays must follow the order of EAvatarPanelType.
 * SetUI and SetAvatar fill the widget from user data, and for blocked users they substitute a
 * placeholder image name. While the widget is enabled, a membership update signal refreshes the
 * frame, but only when the shown nickname belongs to the local account.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class UIAvatar : MonoBehaviour
    {
        public const string ImageNameBlocked = "BlockAvatar";
        /// <summary>
        /// Holds everything SetUI needs. When IsBlocked is set, ImageNameBlocked is shown in place
        /// of ProfileImageName.
        /// </summary>
        public struct UIData
        {
            public string NickName;
            public string Id;
            public string ProfileImageName;
            public _e_user_membership MembershipType;
            public string Role;
            public string FlagImageName;
            public bool IsBlocked;
        }

        [SerializeField]
        private AvatarImage[] _avatarImgs;      // 유저 이미지

        //Flag
        [SerializeField]
        private Image _flagImg;                 // flag Image
        [SerializeField]
        private GameObject _flagFrameObj;       // flag Frame(구)

        //Grade
        [SerializeField]
        private RectTransform _gradeImgParentObj;// grade Image parent Obj
        [SerializeField]
        private Image _gradeImg;                 // grade Image

        //멤버쉽
        [SerializeField]
        private GameObject[] _membershipTypeObjs;


        [SerializeField]
        private GameObject[] _panels;//종류별 Panel들

        //Text
        [SerializeField]
        private Text _nickNameText;             // 닉네임 Text
        [SerializeField]
        private Text _idText;                   // ID Text

        /// <summary>
        /// The last avatar name passed to SetAvatarImage; the membership signal uses it to choose
        /// the panel type again.
        /// </summary>
        private string _imageName = "";

        /// <summary>
        /// Set by SetAvatar from the nickname and cleared by InitDisp; OnSignalMembershipUpdate
        /// acts only while it is true.
        /// </summary>
        private bool _isMine;

        public EAvatarPanelType AvatarType => _avatarType;
        
        private EAvatarPanelType _avatarType = EAvatarPanelType.basic;

        #region Signal Func
        private void OnEnable()
        {
            Set_Signal_Manager(true);
        }

        private void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.UpdateMembership, OnSignalMembershipUpdate);
        }


        private void OnSignalMembershipUpdate(HSVariant vParam)
        {
            if (!_isMine)
                return;

            _avatarType = GlobalFunction.IsNftAvatarImage(_imageName) ? EAvatarPanelType.nft : EAvatarPanelType.basic;

            // The grade comes from MembershipManager rather than from the signal parameter, and
            // the avatar image itself is not reloaded.
            SetFrame(MembershipManager.GetGrade());
        }
        #endregion

        private void SetAvatarImage(string avatarName)
        {
            _imageName = avatarName;
            _avatarImgs[(int)_avatarType].SetAvatarImage(avatarName);
        }

        private void SetImageSprite(Sprite sprite)
        {
            // The image's GameObject is hidden for a null sprite and shown otherwise.
            _avatarImgs[(int)_avatarType].gameObject.SetActive(sprite != null);
            _avatarImgs[(int)_avatarType].SetSprite(sprite);
        }

        private void SetFrame(_e_user_membership membershipType)
        {
            // Only the panel whose index equals the current avatar type stays active.
            for (int i = 0, max = _panels.Length; i < max; i++)
            {
                _panels[i].SetActive((i == (int)_avatarType));
            }

            // Membership frame objects are updated only on the basic panel; on the nft panel they
            // keep whatever state they already had.
            if (_avatarType == EAvatarPanelType.basic)
            {
                int index = 0;
                // Maps membership to a frame index: none is 0, standard is 1, and platinum is 2.
                // Any other value logs an error and falls back to 0. For example, platinum
                // activates only _membershipTypeObjs[2].
                switch (membershipType)
                {
                    case _e_user_membership.none:
                        index = 0;
                        break;
                    case _e_user_membership.standard:
                        index = 1;
                        break;
                    case _e_user_membership.platinum:
                        index = 2;
                        break;
                    default:
                        index = 0;
                        HSDebug.ErrLog("MemberShipType", $"{membershipType}");
                        break;
                }

                for (int i = 0, max = _membershipTypeObjs.Length; i < max; i++)
                {
                    _membershipTypeObjs[i].SetActive(i == index);
                }
            }
        }

        public void InitDisp()
        {
            _isMine = false;
            _avatarType = EAvatarPanelType.basic;

            SetFrame(_e_user_membership.none);

            // The flag and grade images are optional. When unassigned they are left alone, and the
            // flag frame is toggled only together with the flag image.
            if (_flagImg.IsAssigned())
            {
                _flagImg.gameObject.SetActive(false);
                _flagFrameObj.SetActive(false);
            }

            if (_gradeImg.IsAssigned())
            {
                _gradeImg.gameObject.SetActive(false);
            }
        }

        public void SetAvatar(string nickName, long userNo, string imageName, _e_user_membership membershipType)
        {
            //차단처리
            if (LazySingleton<SystemManager>.Instance.Setting.get_block_avatar(userNo))
                imageName = ImageNameBlocked;

            // When the block setting holds for userNo, the overload below receives
            // ImageNameBlocked instead of the user's own image name.
            SetAvatar(nickName, imageName, membershipType);
        }

        public void SetAvatar(string nickName, string imageName, _e_user_membership membershipType)
        {
            // _isMine is recomputed every time an avatar is set, so reusing the widget for another
            // user stops membership signals from affecting it.
            _isMine = AccountManager.Instance.IsMineByNickName(nickName);

            if (!this.gameObject.activeSelf)
                this.gameObject.SetActive(true);


            // The nickname is written only when the text is assigned and active and the name is
            // not blank; otherwise the previous text remains.
            if (_nickNameText.IsAssigned() && _nickNameText.gameObject.activeSelf && !string.IsNullOrWhiteSpace(nickName))
                _nickNameText.text = nickName;

            _avatarType = GlobalFunction.IsNftAvatarImage(imageName) ? EAvatarPanelType.nft : EAvatarPanelType.basic;

            // The avatar type must be set before SetFrame and SetAvatarImage, because both index
            // by it.
            SetFrame(membershipType);
            SetAvatarImage(imageName);
        }

        public void SetSprite(UnityEngine.Sprite sprite)
        {
            // A sprite set directly always uses the basic panel with no membership frame.
            _avatarType = EAvatarPanelType.basic;
            SetFrame(_e_user_membership.none);
            SetImageSprite(sprite);
            
        }

        public void SetFlag(string imageName)
        {
                if (_flagImg.IsAssigned())
                {
                    // A null or empty name hides both the flag image and its frame.
                    bool flag = !string.IsNullOrEmpty(imageName);
                    _flagImg.gameObject.SetActive(flag);
                    _flagFrameObj.SetActive(flag);

                    if (flag)
                        _flagImg.sprite = SpriteAtlasUGUIManager.Instance.GetFlagSprite(imageName);
                }
        }

        public void SetGrade(string roleStr)
        {
            if (_gradeImg.IsAssigned())
            {
                // The role icon name is looked up with an empty default, and an empty result hides
                // the grade image.
                string gradeImageName = ModuleClub.GetString_RoleIcon(roleStr, "");
                bool show = !string.IsNullOrEmpty(gradeImageName);
                _gradeImg.gameObject.SetActive(show);
                if (show)
                    _gradeImg.sprite = SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("NoCompress", gradeImageName);
            }
        }

        public void SetId(string id)
        {
            // The ID is formatted by GlobalFunction.GetClubIDString before display; a blank ID
            // leaves the text unchanged.
            if (_idText.IsAssigned() && _idText.gameObject.activeSelf && !string.IsNullOrWhiteSpace(id))
                _idText.text = GlobalFunction.GetClubIDString(id, null);
        }

        public void Clear()
        {
            // Unlike the setters, Clear does not check for unassigned references, and it leaves
            // the avatar image and panels as they are.
            _idText.text = string.Empty;
            _nickNameText.text = string.Empty;
            _gradeImg.gameObject.SetActive(false);
            _flagImg.gameObject.SetActive(false);        
        }

        public void SetUI(UIData uiData)
        {
            // The avatar is applied first, followed by the ID, the role icon and the flag.
            SetAvatar(uiData.NickName, uiData.IsBlocked ? ImageNameBlocked : uiData.ProfileImageName, uiData.MembershipType);
            SetId(uiData.Id);
            SetGrade(uiData.Role);
            SetFlag(uiData.FlagImageName);
        }
    }
}

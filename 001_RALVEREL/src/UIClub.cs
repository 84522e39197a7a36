/*
 * Shows a club's logo through a ClubImage, together with a row of five membership grade objects.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class UIClub : MonoBehaviour
	{
		[SerializeField]
		private ClubImage _club_image;
		[SerializeField]
		private GameObject[] _membership_images_obj;

		private SpriteCache _spriteCache;
		
		private string _nameImg;

		#region 

		public void InitData()
		{
			if (_club_image.IsAssigned())
			{
				SetMembershipGrade(0);
			}
		}

		public void SetClubImg(int clubNo, string nameImg)
		{
			_nameImg = nameImg;
			if (_club_image.IsAssigned())
			{
				_club_image.SetClubImage(clubNo, nameImg);
			}
		}

		public void SetMembershipGrade(int membershipLevel)
		{
			// Activates the first membershipLevel objects and hides the rest, changing only
			// objects whose state differs. For example, level 3 shows indices 0 to 2, and a level
			// of 0 or less hides all five. The array must hold at least five entries.
			for(int i = 0; i < 5; i++)
	        {
				bool isActive = i <= membershipLevel - 1;
				bool isChanged = isActive != _membership_images_obj[i].activeSelf;

				if (isChanged)
				{
					_membership_images_obj[i].SetActive(isActive);
				}
			}
		}

		#endregion
	}
}

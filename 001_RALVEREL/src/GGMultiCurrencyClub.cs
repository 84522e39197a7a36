/*
 * Lays out a prize line of up to three entries: club chips, membership count and merchandise
 * count, each with an icon, a text and a parent object. The numeric SetDisp formats each positive
 * amount into a string, turns zero or less into an empty string that hides that entry, and passes
 * the strings to the string SetDisp. That overload shows only non-empty entries and places plus
 * separators between visible groups. It subtracts the widths of visible separators and icons from
 * the width captured at first init. InitData records that width once, from Awake or from the first
 * SetDisp, so later resizes do not change it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	/// <summary>
	/// 요소
	/// 클럽 칩 출력 컴포넌트
	/// </summary>
	public class GGMultiCurrencyClub : MonoBehaviour
	{
		/// <summary>
		/// Index 0 separates chips from membership, and index 1 comes before merchandise.
		/// </summary>
		[SerializeField] private GameObject[] _plus_objs;
		//0: club_chips / 1: membership / 2: 부상품 갯수
		[SerializeField] private GameObject[] _item_objs;
		//0: club_chips / 1: membership / 2: 부상품 갯수
		[SerializeField] private GameObject[] _icon_objs;

		/// <summary>
		/// Same indexing as _item_objs; the parent of each text is resized to fit it.
		/// </summary>
		[SerializeField] private Text[] _item_texts;

		/// <summary>
		/// Makes InitData capture the width only once.
		/// </summary>
		private bool _init_yn;
		private float _init_width;

		/// <summary>
		/// The minimum width passed to ResizeWidthTextParent for each visible entry.
		/// </summary>
		public float _min_width = 82f;

		private void Awake()
		{
			InitData();
		}

		private void InitData()
		{
			if (_init_yn)
			{
				return;
			}

			_init_yn = true;
			_init_width = this.transform.GetComponent<RectTransform>().rect.width;
		}

		private int GetItemCnt(string club_chips_, string membership_, string merchandise_)
		{
			int cnt = 0;

			if (string.IsNullOrEmpty(club_chips_) == false)
			{
				cnt++;
			}

			if (string.IsNullOrEmpty(membership_) == false)
			{
				cnt++;
			}

			if (string.IsNullOrEmpty(merchandise_) == false)
			{
				cnt++;
			}

			return cnt;
		}

		public void SetDisp(int club_no_, long total_prize_chip_amount_, int total_prize_membership_cnt_, int total_prize_merchandise_cnt_)
		{
			// For example, a chip amount of 0 gives an empty string and hides the chip entry,
			// while a membership count of 3 becomes "x" followed by the formatted 3.
			string club_chips = 0 < total_prize_chip_amount_ ? GlobalFunction.DisplayCash(club_no_, total_prize_chip_amount_) : "";
			string membership = 0 < total_prize_membership_cnt_ ? "x" + GlobalFunction.DisplayNumerical(total_prize_membership_cnt_) : "";
			string merchandise = 0 < total_prize_merchandise_cnt_ ? "x" + GlobalFunction.DisplayNumerical(total_prize_merchandise_cnt_) : "";
			//Send
			SetDisp(club_no_, club_chips, membership, merchandise);
		}

		public void SetDisp(int club_no_, string club_chips_, string membership_, string merchandise_)
		{
			InitData();

			int item_cnt = GetItemCnt(club_chips_, membership_, merchandise_);

			string[] item_texts = { club_chips_, membership_, merchandise_ };
			float text_parent_x = _init_width;

			//합체 부분 한개라도 있을 때
			{
				// The first separator appears only when both chips and membership are shown.
				bool _is = string.IsNullOrEmpty(club_chips_) == false && string.IsNullOrEmpty(membership_) == false;
				_plus_objs[0].SetActive(_is);

				if (_is == true)
				{
					text_parent_x -= _plus_objs[0].GetComponent<RectTransform>().sizeDelta.x;
				}
			}

			{
				// The second separator appears when merchandise is shown along with chips or
				// membership or both.
				bool _is = (string.IsNullOrEmpty(club_chips_) && string.IsNullOrEmpty(membership_)) == false && string.IsNullOrEmpty(merchandise_) == false;
				_plus_objs[1].SetActive(_is);

				if (_is == true)
				{
					text_parent_x -= _plus_objs[1].GetComponent<RectTransform>().sizeDelta.x;
				}
			}

			// For example, with chips and merchandise visible, separator 1 and those two icons are
			// subtracted from the initial width.
			for (int i = 0; i < 3; i++)
			{
				if (string.IsNullOrEmpty(item_texts[i]) == false)
				{
					text_parent_x -= _icon_objs[i].GetComponent<RectTransform>().sizeDelta.x;
				}
			}

			for (int i = 0; i < 3; i++)
			{
				//부모 켜기
				_item_objs[i].SetActive(string.IsNullOrEmpty(item_texts[i]) == false);
			}

			// With nothing to show, every entry is already hidden, and a total text length of zero
			// would make the proportional split below divide by zero.
			if (item_cnt == 0)
			{
				//아이템 0개
				return;
			}

			{
				float[] parent_width = new float[3];
				//전체 길이
				int total_text_length = item_texts[0].Length + item_texts[1].Length + item_texts[2].Length;

				for (int i = 0; i < 3; i++)
				{
					// Each visible parent is resized from its string, this object's sizeDelta
					// width and _min_width.
					if (string.IsNullOrEmpty(item_texts[i]) == false)
					{
						//부모 길이 지정 -> 전체 길이에서 본인 길이만큼 
						parent_width[i] = text_parent_x * item_texts[i].Length / total_text_length;

						//length 길이
						UIUtil.ResizeWidthTextParent(_item_texts[i].transform.parent, _item_texts[i], item_texts[i], transform.GetComponent<RectTransform>().sizeDelta.x, _min_width);
					}
				}
			}
		}
	}
}

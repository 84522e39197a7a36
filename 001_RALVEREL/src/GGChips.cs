/*
 * Draws up to four bet stacks, one per tray, plus a pot label showing their total. DispChips
 * stores the display data with the summed bet, optionally moves the object and resets it, then
 * Show splits each amount into chip denominations and asks the matching GGChipsLine to show one
 * image per chip. ShowPot then shows or hides the label. While the object is enabled, a
 * DisplayChipBB signal rewrites the label text, but only if the label is visible. _stack_infos is
 * shared scratch space: CalcChipStack fills one tray's row of it and Show reads that row right
 * away.
 */
namespace RALVEREL
{
	using UnityEngine;
	using UnityEngine.UI;

	public class GGChips : UIMonoBehaviour
    {
		[SerializeField] private GameObject _pot_obj;
		[SerializeField] private Text _pot_text;

		[SerializeField] private GGChipsLine[] _chipLines;
		[SerializeField] private int _spareWidth = 40;

        /// <summary>
        /// Chip sprite names paired by index with _div, smallest first.
        /// </summary>
        string[] _chip_image_name_arr =
		{
			"ggi_Chip_1C",
			"ggi_Chip_5C",
			"ggi_Chip_25C",
			"ggi_Chip_1",
			"ggi_Chip_5",
			"ggi_Chip_25",
			"ggi_Chip_100",
			"ggi_Chip_500",
			"ggi_Chip_1K",
			"ggi_Chip_5K",
			"ggi_Chip_25K",
			"ggi_Chip_100K",
			"ggi_Chip_500K",
			"ggi_Chip_1M",
		};

		/// <summary>
		/// Chip values in ascending order; the greedy split in CalcChipStack walks this array from
		/// its last entry down.
		/// </summary>
		long[] _div =
		{
			1,
			5,
			25,
			100,
			500,
			2500,
			10000,
			50000,
			100000,
			500000,
			2500000,
			10000000,
			50000000,
			100000000
		};

		/// <summary>
		/// Chip counts indexed as [tray, denomination]; Awake sizes the first dimension to 4, so a
		/// tray index above 3 is out of range.
		/// </summary>
		private int[,] _stack_infos;
        InGameChipBBDispData _dispData = new InGameChipBBDispData();
        private void Awake()
        {
			// Must come before InitData, which clears every cell of this array.
			_stack_infos = new int[4, _div.Length];
			InitData();
		}

		void OnEnable()
        {
			Set_Signal_Manager(true);
		}

		void OnDisable()
        {
			Set_Signal_Manager(false);
		}

		void Set_Signal_Manager(bool init_)
        {
			// Passing true registers the listener and false removes it, so it is only connected
			// while the object is enabled.
			FSSignalService.Connect(init_, FSSignalKeys.DisplayChipBB, new FSSignal.Listen(callback_signalDisplayChipBB));
		}

		void callback_signalDisplayChipBB(HSVariant vParam)
        {
			DisplayChipBB();
		}

		void DisplayChipBB()
        {
			if (false == _pot_obj.activeSelf) return;
			_pot_text.text = (_dispData).GetString(_pot_text);
			Resize();
		}

		public void DispChips(System.Collections.Generic.List<long> money_, bool isTour_, int club_no_, long bb_, Transform tranform_, bool need_init_ = false)
		{
			// The data is stored before Show because ShowPot builds its label text from _dispData.
			_dispData.SetData(isTour_, club_no_, bb_, GetTotalBet(money_));
			if (null != tranform_) SetPos(tranform_);
			if(need_init_) InitData();
			Show(money_);
		}

		private void SetPos(Transform tranform_)
		{
			Vector3 pos = Vector3.zero;
			pos = gameObject.transform.position;
			pos.x = tranform_.position.x;
			pos.y = tranform_.position.y;
			gameObject.transform.position = pos;
		}

		public void Hide()
		{
			transform.localPosition = Vector3.zero;
			InitData();
		}

		void InitData()
        {
			_pot_obj.SetActive(false);

			for (int x = 0; x < 4; ++x)
            {
				for (int i = 0, length = _div.Length; i < length; ++i)
				{
					_stack_infos[x, i] = 0;
				}
			}
			foreach (var chip in _chipLines)
				chip.Hide();
		}

		/// <summary>
		/// Splits one amount greedily, largest value first. For 130 chips (not a tournament): 100
		/// gives 1 with 30 left, 25 gives 1 with 5 left, 5 gives 1 with 0 left, and every other
		/// count is 0.
		/// </summary>
		private void CalcChipStack(int tray_idx_, long chips_)
		{
			// Tournament amounts are scaled by 100 first, so 3 becomes 300 and shows as three
			// 100-value chips.
			if (_dispData.IsTour) chips_ *= 100;
			int idx = _div.Length;
			for (int i = 0, length = idx; i < length; ++i)
			{
				var result = (int)chips_.SafeDivide(_div[idx - i - 1], 0);
				chips_ -= _div[idx - i - 1] * result;
				_stack_infos[tray_idx_, idx - i - 1] = result;
			}
		}

		private void ShowPot(long total_pot_)
        {
			_pot_obj.SetActive(total_pot_ == 0 ? false : true);
			if (total_pot_ == 0) return;
			_pot_text.text = (_dispData).GetString(_pot_text);
			Resize();
		}

		private long GetTotalBet(System.Collections.Generic.List<long> chips_)
        {
			long sum = 0;
			if (null != chips_)
            {
				for(int i = 0, i_cnt = chips_.Count; i < i_cnt; ++i)
                   	sum += chips_[i];
            }
			return sum;
        }

		/// <summary>
		/// A null list returns early and leaves the pot label untouched; an empty list or a zero
		/// sum hides every line and the label.
		/// </summary>
		private void Show(System.Collections.Generic.List<long> chips_)
        {
			if (null == chips_) return;

			var sum = GetTotalBet(chips_);
			if (chips_.Count == 0 || sum == 0)
			{
				foreach (var chip in _chipLines)
				{
					if (chip.gameObject.activeSelf)
					{
						chip.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				int i_cnt = chips_.Count;
				int div_count = _div.Length;

				// Each list position is used directly as a tray index into both _stack_infos and
				// _chipLines.
				for (int i = 0; i < i_cnt; ++i)
				{
					CalcChipStack(i, chips_[i]);

					// The slot index carries on across denominations, so slot 0 holds the smallest
					// chip. For 130, the slots are 5, 25 and 100.
					var idx = 0;
					for (int j = 0; j < div_count; j++)
					{
						for (int n = 0, _j_cnt = _stack_infos[i, j]; n < _j_cnt; ++n)
						{
							_chipLines[i].ShowChip(idx, FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", _chip_image_name_arr[j]));
							idx++;
						}
					}

					// A tray with no chips is hidden.
					_chipLines[i].gameObject.SetActive(0 < idx);
				}
			}

			ShowPot(sum);
		}

		public bool IsShow()
        {
			return _pot_obj.gameObject.activeSelf;
        }

		public void HideChipText()
        {
			_pot_obj.SetActive(false);
		}

		private void Resize()
		{
			UIUtil.ResizeTextBackground(_pot_obj, _pot_text, 30, 33, _spareWidth);
		}
    }
}

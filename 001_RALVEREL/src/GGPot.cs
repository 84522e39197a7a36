/*
 * Shows a single pot as stacked chip rows, one row per denomination actually used, plus a text
 * label. DispChips stores the display data, optionally moves the object, clears it and redraws it;
 * UpdateChips changes only the amount. Show splits the amount from the largest value down. Each
 * nonzero count takes the next row from GetLine, which clones _originLine under _base_tray when
 * the pool is too short. The DisplayChipBB signal, connected while enabled, refreshes the label
 * whenever it is visible.
 */
namespace RALVEREL
{
	using UnityEngine;
	using UnityEngine.UI;
	using System.Collections.Generic;

	public class GGPot : UIMonoBehaviour
	{
		[SerializeField] private GameObject _base_tray;
		[SerializeField] private GameObject _pot_obj;
		[SerializeField] private Text _pot_text;

		[SerializeField] private int _spareWidth = 40;

		[SerializeField]
		GGChipsLine _originLine;
		[SerializeField]
		List<GGChipsLine> _lines;

        InGameChipBBDispData _dispData = new InGameChipBBDispData();
        string[] _chip_image_name_arr =
		{
			"ggi_Chip_1M",
			"ggi_Chip_500K",
			"ggi_Chip_100K",
			"ggi_Chip_25K",
			"ggi_Chip_5K",
			"ggi_Chip_1K",
			"ggi_Chip_500",
			"ggi_Chip_100",
			"ggi_Chip_25",
			"ggi_Chip_5",
			"ggi_Chip_1",
			"ggi_Chip_25C",
			"ggi_Chip_5C",
			"ggi_Chip_1C",
		};

		/// <summary>
		/// Chip values in descending order, paired by index with the sprite names above.
		/// </summary>
		long[] _div =
		{
			100000000,
			50000000,
			10000000,
			2500000,
			500000,
			100000,
			50000,
			10000,
			2500,
			500,
			100,
			25,
			5,
			1
		};
		private void Awake()
		{
			// Starts with every row and the label hidden.
			Hide();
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

		public void DispChips(long money_, bool showText_, bool isTour_, int club_no_, long bb_, Transform tranform_ = null)
		{
			_dispData.SetData(isTour_, club_no_, bb_, money_);
			if (null != tranform_) SetPos(tranform_);
			// Show only switches chips on, so Hide must run first or rows from the previous amount
			// would stay visible.
			Hide();
			Show(showText_);
		}

		public void UpdateChips(long money_, bool showText_ = true)
		{
			_dispData.Chips = money_;
			Hide();
			// A zero or negative amount leaves everything hidden.
			if (0 >= _dispData.Chips) return;
			Show(showText_);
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
			_pot_obj.SetActive(false);
			foreach (var line in _lines)
				line.Hide();
		}

		GGChipsLine GetLine(int index)
		{
			while (_lines.Count <= index)
			{
				// The clone is activated and then deactivated by line.Hide, so a new row stays
				// inactive until ShowChip turns it on.
				var lineObj = Instantiate(_originLine.gameObject);
				var tf = lineObj.transform;
				tf.SetParent(_base_tray.transform);
				tf.localPosition = Vector3.zero;
				tf.localScale = Vector3.one;
				lineObj.SetActive(true);

				var line = lineObj.GetComponent<GGChipsLine>();
				line.Hide();
				_lines.Add(line);
			}
			return _lines[index];
		}

		private void ShowPot()
		{
			if (0 == _dispData.Chips) return;
			_pot_obj.SetActive(true);

			_pot_text.text = (_dispData).GetString(_pot_text);
			Resize();
		}

		private void Show(bool showText_)
        {
			// The label appears only when requested, and ShowPot also skips a zero amount.
			if (showText_) ShowPot();

			var remain = _dispData.Chips;
			if (_dispData.IsTour)
				remain *= 100;

			// Rows are packed with no gaps. For 130 chips: row 0 holds one 100 chip, row 1 one 25
			// chip and row 2 one 5 chip.
			int lineIndex = 0;
			for (int i = 0; i < _div.Length; i++)
			{
				var result = (int)remain.SafeDivide(_div[i], 0);
				remain -= (_div[i] * result);
				if (result != 0)
				{
					var line = GetLine(lineIndex);
					// Slot numbering restarts at 0 for each row.
					for (int j = 0; j < result; j++)
						line.ShowChip(j, FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", _chip_image_name_arr[i]));
					lineIndex++;
				}
			}
		}

		private void Resize()
		{
			UIUtil.ResizeTextBackground(_pot_obj, _pot_text, 30, 33, _spareWidth);
		}
	}
}

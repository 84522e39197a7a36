/*
 * Maps raw splash item values to zero-based indices (bucket 0, egg 1, cigar 2, punch 3) and maps
 * those indices back to 1 through 4.
 */
namespace RALVEREL.Splash
{
	public class ItemIdConverter : IConverter<int, int?>
	{
		public int[] Items = new int[] { 0, 1, 2, 3 };
		public int[] RawItems = new int[] { 1, 2, 3, 4 };

		public int? InvalidOutput => null;

		public int? Convert(int from)
		{
			// Only the low byte of from is used, so 257 is read the same as 1 before matching.
			switch ((_e_splash_item)(byte)from)
			{
				// 냉수
				case _e_splash_item.bucket:
					return 0;

				// 계란
				case _e_splash_item.egg:
					return 1;

				// 담배
				case _e_splash_item.cigar:
					return 2;

				// 주먹
				case _e_splash_item.punch:
					return 3;
			}

			// Any unmatched item yields null, the same value as InvalidOutput.
			return null;
		}

		public int Revert(int? to)
		{
			if (!to.HasValue)
			{
				// Null and any index outside 0..3 both revert to 0.
				return 0;
			}

			switch (to)
			{
				// 냉수
				case 0:
					return 1;

				// 계란
				case 1:
					return 2;

				// 담배
				case 2:
					return 3;

				// 주먹
				case 3:
					return 4;
			}

			return 0;
		}
	}
}

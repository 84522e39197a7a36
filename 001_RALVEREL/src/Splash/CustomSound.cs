/*
 * Turns splash sound ids into SoundService one-shot effects, played on the table's GetGCIndex
 * channel. The constructor fills a fixed id-to-effect table. Play and Stop look an id up in it,
 * and StopAll stops every effect listed.
 */
using System.Collections.Generic;
using System.Linq;

namespace RALVEREL.Splash
{
	public class CustomSound : ISound
	{
		private TableInfo _tableInfo;
		private Dictionary<int, SoundService._e_effect> _dict;
		private SoundService._e_effect[] _effects;

		/// <summary>
		/// Fixed -1 marker for a token that refers to no playing sound.
		/// </summary>
		public int InvalidToken => -1;

		public CustomSound(TableInfo tableInfo)
		{
			// Ids are grouped by item in hundreds (1xx bucket, 2xx cigarette, 3xx egg, 4xx punch),
			// with 10 and 11 shared by aim and launch. The x0x and x1x variants map to the _1_ and
			// _3_ effects, while cigarette sounds and punch ring/warmup reuse the same effect in
			// both variants.
			_dict = new Dictionary<int, SoundService._e_effect>
			{
				// aim
				{ 10, SoundService._e_effect.splash_aim },
				{ 11, SoundService._e_effect.splash_launch },

				// bucket
				{ 100, SoundService._e_effect.bucket_1_draw },
				{ 101, SoundService._e_effect.bucket_1_water },

				{ 110, SoundService._e_effect.bucket_3_draw },
				{ 111, SoundService._e_effect.bucket_3_water },

				// cigarette
				{ 200, SoundService._e_effect.cigarette_fire },
				{ 201, SoundService._e_effect.cigarette_hoo },

				{ 210, SoundService._e_effect.cigarette_fire },
				{ 211, SoundService._e_effect.cigarette_hoo },
				
				// egg
				{ 300, SoundService._e_effect.egg_1_draw },
				{ 301, SoundService._e_effect.egg_1_pop },

				{ 310, SoundService._e_effect.egg_3_draw },
				{ 311, SoundService._e_effect.egg_3_pop },

				// punch
				{ 400, SoundService._e_effect.punch_ring },
				{ 401, SoundService._e_effect.punch_warmup },
				{ 402, SoundService._e_effect.punch_1_appear },

				{ 410, SoundService._e_effect.punch_ring },
				{ 411, SoundService._e_effect.punch_warmup },
				{ 412, SoundService._e_effect.punch_3_appear },
			};

			this._tableInfo = tableInfo;
			// Values keeps duplicates (cigarette_fire, cigarette_hoo, punch_ring and punch_warmup
			// each appear twice), so StopAll stops those effects twice.
			_effects = _dict.Values.ToArray();
		}

		public int Play(SoundSetting setting)
		{
			// An id missing from the table makes the dictionary indexer throw
			// KeyNotFoundException.
			return LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(
				_dict[setting.id],
				_tableInfo.GetGCIndex());
		}

		public void Stop(SoundSetting setting, int token)
		{
			LazySingleton<SystemManager>.Instance.Sound.StopOneShot(
				_dict[setting.id],
				_tableInfo.GetGCIndex(),
				token);
		}

		public void StopAll()
		{
			foreach (SoundService._e_effect item in _effects)
			{
				// Stops each effect without a token, unlike Stop.
				LazySingleton<SystemManager>.Instance.Sound.StopOneShot(
					item,
					_tableInfo.GetGCIndex());
			}
		}
	}
}

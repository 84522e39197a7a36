/*
 * Keeps one CustomImageLoader per image category and exposes each through a property. All four
 * loaders share a single sprite cache. Only the club loader is given ".jpg" as its extension
 * argument; the others get an empty string. AnyRequestRunning scans the loaders for one that
 * cannot download. ContainsCache looks a key up directly in the shared cache.
 */
using UnityEngine;

namespace RALVEREL
{
	public class CustomImageManager : LazySingleton<CustomImageManager>
	{
		/// <summary>
		/// The same instance is handed to every loader in the constructor, so ContainsCache checks
		/// one cache covering all categories.
		/// </summary>
		private readonly SpriteCacheContainer _spriteCacheContainer = new SpriteCacheContainer(10f);
		private readonly System.Collections.Generic.Dictionary<CustomImageCategory, CustomImageLoader> _loaders = new System.Collections.Generic.Dictionary<CustomImageCategory, CustomImageLoader>();

		/// <summary>
		/// The dictionary indexer throws for an unregistered category; the constructor registers
		/// all four that these properties read.
		/// </summary>
		public CustomImageLoader Club => _loaders[CustomImageCategory.Club];

		public CustomImageLoader Banner => _loaders[CustomImageCategory.Banner];

		public CustomImageLoader AvatarCustom => _loaders[CustomImageCategory.AvatarCustom];

		public CustomImageLoader Brand => _loaders[CustomImageCategory.Brand];

		public CustomImageManager()
		{
			_loaders.Add(CustomImageCategory.Club, new CustomImageLoader(CustomImageCategory.Club, _spriteCacheContainer, ".jpg"));
			_loaders.Add(CustomImageCategory.Banner, new CustomImageLoader(CustomImageCategory.Banner, _spriteCacheContainer, string.Empty));
			_loaders.Add(CustomImageCategory.AvatarCustom, new CustomImageLoader(CustomImageCategory.AvatarCustom, _spriteCacheContainer, string.Empty));
			_loaders.Add(CustomImageCategory.Brand, new CustomImageLoader(CustomImageCategory.Brand, _spriteCacheContainer, string.Empty));
		}

		/// <summary>
		/// 다운로드중인 요청이 하나라도 있는지 유무를 확인합니다, 다른 기능에 의해 방해받지 않는 것이 필요한 경우 체크하세요
		/// </summary>
		public bool AnyRequestRunning()
		{
			System.Collections.Generic.Dictionary<CustomImageCategory, CustomImageLoader>.Enumerator enumerator = _loaders.GetEnumerator();
			while (enumerator.MoveNext())
			{
				System.Collections.Generic.KeyValuePair<CustomImageCategory, CustomImageLoader> current = enumerator.Current;
				// A loader that reports it cannot download is taken as busy, and the first such
				// loader ends the scan with true.
				if (current.Value.CanDownload() == false)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 캐시가 있는지 확인합니다.
		/// </summary>
		/// <param name="key">캐시 키값</param>
		public bool ContainsCache(string key)
		{
			return _spriteCacheContainer.TryGetCache(key, out _);
		}
	}
}

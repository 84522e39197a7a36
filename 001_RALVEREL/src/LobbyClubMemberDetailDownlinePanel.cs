/*
 * Base for downline list panels. It keeps the paging counters and the search text, asks the
 * subclass for more rows through SendListUpdate when the scroll reaches the end of the received
 * data, and restarts the list on show or on a new search.
 */
using System;
using hs_network;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public abstract class LobbyClubMemberDetailDownlinePanel : MonoBehaviour
	{
		[SerializeField] protected LobbyClubMemberDetailDownlineScroll _scroll;
		[SerializeField] private InputField _searchInput;
		protected int _sendDataIdx = -1;
		protected int _recvDataIdx;
		protected string _searchText = string.Empty;

		protected int _clubNo;
		protected long _agentNo;
		protected string _agentName;
		protected string _alias;

		public abstract void ResDataInfo(pk_encoder pk);
		protected abstract void SendListUpdate(int startIdx);

		// Use this for initialization
		protected	virtual void Start()
		{
			_scroll.onChangeLastIndex += OnChangeLastIndex;

			_searchInput.onValueChanged.AddListener(OnChangeSearch);
		}

		private void OnChangeLastIndex(int lastIndex)
		{
			// Requests more rows from the received count once the last shown index reaches it,
			// e.g. with 20 rows received and a last index of 20 it calls SendListUpdate(20).
			if (_recvDataIdx <= lastIndex)
				SendListUpdate(_recvDataIdx);
		}

		public void Init(int clubNo, long agentNo, string agentName, string agentId, string alias)
		{
			_clubNo = clubNo;
			_agentNo = agentNo;
			_agentName = agentName;
			_alias = alias;
		}

		public virtual void Show()
		{
			_searchInput.text = string.Empty;

			ResetScroll();
		}

		protected virtual void ResetScroll()
		{
			if (_scroll.Data == null) return;

			if (_scroll.IsInitialized)
			{
				_scroll.Data.RemoveItems(0, _scroll.Data.Count, false);
				_scroll.Refresh(false);
			}

			// Setting -1 clears the duplicate-request guard so the request for index 0 is sent.
			_sendDataIdx = -1;
			SendListUpdate(0);
		}

		private void OnChangeSearch(string search)
		{
			// Zero-width spaces are stripped first. One or two characters are ignored, while empty
			// text or three or more characters restart the list, e.g. "ab" sends nothing and "abc"
			// searches.
			search = search.Trim('\u200B');
			var l = search.Length;
			if (l > 0 && l < 3)
				return;

			_searchText = search;
			ResetScroll();
		}
	}
}

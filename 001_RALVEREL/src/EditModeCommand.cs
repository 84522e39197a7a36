using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using EGToolkit;

using _T2F11 = GameProtocol._T2ANS_FROM_CLIENT_MOUSEOVER;
using _T2ENUM = GameProtocol.ENUM_TYPE;
using _T2TYPE = GameProtocol.TYPE;
using _T2BANNERTYPE = GameProtocol.TYPE.I4A;

namespace RALVEREL
{
	/// <summary>
	/// Edit mode for commands; it has no members.
	/// </summary>
	[System.Serializable]		
	public class EditModeCommand : EditMode
	{	
		public EditModeCommand()
		{
			
		}
	}	
}

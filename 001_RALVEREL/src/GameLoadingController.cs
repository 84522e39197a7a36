/*
 * Shows a loading overlay while the table's session is in use but not login-complete, or while a
 * manual show is requested. show turns the object on. Update, which runs only while the object is
 * active, re-checks each frame and either hides the overlay or switches its transparency. When the
 * socket is not logged in, the overlay is drawn transparent and the basic indicator is hidden.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;


namespace RALVEREL
{
	public class GameLoadingController : MonoBehaviour	
	{
		[SerializeField]
        GameObject _basic_obj;

    	[SerializeField]
    	GameObject _bg_obj;

		public GameObject Bg {  get {return _bg_obj; } }

		TableInfo _table_info;

		bool _manual_show=false; //핸드히스토리보기버튼
		bool _show_loading=false; //화면에 로딩을 보여줄지..
		bool _transparent_yn=false; //투명하게 그릴지..

		void OnDisable()
        {
			_show_loading=false;
            _transparent_yn=false;
		}

		public void InitLoading(TableInfo table_info_)
		{
			HSDebug.IsTrue(table_info_!=null,"GameLoadingController","InitLoading error");

			_table_info=table_info_;
            _show_loading=false;
            _transparent_yn=false;
		}

		//강제로 loading(핸드 히스토리보기..버튼)
		public void show_manual(bool show_)
		{
			_manual_show=show_;
			if(show_)				
				show();
		}

		public void show()
		{ 			
			_show_loading=check_loading(ref _transparent_yn);
			if(_show_loading)
			{
				if(!this.gameObject.activeSelf)
				{
					this.gameObject.SetActive(true);
					UpdateLoading();
				}
			}
		}

		 /// <summary>
		 /// A null session, or one marked no-use, means no loading. The flag is only ever raised to
		 /// true here, never cleared, so Update passes a fresh false.
		 /// </summary>
		 public bool check_loading(ref bool transparent_yn_)
		 {
     		 bool show_loading_=false;
     		  if(false== _table_info.GetSession()?.IsNoUse())
     		  {
     			if(SessionController._e_state.login_complete!=_table_info.GetSession()?.GetState() || _manual_show )
     			{
     				show_loading_=true;
     				if(!LazySingleton<SocketManager>.Instance.IsLogined())
     				{
     					transparent_yn_=true;
     				}
     			}
     		  }
     		  return show_loading_;
		 }
					
		void UpdateLoading()
		{
			if(!_show_loading)
			{
				this.gameObject.SetActive(false);
				return;
			}
			if(!_bg_obj.activeSelf)
				_bg_obj.SetActive(true);
         
			// Background alpha is 0 when transparent and 0.3 otherwise. _basic_obj is toggled only
			// when its state differs from the wanted one.
			var color_=_bg_obj.GetComponent<UnityEngine.UI.Image>().color;
			color_.a=(_transparent_yn ?  0f : 0.3f);
			_bg_obj.GetComponent<UnityEngine.UI.Image>().color=color_;

        	if(_transparent_yn==_basic_obj.activeSelf)
				_basic_obj.SetActive(!_transparent_yn);				
		}

		void Update()
		{
     		bool show_loading_=false,transparent_yn_=false;
            show_loading_=check_loading(ref transparent_yn_);
			// Acts only when loading has ended or the transparency has changed; otherwise the
			// current display stays.
			if(!show_loading_ || _transparent_yn!=transparent_yn_)///화면변화 감지..
			{
				_show_loading=show_loading_;
				_transparent_yn=transparent_yn_;
				UpdateLoading();
			}
		}
	}
}

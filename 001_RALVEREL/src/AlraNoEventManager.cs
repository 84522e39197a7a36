/*
 * Keeps one lucky-draw event record filled from a server packet. The record holds start, end and
 * draw times plus a prize. SetLuckyDrawInit zeroes the record. CheckLuckyDrawEvent reports whether
 * the record is absent or cleared.
 */
using RALVEREL;
public class AlraNoEventManager : FSMonoSingleton<AlraNoEventManager>
{
    public class BRAVONOR_Offline_Lucky_Draw_Event
    {
		public long event_start_dt { get; private set; }
		public long event_end_dt { get; private set; }
        public long event_draw_dt { get; private set; } 
        public string prize { get; private set; } = "";

        public void init()
        {
            event_start_dt = 0;
            event_end_dt = 0;
            event_draw_dt = 0;
            prize = "";
        }

		public void set(long event_start_dt_, long event_end_dt_, long event_draw_dt_, string prize_)
		{
			event_start_dt = event_start_dt_;
			event_end_dt = event_end_dt_;
			event_draw_dt = event_draw_dt_;
			prize = prize_;
		}
    }

	BRAVONOR_Offline_Lucky_Draw_Event _lucky_draw_event = new BRAVONOR_Offline_Lucky_Draw_Event();

    public void SetBRAVONOR_Offline_LuckyDrawEvent(lcs_msg.P_BRAVONOR_Draw_Event_CMD pk_)
    {
        // The field starts non-null; this recreates it only if it was set to null.
        if(_lucky_draw_event == null)
        {
			_lucky_draw_event = new BRAVONOR_Offline_Lucky_Draw_Event();
		}

		_lucky_draw_event.set(pk_.event_start_dt, pk_.event_end_dt, pk_.event_draw_dt, pk_.prize);
	}

    public void SetLuckyDrawInit()
    {
        _lucky_draw_event.init();
	}
 
	public BRAVONOR_Offline_Lucky_Draw_Event GetLuckyDrawEventData()
    {
        return _lucky_draw_event;
    }

    /// <summary>
    /// True when the record is null or all three times are zero or less. For example, after
    /// SetLuckyDrawInit all are 0, so it returns true. An event_draw_dt of 5 gives false.
    /// </summary>
    public bool CheckLuckyDrawEvent()
    {
        bool isDrawdate = false;
        if(_lucky_draw_event == null)
        {
            return true;
		}else
        {
			if(0 >= _lucky_draw_event.event_start_dt && 0 >= _lucky_draw_event.event_end_dt && 0 >= _lucky_draw_event.event_draw_dt)
			{
				isDrawdate = true;
			}
		}

        return isDrawdate;
	}
}

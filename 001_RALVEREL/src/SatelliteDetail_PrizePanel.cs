/*
 * Prize tab of a satellite detail view, made of a currency header (GGMultiCurrency3) and the prize
 * list. Init hands club, tour and gc key to the list that sends the requests, so it comes before
 * start_view for those requests to carry them. start_view, renewal and end_view only forward to
 * the list. Server prize packets reach Draw_P_MTT_Prize_Change_INFO, which updates the header
 * first and then the list.
 */
using UnityEngine;
using static RALVEREL.lcs_mtt;

namespace RALVEREL
{
    public class SatelliteDetail_PrizePanel : MonoBehaviour
    {
        [SerializeField] SatelliteDetail_PrizePanel_List _body;
        [SerializeField] GGMultiCurrency3 _multi_currency;
        
        int _tour_no;
        long _gc_key;

        private int _club_no = -1;

        tour._e_auto_payout_type _payout_type;

        void Awake()
        {
        }

        void Start()
        {
        }

        void OnEnable()
        {
            
        }

        void OnDisable()
        {
        }

        //Prize_Start res
        public void Draw_P_MTT_Prize_Start_RES(P_MTT_Prize_Start_RES pk_)
        {
            // Packets that arrive while the panel is inactive are dropped.
            if (!gameObject.activeSelf)
                return;

            _payout_type = pk_.payout_type;
        }

        //Prize update info
        public void Draw_P_MTT_Prize_Change_INFO(P_MTT_Prize_Change_INFO pk_)
        {
            if (!gameObject.activeSelf)
                return;
            
            // Multi-currency awards go through SetMultiPrize with the per-currency list; any other
            // award type shows a single currency built from award_ty and first_prize_ty.
            if (pk_.award_ty == tour._e_award_type.pub_multiple_currency)
            {
                _multi_currency.SetMultiPrize(pk_.multi_prize_list, pk_.total_prize_amount, pk_.total_prize_name, pk_.total_prize_is_same_all);
            }
            else
            {
                _multi_currency.SetNormalCurrency(pk_.award_ty, pk_.first_prize_ty, pk_.total_prize_amount, pk_.total_prize_name, pk_.total_prize_is_same_all);
            }

            // The rows are rebuilt from the same packet.
            _body.Draw_P_MTT_Prize_Change_INFO(pk_);
        }

        public void Init(long gc_key_, int club_no_, int tour_no_)
        {
            _club_no = club_no_;
            _tour_no = tour_no_;
            _gc_key = gc_key_;
            _body.InitScroll(_gc_key, _club_no, _tour_no);
        }

        public void start_view()
        {
            _body.start_view();
        }

        public void renewal()
        {
            _body.renewal();
        }

        public void end_view()
        {
            _body.end_view();
        }
    }
}

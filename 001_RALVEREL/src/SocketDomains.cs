/*
 * Holds a primary and an optional secondary endpoint and picks the one in use from a saved
 * preference. SetUrls fills both and starts their lookups. The secondary is enabled only when
 * ip2nd is not blank. TrySwap flips the preference at most once until Clear or OnConnected. Init
 * must run first because it creates _dsaUse.
 */
using Cysharp.Threading.Tasks;

namespace RALVEREL
{
public class SocketDomains
{
    private SocketDomain[] _domains = { new SocketDomain(), new SocketDomain() };
    private bool _dsaEnabled;
    private bool _swapped;
    private PlayerPrefsBool _dsaUse;

    /// <summary>
    /// Index 1 only when the secondary is enabled and the saved preference is set.
    /// </summary>
    private int DomainIndex
    {
        get
        {
            if (!_dsaEnabled) return 0;
            if (!_dsaUse.Value) return 0;
            return 1;
        }
    }

    private SocketDomain Current => _domains[DomainIndex];
    public string Ip => Current.Ip;
    public int Port => Current.Port;
    public bool DsnYn => Current.DsnYn;
    public _e_domain CurrentType => Current.DomainType;

    public void Init()
    {
        _dsaUse = new PlayerPrefsBool(() => GlobalFunction.GetPlayerPrevHead() + "PP_TCP_DSA_FIRST_USE_2", false, false);
    }

    public void Clear()
    {
        _swapped = false;
    }
    public void SetUrls(string ip, string ip2nd, int port, bool dsnYn)
    {
        foreach (var domain in _domains) domain.Clear();
        _domains[0].Set(_e_domain.first_domain, ip, port, dsnYn);
        _domains[0].LookUpAsync().Forget();
                
        // Without a secondary, a stored preference for it is cleared and saved, so index 0 is
        // used.
        if (string.IsNullOrWhiteSpace(ip2nd))
        {
            _dsaEnabled = false;
            if (_dsaUse.Value)
            {
                _dsaUse.Value = false;
                _dsaUse.Save();
            }
        }
        else
        {
            _dsaEnabled = true;
            _domains[1].Set(_e_domain.second_domain, ip2nd, port, dsnYn);
            _domains[1].LookUpAsync().Forget();
        }
    }

    public async UniTask<LookUpStatus> LookUpAsync()
    {
        return await Current.LookUpAsync();
    }

    public bool TrySwap()
    {
        // TrySwap does not call Save. OnConnected saves, so a flipped choice persists only after a
        // successful connect.
        if (!_dsaEnabled || _swapped) return false;
        _swapped = true;
        _dsaUse.Invert();
        return true;
    }

    public void OnConnected()
    {
        _swapped = false;
        _dsaUse.Save();
    }
}
}

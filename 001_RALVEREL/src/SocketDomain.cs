/*
 * Holds one network endpoint and resolves its ip through NetworkHelper. Set records the domain
 * type and, when the address is not blank, the ip, port and flag. LookUpAsync then stores the
 * lookup result and logs how long it took.
 */
using Cysharp.Threading.Tasks;

namespace RALVEREL {
    public class SocketDomain {
        public _e_domain DomainType { get; private set; }
        public string    Ip         { get; private set; }
        public int       Port       { get; private set; }
        public bool      DsnYn      { get; private set; }

        public void Set(_e_domain domain, string ip, int port, bool dsnYn) {
            DomainType = domain;
            // A blank ip leaves the previous ip, port and DsnYn in place, though DomainType is
            // still updated.
            if (string.IsNullOrWhiteSpace(ip)) {
                return;
            }

            Ip    = ip;
            Port  = port;
            DsnYn = dsnYn;
        }

        public void Clear() {
            Ip    = string.Empty;
            Port  = 0;
            DsnYn = false;
        }


        public LookUpResult LookUpResult { get; private set; } = LookUpResult.CreateNone();

        public async UniTask<LookUpStatus> LookUpAsync() {
            LookUpResult = await NetworkHelper.LookUpAsync(Ip);
            // Any status other than Failed is reported as Done.
            if (LookUpResult.Status == LookUpStatus.Failed) {
                HSDebug.ErrLog("LookUp TCP", "failed in {0}, ip : {1}\n{2}", LookUpResult.Duration, Ip, LookUpResult.Exception);
                return LookUpStatus.Failed;
            }

            HSDebug.Log("LookUp TCP", "lookup is Done in {0}, ip : {1}", LookUpResult.Duration, Ip);
            return LookUpStatus.Done;
        }
    }
}

/*
 * Checks server health over HTTP in two rounds, lookup then post. Each round builds an
 * ApiGroupTestResult, registers one unit per client by endpoint and domain, and waits until every
 * unit is done or canceled. It then logs the group to RUM and returns its bitmask of succeeded
 * flags. The lookup round also resolves two extra hosts and folds those outcomes into the same
 * result before logging. _onRunning keeps a second RunAsync from starting while one is in flight.
 */
using Cysharp.Threading.Tasks;
using RALVEREL.Rum;
using static RALVEREL.Rum.Http;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RALVEREL
{
	public class ApiTester
	{
		/// <summary>
		/// There are four clients, one for each endpoint and domain pair; with GAME_SERVER set,
		/// ToTestUrl points all four at that one address.
		/// </summary>
		private readonly ApiTestClient[] _apiTestClients =
		{
			new ApiTestClient(NetTestEndPoint.FF, _e_domain.first_domain, NetTestHelper.ToTestUrl("https://api2-check.primary-net.example")),
			new ApiTestClient(NetTestEndPoint.VA, _e_domain.first_domain, NetTestHelper.ToTestUrl("https://api2.primary-net.example")),
			new ApiTestClient(NetTestEndPoint.FF, _e_domain.second_domain, NetTestHelper.ToTestUrl("https://api2-check.backup-net.example")),
			new ApiTestClient(NetTestEndPoint.VA, _e_domain.second_domain, NetTestHelper.ToTestUrl("https://api2.backup-net.example")),
		};
		
		private bool _onRunning;

        #region Public
        /// <summary> 
        /// 서버 정상동작 여부 체크
        /// LookUp 체크 후 Post 체크를 실행함.
        /// </summary>
        public async UniTask RunAsync()
        {
	        // An overlapping call returns at once rather than waiting for the running check.
	        if (_onRunning)
	        {
		        return;
	        }
	        _onRunning = true;
	        await LookUpAsync(); // LookUp Test
	        await PostAsync(); // Post Test
	        _onRunning = false;
        }

        #endregion // Public
		
        #region Private
		
        /// <summary> 서버의 LookUp 테스트 </summary>
        /// <returns> LookUp 테스트 결과 </returns> 
        private async UniTask<int> LookUpAsync()
        {
	        ApiGroupTestResult groupTestResult = await TestAsync(ApiTestMode.LookUp);
	        // A null result means a client returned no unit; the round then logs nothing and
	        // reports 0.
	        if (groupTestResult == null)
	        {
		        return 0;
	        }

	        // These run after the group has settled, so they add to ResultObj and Flags but never
	        // change EventState.
	        await LookUpAsync("https://google.com", Minor.GOOGLE, NetTestFlag.GOOGLE, groupTestResult); // Google
	        await LookUpAsync(NetTestHelper.ToTestUrl("https://rum-api.primary-net.example/"), Minor.RUM, NetTestFlag.RUM, groupTestResult); // RUM
			
	        groupTestResult.SendLog();
	        return groupTestResult.Flags;
        }
		
        /// <summary> 서버의 Post 테스트 </summary>
        /// <returns> Post 테스트 결과 </returns> 
        private async UniTask<int> PostAsync()
        {
	        ApiGroupTestResult groupTestResult = await TestAsync(ApiTestMode.Post);
	        if (groupTestResult == null)
	        {
		        return 0;
	        }

	        groupTestResult.SendLog();
	        return groupTestResult.Flags;
        }
		
        /// <summary> 서버의 테스트 로직 </summary>
        /// <returns> 테스트 결과 </returns> 
        private async UniTask<ApiGroupTestResult> TestAsync(ApiTestMode mode)
        {
	        ApiGroupTestResult groupTestResult = new ApiGroupTestResult(mode);
	        
	        foreach (ApiTestClient client in _apiTestClients)
	        {
	        	// RunTest is called without await and returns the unit; the outcomes of all units
	        	// are awaited together below.
	        	GroupTestUnit groupTest = client.RunTest(mode);
	        	if (groupTest == null)
	        	{
	        		// One null unit abandons the whole group, and units already registered are
	        		// then not awaited.
	        		return null;
	        	}
	        	
		        // Add Test
		        groupTestResult.SetTest(client.EndPoint, client.DomainType, groupTest);
	        }
	        
	        await groupTestResult.WaitForCanceledOrDone();
	        return groupTestResult;
        }

        /// <summary> 서버 LookUp 테스트  </summary>
        private async UniTask LookUpAsync(string hostNameOrAddress, Minor minor, NetTestFlag flag, ApiGroupTestResult result)
        {
	        // Duration is the wall time in seconds around the lookup, taken from
	        // realtimeSinceStartup so timeScale does not affect it.
	        float timeStamp = Time.realtimeSinceStartup;
	        LookUpResult lookUpResult = await NetworkHelper.LookUpAsync(hostNameOrAddress);
	        float duration = Time.realtimeSinceStartup - timeStamp;

	        JObject jObject = new JObject();
	        
	        switch (lookUpResult.Status)
	        {
		        // Only Done counts as success, and it ORs the flag bit into result.Flags: if
		        // GOOGLE succeeds and RUM fails, only the GOOGLE bit is added. Each outcome is
		        // also logged on its own under the LookUp event, apart from the group log.
		        case LookUpStatus.Done:
			        jObject.Add("Duration", duration);
			        result.AddResult(GroupTestUnitResult.Succeeded, minor.ToString(), (int)flag, jObject);
			        
			        RumHelper.WriteInfo(CreateLog_LookUp(minor, EventState.Succeeded).AddProperty("Duration", duration));
			        break;
		        
		        case LookUpStatus.Failed:
			        jObject.Add("Duration", duration);
			        jObject.Add("Message", lookUpResult.Exception.ToString());
			        result.AddResult(GroupTestUnitResult.Failed, minor.ToString(), (int)flag, jObject);
			        
			        RumHelper.WriteError(CreateLog_LookUp(minor, EventState.Failed).AddProperty("Duration", duration).AddProperty("Message", lookUpResult.Exception.ToString()));
			        break;
		        
		        // Any other status is recorded as a failure with a fixed message in place of an
		        // exception text.
		        default:
			        jObject.Add("Duration", duration);
			        jObject.Add("Message", "Invalid Status");
			        result.AddResult(GroupTestUnitResult.Failed, minor.ToString(), (int)flag, jObject);
			        
			        RumHelper.WriteError(CreateLog_LookUp(minor, EventState.Failed).AddProperty("Duration", duration).AddProperty("Message", "Invalid Status"));
			        break;
	        }
        }

        private RumLogData CreateLog_LookUp(Minor minor, EventState eventState)
        {
	        return RumLogData.Create_Http(minor, Rum.Http.Event.LookUp, eventState);
        }

        #endregion // Private
    }
}

/*
 * Base for group test results. Units keyed by endpoint and domain are awaited, then summarised
 * into a JSON object, an overall EventState and a bitmask of succeeded flags. Subclasses supply
 * the name each unit is stored under.
 */
using Cysharp.Threading.Tasks;
using RALVEREL.Rum;
using Newtonsoft.Json.Linq;

namespace RALVEREL
{
	public abstract class GroupTestResultBase
	{
		protected abstract string GetMinorName(NetTestEndPoint endPoint, _e_domain domain);
		
		protected NestedDictionary<NetTestEndPoint, _e_domain, GroupTestUnit> _unitDict = new NestedDictionary<NetTestEndPoint, _e_domain, GroupTestUnit>();
		protected readonly JObject ResultObj = new JObject();
		
		protected EventState EventState { get; private set; }
		public int Flags { get; private set; }

		public void SetTest(NetTestEndPoint endPoint, _e_domain domain, GroupTestUnit groupTest)
		{
			_unitDict.AddOrUpdate(endPoint, domain, groupTest);
		}

		/// <summary>
		/// Flags restarts at 0 and each succeeded unit ORs in its ToFlag bit: FF on the first
		/// domain plus VA on the second gives FF | VA_SYS.
		/// </summary>
		private void CreateResult()
		{
			EventState result = EventState.Succeeded;
			Flags = 0;
			_unitDict.ForEach((endpoint, domainType, unit) =>
			{
				JObject unitResultObj = new JObject();
				unitResultObj.Add("EventState", unit.Result.ToString());
				foreach (var pair in unit.Properties)
				{
					unitResultObj.Add(pair.First, pair.Second);
				}
				AddResult(unit.Result, GetMinorName(endpoint, domainType), (int)endpoint.ToFlag(domainType), unitResultObj);
				
				// Only a unit left None or Canceled turns the group Failed.
				switch (unit.Result)
				{
					case GroupTestUnitResult.None:
					case GroupTestUnitResult.Canceled:
						result = EventState.Failed;
						break;
				}
			});
			EventState = result;
		}

		public void AddResult(GroupTestUnitResult result, string minorName, int flag, JObject jObject)
		{
			// JObject.Add throws on a name already present, so each minorName must be unique
			// within one result.
			ResultObj.Add(minorName, jObject);
			if (result == GroupTestUnitResult.Succeeded)
			{
				Flags |= flag;
			}
		}

		public async UniTask WaitForCanceledOrDone()
		{
			foreach (GroupTestUnit unit in _unitDict.GetValues())
			{
				await unit.WaitForCanceledOrDone();
			}
			
			CreateResult();
		}
	}
}

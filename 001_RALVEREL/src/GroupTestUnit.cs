/*
 * Tracks one test inside a group and records its outcome, duration and extra properties for the
 * group result. A unit moves from Ready to Testing to Done, and Cancel can end it from any state.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RALVEREL
{
	public class GroupTestUnit
	{
		private readonly DateTimer _timeoutTimer;
		/// <summary>
		/// These are copied into the group JSON by key, where a repeated key throws. SetSucceeded
		/// and SetFailed add "Duration" themselves.
		/// </summary>
		public readonly List<Pair<string, JToken>> Properties = new List<Pair<string, JToken>>();
		
		private float _timestamp;
		
		public GroupTestUnitResult Result { get; protected set; }
		public GroupTestUnitStatus Status { get; protected set; }

		public bool IsCanceledOrDone()
		{
			return Status == GroupTestUnitStatus.Done || Result == GroupTestUnitResult.Canceled;
		}
		
		public float Duration { get; protected set; }

		public GroupTestUnit(float timeout = 10f)
		{
			_timeoutTimer = new DateTimer(timeout, true, true);
			
			Result = GroupTestUnitResult.None;
			Status = GroupTestUnitStatus.Ready;
		}

		public void Clear()
		{
			Properties.Clear();
			
			Result = GroupTestUnitResult.None;
			Status = GroupTestUnitStatus.Ready;
			
			_timeoutTimer.SetNow();
		}

		public void Cancel()
		{
			Result = GroupTestUnitResult.Canceled;
			Status = GroupTestUnitStatus.Done;
			
			_timeoutTimer.SetNow();
		}

		public void SetTesting()
		{
			// Only a Ready unit starts, and the timestamp taken here is what Duration is measured
			// from.
			if (Status != GroupTestUnitStatus.Ready)
			{
				return;
			}
			
			Status = GroupTestUnitStatus.Testing;
			_timestamp = Time.realtimeSinceStartup;
			
			_timeoutTimer.SetNow();
		}

		public GroupTestUnit SetSucceeded()
		{
			// Outside Testing this is ignored, so the first outcome wins and a canceled unit stays
			// canceled; SetFailed follows the same rule.
			if (Status != GroupTestUnitStatus.Testing)
			{
				return this;
			}
			
			Status = GroupTestUnitStatus.Done;
			Result = GroupTestUnitResult.Succeeded;
			Duration = Time.realtimeSinceStartup - _timestamp;
			AddProperty("Duration", Duration);
			return this;
		}
		
		public GroupTestUnit SetFailed()
		{
			if (Status != GroupTestUnitStatus.Testing)
			{
				return this;
			}
			
			Status = GroupTestUnitStatus.Done;
			Result = GroupTestUnitResult.Failed;
			Duration = Time.realtimeSinceStartup - _timestamp;
			AddProperty("Duration", Duration);
			return this;
		}
		
		public GroupTestUnit AddProperty(string key, JToken jToken)
		{
			Properties.Add(new Pair<string, JToken>(key, jToken));
			return this;
		}
		
		public GroupTestUnit AddProperty(string key, string jToken)
		{
			// CRLF is folded to LF first and then every LF is removed, so "a\r\nb" becomes "ab";
			// the text is then cut to 1000 characters. A null string throws here.
			jToken = jToken.Replace("\r\n", "\n").Replace("\n", string.Empty);
			if (jToken.Length > 1000)
			{
				jToken = jToken.Substring(0, 1000);
			}
			
			Properties.Add(new Pair<string, JToken>(key, jToken));
			return this;
		}

		public async UniTask WaitForCanceledOrDone()
		{
			// Checks IsCanceledOrDone once per frame until it turns true.
			await UniTask.WaitUntil(IsCanceledOrDone);
		}

		public bool IsTimeout()
		{
			// Outside Testing this never reports a timeout; during Testing, the timer last set in
			// SetTesting decides.
			if (Status != GroupTestUnitStatus.Testing)
			{
				return false;
			}
			return _timeoutTimer.IsReady();
		}
	}
}

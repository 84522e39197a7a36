/*
 * Runs one network check at a time against a configured domain and reports it through a shared
 * status object. RunTest resets both status units, starts either a lookup of the domain or a POST
 * in the background without awaiting it, and hands back the matching GroupTestUnit at once, so
 * callers watch that object for progress. Each async path marks its unit as testing, then as
 * succeeded or failed. It also writes a matching Rum log built from the endpoint and domain type,
 * with the unit's Duration attached.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using RALVEREL.Rum;
using Newtonsoft.Json.Linq;
using UnityEngine.Networking;

namespace RALVEREL
{
    public class ApiTestClient : NetTestClientBase
    {
        /// <summary>
        /// Holds one GroupTestUnit per ApiTestMode, LookUp and Post, each created with the base
        /// class's LimitedTime; the two properties simply index the dictionary.
        /// </summary>
        private class GroupTestUnitTable
        {
            public GroupTestUnit Post => _testUnits[ApiTestMode.Post];
            public GroupTestUnit LookUp => _testUnits[ApiTestMode.LookUp];

            private readonly Dictionary<ApiTestMode, GroupTestUnit> _testUnits;

            public void ClearAll()
            {
                foreach (var testUnit in _testUnits.Values)
                {
                    testUnit.Clear();
                }
            }

            public void CancelAll()
            {
                foreach (var testUnit in _testUnits.Values)
                {
                    testUnit.Cancel();
                }
            }

            public GroupTestUnitTable()
            {
                _testUnits = new Dictionary<ApiTestMode, GroupTestUnit>()
                {
                    {ApiTestMode.LookUp, new GroupTestUnit(LimitedTime)},
                    {ApiTestMode.Post, new GroupTestUnit(LimitedTime)},
                };
            }
        }

        public NetTestEndPoint EndPoint => _endPoint;
        public _e_domain DomainType => _domainType;

        private readonly NetTestEndPoint _endPoint;
        private readonly _e_domain _domainType;
        private readonly string _domain;

        private GroupTestUnitTable _testUnits = new GroupTestUnitTable();

        public ApiTestClient(NetTestEndPoint endPoint, _e_domain domainType, string domain)
        {
            _endPoint = endPoint;
            _domainType = domainType;
            _domain = domain;
        }

        public GroupTestUnit RunTest(ApiTestMode mode)
        {
            // Both units are cleared, not only the one being started, so the unit for the other
            // mode also loses its previous result.
            _testUnits.ClearAll();
 
            switch (mode)
            {
                case ApiTestMode.LookUp:
                    // Forget starts the task without awaiting it, so the unit is returned while
                    // the test is still running.
                    LookUpAsync().Forget();
                    return _testUnits.LookUp;
                case ApiTestMode.Post:
                    TestSendAsync().Forget();
                    return _testUnits.Post;
            }

            // Any other mode starts nothing and returns default.
            return default;
        }

        private async UniTaskVoid LookUpAsync()
        {
            _testUnits.LookUp.SetTesting();
            var result = await NetworkHelper.LookUpAsync(_domain);
            // Done marks success, Failed records the exception text, and any other status is
            // treated as a failure with the fixed message "Invalid Status".
            switch (result.Status)
            {
                case LookUpStatus.Done:
                    _testUnits.LookUp.SetSucceeded();
                    RumHelper.WriteInfo(CreateLog_LookUp(EventState.Succeeded).AddProperty("Duration", _testUnits.LookUp.Duration));
                    break;
                case LookUpStatus.Failed:
                    _testUnits.LookUp.SetFailed().AddProperty("Message", $"{result.Exception}");
                    RumHelper.WriteError(CreateLog_LookUp(EventState.Failed).AddProperty("Duration", _testUnits.LookUp.Duration).AddProperty("Message", $"{result.Exception}"));
                    break;
                default:
                    _testUnits.LookUp.SetFailed().AddProperty("Message", "Invalid Status");
                    RumHelper.WriteError(CreateLog_LookUp(EventState.Failed).AddProperty("Duration", _testUnits.LookUp.Duration).AddProperty("Message", "Invalid Status"));
                    break;
            }
        }

        private async UniTask TestSendAsync()
        {
            // The outer try covers failures before the request exists, such as new Uri throwing on
            // a malformed or null domain; the inner try covers sending.
            try
            {
                _testUnits.Post.SetTesting();

                var uri = new Uri(_domain).Append("conf");
                using (var request = new UnityWebRequest(uri, "POST"))
                {
                    try
                    {
                        // The start event is logged before sending and carries the full request
                        // URI.
                        RumHelper.WriteInfo(CreateLog_Post(EventState.Start).AddProperty("Uri", $"{uri}"));
                        await request.SendWebRequest();
                        // A transport or HTTP error status only sets request.error, so it is
                        // rethrown to route every failure through the same catch.
                        if (string.IsNullOrWhiteSpace(request.error) == false)
                        {
                            throw new Exception(request.error);
                        }

                        _testUnits.Post.SetSucceeded();
                        RumHelper.WriteInfo(CreateLog_Post(EventState.Succeeded).AddProperty("Duration", _testUnits.Post.Duration));
                    }
                    catch (Exception e)
                    {
                        _testUnits.Post.SetFailed().AddProperty("Message", $"{e}");
                        RumHelper.WriteError(CreateLog_Post(EventState.Failed).AddProperty("Message", $"{e}").AddProperty("Duration", _testUnits.Post.Duration));
                    }
                }
            }
            catch (Exception e)
            {
                _testUnits.Post.SetFailed().AddProperty("Message", $"{e}");
                RumHelper.WriteError(CreateLog_Post(EventState.Failed).AddProperty("Message", $"{e}").AddProperty("Duration", _testUnits.Post.Duration));
            }
        }

        /// <summary>
        /// Both log builders share the endpoint and domain-type mapping and differ only in the Http
        /// event, LookUp or Post.
        /// </summary>
        private RumLogData CreateLog_LookUp(EventState eventState)
        {
            return RumLogData.Create_Http(NetTestHelper.ToRumMinor_Http(_endPoint, _domainType), Http.Event.LookUp, eventState);
        }

        private RumLogData CreateLog_Post(EventState eventState)
        {
            return RumLogData.Create_Http(NetTestHelper.ToRumMinor_Http(_endPoint, _domainType), Http.Event.Post, eventState);
        }
    }
}

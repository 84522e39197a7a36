/*
 * Collects RUM log entries into a list capped at MaxCount and caches their JSON text. AddRange
 * appends entries, drops the oldest past the cap and clears the cache; SerializedText rebuilds the
 * JSON only when the cache is blank. TryDeserialize parses text into a request and seeds its cache
 * with that text.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL.Rum
{
    public class RumRequest
    {
        [JsonIgnore]
        public const int MaxCount = 100;

        public List<RumLogData> Data = new List<RumLogData>();
        
        [JsonIgnore]
        private string _serializedText;
        
        [JsonIgnore]
        public string SerializedText
        {
            get
            {
                // A blank cache means rebuild, so a failed Serialize, which returns empty, is
                // retried on the next access.
                if (string.IsNullOrWhiteSpace(_serializedText))
                {
                    _serializedText = Serialize();
                }

                return _serializedText;
            }
        }

        public void AddRange(List<RumLogData> from)
        {
            if (from == null || from.Count <= 0)
            {
                return;
            }

            Data.AddRange(from);
            // Clearing the cache makes the next SerializedText include the new entries.
            _serializedText = string.Empty;
            // For example, 90 held plus 30 added gives 120, so removeCount is 20 and the 20 oldest
            // entries at the front are dropped, keeping the newest 100.
            var removeCount = Math.Max(0, Data.Count - MaxCount);
            if (removeCount > 0)
            {
                Data.RemoveRange(0, removeCount);
                Debug.LogWarning($"Warning On RumManager+AddAsync : body overflowed. {removeCount} items are removed");
            }
        }

        public void Clear()
        {
            _serializedText = string.Empty;
            Data.Clear();
        }

        public void AddRange(RumRequest from)
        {
            AddRange(from.Data);
        }

        private string Serialize()
        {
            try
            {
                return JsonConvert.SerializeObject(this);
            }
            catch (Exception e)
            {
                HSDebug.ErrLog("rum_req : Serialization Failed", e.Message);
            }

            return string.Empty;
        }

        public static bool TryDeserialize(string content, out RumRequest rumRequest)
        {
            content = content.Trim();
            rumRequest = null;
            if (string.IsNullOrWhiteSpace(content))
            {
                return false;
            }

            try
            {
                rumRequest = JsonConvert.DeserializeObject<RumRequest>(content);
                if (rumRequest == null)
                {
                    return false;
                }

                // The trimmed input becomes the cached text, so SerializedText returns it without
                // reserializing until the data changes.
                rumRequest._serializedText = content;

                return true;
            }
            catch (Exception e)
            {
                Debug.LogError("Failed to deserialize\n" + content);
                // Puts the failing text on the system clipboard.
                GUIUtility.systemCopyBuffer = content;
                Debug.LogException(e);
                return false;
            }
        }
    }
}

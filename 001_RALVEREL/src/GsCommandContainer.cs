/*
 * Holds the queued commands of one game table and decides when each may run. Push sorts each
 * command into one of four queues: delay (not yet due), direct, async (flagged async with a table
 * key), or the base sync queue. Each _ProcessCommand call runs at most one command from each
 * queue, gated by _readyForDirect and _isAsync. The nested Group keeps one container per table
 * key, all sharing one command pool, and drives them all with a per-container cap each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RALVEREL
{
    public class GsCommandContainer : PkCommandContainer
    {
        /// <summary>
        /// The delay queue holds commands whose due time was in the future when pushed; it is
        /// polled one head per call.
        /// </summary>
        private readonly PkCommandQueue _queueDelay = new PkCommandQueue();
        private readonly PkCommandQueue _queueDirect = new PkCommandQueue();
        /// <summary>
        /// The async queue only receives commands with _async set and a real table key; it runs
        /// while _isAsync is false.
        /// </summary>
        private readonly PkCommandQueue _queueAsync = new PkCommandQueue();

        /// <summary>
        /// The count includes every queue, so a table with any pending command, delayed or not,
        /// reports non-zero.
        /// </summary>
        public override int TotalCount => base.TotalCount + _queueDelay.Count + _queueDirect.Count + _queueAsync.Count;

        private GsCommandContainer(PkCommandPool pkCommandPool) : base(pkCommandPool)
        {
        }

        /// <summary>
        /// The due-time check comes first, so a delayed command goes to the delay queue even if it
        /// is also direct or async. Because OnSpawn sets _async to true, a command with a table key
        /// lands in the async queue unless something clears the flag before Push.
        /// </summary>
        public override void Push(PkCommand cmd)
        {
            if (cmd.dateTime > DateTime.Now)
            {
                _queueDelay.TryEnqueue(cmd);
            }
            else
            {
                if (cmd._direct)
                {
                    _queueDirect.TryEnqueue(cmd);
                }
                else
                {
                    if (cmd._async && cmd._gcKey != -1)
                    {
                        _queueAsync.TryEnqueue(cmd);
                    }
                    else
                    {
                        base.Push(cmd);
                    }
                }
            }
        }

        public override void ClearAllCommand()
        {
            base.ClearAllCommand();
            _queueDelay.Clear();
            _queueDirect.Clear();
            _queueAsync.Clear();
        }

        /// <summary>
        /// 순서
        /// 1. Delay Queue 조사
        /// 2. Sync Queue 조사
        /// 3. ReadyForDirect 조건일 때 Direct Queue 실행(Reservation 조건 무시)
        /// 4. Async Queue 실행 (Reservation 조건 무시 / Async 조건 통과시)
        /// </summary>
        protected override bool _ProcessCommand()
        {
            bool bResult = false;
            // The delay queue rotates: a head that is not due moves to the back. For queue [A due
            // in 2s, B due now], the first call requeues A behind B, and the next call runs B.
            if (_queueDelay.TryDequeue(out var cmd))
            {
                if (cmd.dateTime <= DateTime.Now)
                {
                    RunCommand(cmd);
                    bResult = true;
                }
                else
                {
                    // The command is marked as deferred at least once before it goes back in line.
                    cmd._bReserved = true;
                    _queueDelay.TryEnqueue(cmd);
                }
            }

            if (_queueSync.TryDequeue(out var cmd2))
            {
                if (cmd2.dateTime <= DateTime.Now)
                {
                    RunCommand(cmd2);
                    bResult = true;
                }
                else
                {
                    _queueSync.TryEnqueue(cmd2);
                }
            }

            // Direct commands ignore due times; they run whenever direct processing is enabled.
            if (_readyForDirect && _queueDirect.TryDequeue(out var cmdDirect))
            {
                RunCommand(cmdDirect);
                bResult = true;
            }

            // The async queue advances only while _isAsync is false; setting it through
            // SetAsync(true) holds async commands back.
            if (!_isAsync && _queueAsync.TryDequeue(out var cmdAsync))
            {
                RunCommand(cmdAsync);
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
     /// Async 큐의 첫 커맨드가 checker 조건을 만족하면 즉시 실행
     /// </summary>
     /// <param name="checker">실행 여부 판단 함수</param>
     public bool ProcessAsync_ForceNext(Func<PkCommand, bool> checker)
        {
            // The head is only peeked, so a rejected command stays first and the next check sees
            // it again. This path bypasses ProcessCommand, so _isAsync, _onPlaying and a zero time
            // scale do not block it.
            if (!_queueAsync.TryPeek(out var cmdAsync) || !checker(cmdAsync))
            {
                return false;
            }

            _queueAsync.TryDequeue(out var _);
            RunCommand(cmdAsync);
            return true;
        }

        public void ClearDirectInternal()
        {
            _queueDirect.Clear();
            // Besides emptying the queue, this turns direct processing back on, so commands pushed
            // afterwards can run at once.
            _readyForDirect = true;
        }

        public bool FindCommandByType(Type type)
        {
            // Only the sync queue is searched, against a snapshot array, and the match is on the
            // exact runtime type, so derived types do not count.
            foreach (var cmd in _queueSync.ToArray())
            {
                if (cmd.GetType() == type)
                {
                    return true;
                }
            }

            return false;
        }

       public void SkipCommandByType(Type type, params Type[] filters)
       {
           // Drops commands from the front of the sync queue until one of the given type is first;
           // that one is kept. With no filters, everything before it goes, and the whole queue
           // empties if the type is absent. With filters, only filter types are dropped: for [F,
           // F, T] with filter F both F go, while for [X, F, T] nothing goes.
           while (_queueSync.TryPeek(out var cmd))
           {
               if (cmd.GetType() == type)
               {
                   break;
               }
               
               if (filters is { Length: > 0})
               {
                   // 두 개의 패킷이 겹치는 코드 방어용 
                   // 원하는 패킷에 도달하는 과도기에 중간 단계에 해당하는 패킷이 있는 경우,
                   // 두 개의 커맨드가 연출/UI에서 겹쳐질 수 있음
                   // 예시 : T_STRADL2(겹치는 패킷) -> T_STRADL2(스킵 안되는 패킷) -> DoubleBoardCards(스킵하고 싶은 패킷)
                   
                   bool bPassed = false;
                   
                   foreach (var filter in filters)
                   {
                       if (cmd.GetType() == filter)
                       {
                           bPassed = true;
                           break;
                       }
                   }
                   
                   if (!bPassed)
                   {
                       break;
                   }
               }
          
              _queueSync.TryDequeue(out _);
           }
       }

        /// <summary>
        /// Maps table keys to their containers, all created with the shared pool passed to the
        /// constructor.
        /// </summary>
        public class Group
       {
           private const int GsProcessingCount = 20;

           private bool _keyModified;
           private long[] _gcKeys = Array.Empty<long>();
           private Dictionary<long, GsCommandContainer> _gsContainers = new();
           private readonly PkCommandPool _pkCommandPool = new();

           public Group(PkCommandPool pkCommandPool)
           {
               _pkCommandPool = pkCommandPool;
               // Starting flagged forces the first ProcessCommand to build the key snapshot.
               _keyModified = true;
           }

           public void Add(long gcKey)
           {
               if (_gsContainers.ContainsKey(gcKey))
               {
                   return;
               }
               
               // Adding an existing key is a no-op, so a table's container and its pending
               // commands survive a repeated Add.
               _gsContainers.Add(gcKey, new GsCommandContainer(_pkCommandPool));   
               
               _keyModified = true;
           }

           public void Remove(long gcKey)
           {
               if (!_gsContainers.ContainsKey(gcKey))
               {
                   return;
               }
               
               _gsContainers.Remove(gcKey);
               _keyModified = true;
           }

           public void Clear()
           {
               // The containers and any commands still queued in them are dropped together.
               _gsContainers.Clear();
               _keyModified = true;
           }

           public void ProcessCommand()
           {
               if (_keyModified)
               {
                   // The key array is rebuilt only after a change, so most frames iterate a cached
                   // array and allocate nothing.
                   _gcKeys = _gsContainers.Keys.ToArray();
                   _keyModified = false;
               }

               // 1. 키 배열이 수정되지 않았다면 키 배열을 이용하여 컨테이너 순회
               // 2. 키 배열은 수정되지 않았는데 그 사이에 컨테이너를 지우면 container를 찾지 못함 
               // 3. 실제 GS Command가 처리되는 부분, 컨테이너당 최대 20 커맨드 실행
               
               for (int j = 0; j < _gcKeys.Length; j++)
               {
                   // Each pass calls the container's ProcessCommand, which may run up to four
                   // commands. Twenty passes can therefore run up to eighty commands for one table
                   // per frame, stopping at the first pass that runs nothing.
                   for (int i = 0; i < GsProcessingCount; i++)
                   {
                       // A container removed while a command was running ends its loop and flags
                       // the snapshot for rebuilding on the next frame.
                       if (!_gsContainers.ContainsKey(_gcKeys[j]))
                       {
                           _keyModified = true;
                           break;
                       }

                       if (!_gsContainers[_gcKeys[j]].ProcessCommand())
                       {
                           break;
                       }
                   }
               }
           }
           
           public bool TryGetContainer(long gcKey, out GsCommandContainer container)
           {
               container = null;
               if (!_gsContainers.ContainsKey(gcKey))
               {
                   return false;
               }

               container = _gsContainers[gcKey];
               return true;
           }
        }
    }
}

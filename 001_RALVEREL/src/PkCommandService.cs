/*
 * Receives packets as typed commands and runs them on the main thread. Push takes a pooled
 * command, decodes the packet into it and routes it: key -1 to the single lobby container, any
 * other key to that table's container in the group. ProcessCommand runs the lobby container first
 * and then every table container. The remaining methods forward per-table controls (direct, async,
 * skip, search) to the matching container and ignore negative keys or tables with no container.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class PkCommandService
    {
        private LsCommandContainer _lsContainer;
        private GsCommandContainer.Group _gsContainerGroup;
        private readonly PkCommandPool _pkCommandPool = new();

        public PkCommandService()
        {
            _lsContainer = new LsCommandContainer(_pkCommandPool);
            _gsContainerGroup = new GsCommandContainer.Group(_pkCommandPool);
        }

        public void AddGs(long gcKey)
        {
            _gsContainerGroup.Add(gcKey);
        }

        public void RemoveGs(long gcKey)
        {
            _gsContainerGroup.Remove(gcKey);
        }

        /// <summary>
        /// Main Thread 큐 처리 함수
        /// </summary>
        public void ProcessCommand()
        {
            // The lobby container gets one run per call, while each table container may get
            // several through the group's cap.
            _lsContainer.ProcessCommand();
            _gsContainerGroup.ProcessCommand();
        }

        public void Push<TCmd>(PacketObject pkObject, long gcKey = -1) where TCmd : PkCommand, new()
        {
            // The command is stamped with gcKey, which later decides whether GsCommandContainer
            // uses its async queue.
            var command = _pkCommandPool.Take<TCmd>(gcKey);
            if (command == null)
            {
                return;
            }

            if (!command.TryRead(pkObject))
            {
                // A command whose packet failed to decode goes back to the pool and is never
                // queued.
                _pkCommandPool.Add<TCmd>(command);
                return;
            }

            if (gcKey == -1)
            {
                _lsContainer.Push(command);
            }
            else
            {
                // A key with no registered container drops the decoded command, so AddGs must
                // happen before packets for that table arrive.
                if (_gsContainerGroup.TryGetContainer(gcKey, out var container))
                {
                    container.Push(command);   
                }
            }
        }

        /// <summary>
        /// 큐가 쌓인 메세지를 삭제한다.
        /// </summary>
        public void ClearCommand()
        {
            _lsContainer.ClearAllCommand();
            
            // Table containers are removed, not just emptied, so every table must be added again
            // through AddGs before its commands are queued.
            _gsContainerGroup.Clear();
        }

        /// <summary>
        /// Direct 큐 실행 가능 여부 설정
        /// </summary>
        public void ReadyForDirect(long gcKey, bool readyForDirect_)
        {
            // Negative keys mean the lobby, which has no direct queue, so the call is ignored.
            if (gcKey < 0)
            {
                return;
            }
            
            if (_gsContainerGroup.TryGetContainer(gcKey, out var container))
            {
                container.ReadyForDirectInternal(readyForDirect_);   
            }
        }

        /// <summary>
        /// _queueDirect에 남은 커맨드 클리어 및 ReadyForDirect
        /// </summary>
        public void ClearDirect(long gcKey)
        {
            if (gcKey < 0)
            {
                return;
            }
            
            if (_gsContainerGroup.TryGetContainer(gcKey, out var container))
            {
                container.ClearDirectInternal();   
            }
        }

        public void SetAsync(long gcKey, bool play_)
        {
            if (gcKey < 0)
            {
                return;
            }
            
            if (_gsContainerGroup.TryGetContainer(gcKey, out var container))
            {
                container.SetAsync(play_);   
            }
        }

        /// <summary>
        /// checker 조건이 true일 경우에만 Async 큐의 다음 커맨드를 강제 실행
        /// </summary>
        public bool ProcessAsyncNextForce(long gcKey, Func<PkCommand, bool> checker)
        {
            // Returns false when the table is unknown or the checker rejects the head of its async
            // queue.
            if (gcKey < 0 || !_gsContainerGroup.TryGetContainer(gcKey, out GsCommandContainer container))
            {
                return false;
            }
            return container.ProcessAsync_ForceNext(checker);
        }

        public bool IsPlayAsync(long gcKey)
        {
            if (gcKey < 0)
            {
                return false;
            }
            
            if (_gsContainerGroup.TryGetContainer(gcKey, out var container))
            {
                return container.IsAsync();
            }
            return false;
        }

        /// <summary>
        /// Sync 큐에 해당 타입의 커맨드가 있는지 확인
        /// </summary>
        public bool FindCommandType(long gcKey, Type type)
        {
            if (gcKey < 0)
            {
                return false;
            }
            
            if (_gsContainerGroup.TryGetContainer(gcKey, out var container))
            {
                return container.FindCommandByType(type);   
            }
            return false;
        }

        /// <summary>
        /// 일정 조건 없이 커맨드를 스킵한다.
        /// </summary>
        public void SkipAtCommandType(long gcKey, Type type, params Type[] filters)
        {
            if (gcKey < 0)
            {
                return;
            }

            if (_gsContainerGroup.TryGetContainer(gcKey, out var container))
            {
                container.SkipCommandByType(type);
            }
        }
    }
}

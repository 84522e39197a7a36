/*
 * Base queue runner shared by lobby and table containers. Commands enter the sync queue through
 * Push and run one per _ProcessCommand call. ProcessCommand does nothing while the game's time
 * scale is zero or after OnDestroy. The flags _isAsync and _readyForDirect are stored here and
 * read by the table subclass.
 */
using System;
using UnityEngine;

namespace RALVEREL
{
    public abstract class PkCommandContainer
    {
        public virtual int TotalCount => _queueSync.Count;

        protected bool _isAsync;
        protected bool _onPlaying = true;
        protected bool _readyForDirect = true;
        protected PkCommandPool _pkCommandPool;

        protected readonly PkCommandQueue _queueSync = new PkCommandQueue();
        
        public PkCommandContainer(PkCommandPool pkCommandPool)
        {
            _pkCommandPool = pkCommandPool;
        }

        public bool IsAsync()
        {
            return _isAsync;
        }

        public void SetAsync(bool isAsync)
        {
            _isAsync = isAsync;
        }

        public void ReadyForDirectInternal(bool readyForDirect)
        {
            _readyForDirect = readyForDirect;
        }

        public virtual void Push(PkCommand cmd)
        {
            // The stamp is reset to now, so a command going through this path is due at once.
            cmd.dateTime = DateTime.Now;
            _queueSync.TryEnqueue(cmd);
        }

        public void OnDestroy()
        {
            // Clearing first matters: ClearAllCommand sets _onPlaying back to true, and the lines
            // after it turn processing off for good.
            ClearAllCommand();
            _onPlaying = false;
            _readyForDirect = false;
        }

        public virtual void ClearAllCommand()
        {
            // Clearing also reopens the container: playing and direct processing go back on and
            // async holding goes off.
            _onPlaying = true;
            _readyForDirect = true;
            _isAsync = false;

            _queueSync.Clear();
        }

        /// <summary>
        /// lobby, gs 커맨드 실행
        /// </summary>
        /// <returns>커맨드 실행 성공(다음 커맨드 바로 실행), 실패(다른 커맨드 수신 대기)</returns>
        public bool ProcessCommand()
        {
            // A paused game, with the time scale at zero, leaves every queued command waiting.
            if (Math.Abs(Time.timeScale) < float.Epsilon)
            {
                return false;
            }

            if (!_onPlaying)
            {
                return false;
            }

            return _ProcessCommand();
        }
        
        protected bool RunCommand(PkCommand command)
        {
            // A run command is not returned to the pool, since handlers may keep its packet.
            return command.Run();
        }

        protected virtual bool _ProcessCommand()
        {
            if (!_queueSync.TryDequeue(out var cmd))
            {
                return false;
            }

            // A head that is not due yet goes to the back and the call reports nothing run.
            if (cmd.dateTime > DateTime.Now)
            {
                _queueSync.TryEnqueue(cmd);
                return false;
            }

            RunCommand(cmd);
            return true;
        }
    }
}

/*
 * Base for a received packet turned into a runnable unit. Per-use state covers the due time, the
 * table key and the routing flags (direct, async), which the containers read when queueing and
 * running. OnSpawn resets that state, and both the constructor and PkCommandPool.Take call it, so
 * new and recycled commands start alike. Run writes the log and then runs the command body.
 */
using System;
using UnityEngine;

namespace RALVEREL
{
    public abstract class PkCommand : IPkCommandPoolItem
    {
        public bool _bReserved;
        public bool _recv_paused;
        public bool _direct;
        /// <summary>
        /// This is the due time; containers compare it with DateTime.Now to decide whether the
        /// command may run yet.
        /// </summary>
        public DateTime dateTime = DateTime.Now;
        public long _gcKey = -1;
        public bool _async = true;

        public PkCommand()
        {
            OnSpawn();
        }

        public void AddDelaySeconds(double delay_)
        {
            // The delay adds to the current due time: a command stamped 10:00:00 given 1.5 becomes
            // due at 10:00:01.5. It must be called after Take, because OnSpawn resets the stamp.
            dateTime = dateTime.AddSeconds(delay_);
        }

        public bool Run()
        {
            WriteLog();
            return RunCommand();
        }

        public void SetGcKey(long gcKey)
        {
            _gcKey = gcKey;
        }

        /// <returns>true -> 즉시 다음 명령 실행, false -> 다른 명령이 오지 않으면 대기</returns>
        protected virtual bool RunCommand()
        {
            return true;
        }

        public virtual bool TryRead(PacketObject packetObject)
        {
            OnInit();
            return true;
        }

        protected virtual void OnInit()
        {
        }

        public void OnSpawn()
        {
            _bReserved = false;
            dateTime = DateTime.Now;
            _gcKey = -1;
            _recv_paused = false;
            _async = true;
            _direct = false;
        }

        protected virtual void WriteLog()
        {
        }
    }
}

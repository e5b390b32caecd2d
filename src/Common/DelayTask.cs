/*
 * Runs an action on a new thread after a wait. Delay keeps its thread in a field so Abort can stop
 * it while it sleeps or runs. DelayMilli starts a thread that is not stored, so Abort cannot reach
 * it.
 */
using System;
using System.Threading;

namespace WifiC4Config.Common
{
    public class DelayTask
    {
        Thread thread;
        /// <summary>
        /// 延时任务
        /// </summary>
        /// <param name="second">延时时间（秒）</param>
        /// <param name="act">执行的任务</param>
        public void Delay(int second, Action act)
        {
            // Calling Delay again overwrites the field, so Abort afterwards affects only the
            // latest thread.
            thread = new Thread(() => {
                Thread.Sleep(second * 1000);
                act.Invoke();
            });
            thread.Start();
        }

        public void Abort()
        {
            if (thread != null)
            {
                if (thread.IsAlive)
                    thread.Abort();
            }
        }

        public void DelayMilli(int Millisecond, Action act)
        {
            new Thread(() => {
                Thread.Sleep(Millisecond);
                act.Invoke();
            }).Start();
        }
    }
}

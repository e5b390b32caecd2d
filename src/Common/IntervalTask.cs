/*
 * Calls run count times on one new thread, passing 1 through count, and sleeps interval
 * milliseconds after each call, including the last, before calling exit. With count 3 and interval
 * 500, exit runs about 1.5 s after start. With count 0, exit runs at once.
 */
using System;
using System.Threading;

namespace WifiC4Config.Common
{
    public class IntervalTask
    {
        /// <summary>
        /// 间隔唤醒
        /// </summary>
        /// <param name="interval">间隔周期</param>
        /// <param name="count">执行次数</param>
        /// <param name="run">执行程序</param>
        /// <param name="exit">退出执行</param>
        public static void Interval(int interval, int count, Action<int> run, Action exit)
        {
            new Thread(() =>
            {
                for (int i = 0; i < count; i++)
                {
                    run.Invoke(i + 1);
                    Thread.Sleep(interval);
                }
                exit.Invoke();
            }).Start();
        }
    }
}

/*
 * Shows a splash window at startup, builds the main window, and keeps the splash open for at least
 * a minimum time before closing it.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows;

namespace pptGenerater
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The minimum splash time in milliseconds. OnStartup sleeps for whatever part of it
        /// startup has not already used.
        /// </summary>
        private const int MINIMUM_SPLASH_TIME = 1500; // 设置最小加载屏幕时间为1.5秒

        protected override void OnStartup(StartupEventArgs e)
        {
            // 显示加载界面
            LoadingWindowInStart loading = new LoadingWindowInStart();
            loading.Show();

            //计时开始
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // 执行主程序的启动逻辑
            base.OnStartup(e);

            // 主程序启动完成后继续显示加载界面一段时间
            MainWindow mainWindow = new MainWindow();
            stopwatch.Stop();
            // For example, if startup took 400 ms the remaining time is 1100 ms and the thread
            // sleeps that long. If it took 2000 ms the value is negative and no wait happens.
            int remainingTime = MINIMUM_SPLASH_TIME - (int)stopwatch.ElapsedMilliseconds;
            if (remainingTime > 0)
            {
                Thread.Sleep(remainingTime);
            }
            loading.Close();
          
        }
    }

}

// Stand-in for the maker's utilities (Hnc.Util, Hnc.SplashScreen): logging of unhandled exceptions and the splash window.
using System;
using System.IO;

namespace Hnc.Util
{
    public static partial class LogUtil
    {
        /// <summary>Writes the exception to a log file in the temporary folder and gives its path.</summary>
        public static string PrintUnHandldedException(string appName, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            string path = Path.Combine(Path.GetTempPath(), appName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log");
            File.WriteAllText(path, e.Exception.ToString());
            return path;
        }
    }
}

namespace Hnc.Util
{
    public static class EventUtil
    {
        /// <summary>What the user did, as the widget that raised the event names it; null when it names nothing.</summary>
        public static string GetEventName(EventArgs e)
        {
            Hnc.Controls.Views.ViewEventArgs args = e as Hnc.Controls.Views.ViewEventArgs;
            return args == null ? null : args.EventName;
        }
    }
}

namespace Hnc.SplashScreen
{
    /// <summary>The start-up picture; the stand-in keeps whether it is shown.</summary>
    public partial class SplashScreen
    {
        public SplashScreen(string imagePath, System.Windows.Rect rect) { ImagePath = imagePath; }
        public string ImagePath { get; private set; }
        public bool IsShown { get; private set; }
        public void Show() { IsShown = true; }
        public void Hide() { IsShown = false; }
        public void Close() { IsShown = false; }
        public void ChangeSplashImage() { }
    }
}
